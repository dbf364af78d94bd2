/*
 * Runs the end screen of a networked PvP match. Start hides the relive panel, starts GetRankInfo,
 * sets the head icon and branches on GameManager.flghtGameResult. A win deals reward cards drawn
 * from a weighted pool. A loss or draw moves TV control to the lose/draw view and shows the
 * player's weapon, role and pet. GetRankInfo waits on the shared StartMenu.startLoading list while
 * checkUser, CreateNewCharacter and CallBack add and remove entries around their server requests,
 * and only then asks for the rank. SetValue fills the score, rank and result views and is called
 * separately.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class PVPNetGameOverPanel : MonoBehaviour
{
    public UILabel integralLabel;
    public UILabel rankLabel;
    public UILabel accountNickNameLabel;
    public UISprite headIcon;

    public GameObject loseOrDraw;
    public GameObject loseObj;
    public GameObject drawObj;

    public UILabel lianShengLabel;

    private UIControl uicontrol;

    public SkeletonAnimation[] roleAnimaArr;
    public SkeletonAnimation[] petAnimaArr;
    public SkeletonAnimation weaponAnima;

    public GameObject winInfo;

    public CardUI[] carduiArr;

    /// <summary>
    /// 奖励次数
    /// </summary>
    public int takeCount = 0;

    /// <summary>
    /// 随机奖励
    /// </summary>
    private List<RandomReward> randomRewardList = new List<RandomReward>();

    private Coroutine rankInfoRoutine;

    public GameObject btngoback;
    public GameObject btnagain;

    void Awake()
    {
        uicontrol = GameObject.FindWithTag("UIControl").GetComponent<UIControl>();
    }

    // Use this for initialization
    void Start()
    {
        if (uicontrol)
        {
            uicontrol.p2relivePanel.SetActive(false);
        }
     
        // The routine handle is kept so the failure path in checkUser can stop it.
        rankInfoRoutine = StartCoroutine(GetRankInfo());
        UpdateHeadIcon();

        if (GameManager.flghtGameResult == FlghtGameResult.P1WIN)
        {
            ///加载随机卡牌
            StartCoroutine(waitSetWinInfo());
        }

        // With NONE neither branch runs, so no cards or models are shown.
        if(GameManager.flghtGameResult == FlghtGameResult.P2WIN || GameManager.flghtGameResult == FlghtGameResult.DRAW)
        {
            uicontrol.ChangeTVControl(loseOrDraw);
            ShowWeaponSpine(GameManager.nowWeaponID);
            ShowCurrentRole(Global.savedata.account.role);
            ShowCurrentPet(Global.savedata.account.pet);
        }

    }

   
    IEnumerator waitSetWinInfo()
    {
        // btnagain and btngoback are hidden and their colliders disabled while the cards are
        // dealt.
        SetBtnActive(false);

        yield return new WaitForSeconds(0.1f);

        // takeCount is reset and the pool refilled before the cards are initialised with this
        // panel. The panel then gets TV control.
        takeCount = 0;
        SetRandomRewardValue();
      
        if(carduiArr.Length>0) {
            for (int i = 0; i < carduiArr.Length; i++)
            {
                carduiArr[i].InitAtPvpPanel(this);
                carduiArr[i].gameObject.SetActive(true);
                carduiArr[i].gameObject.GetComponent<BoxCollider>().enabled = true;
            }
        }

        uicontrol.ChangeTVControl(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 设置数值
    /// </summary>
    /// <param name="integral">积分'</param>
    /// <param name="rank">排名</param>
    /// <param name="isNewIntergral">是否是最高积分</param>
    public void SetValue(int integral, int rank,bool isNewIntergral)
    {
        winInfo.SetActive(false);
        loseOrDraw.SetActive(false);
        drawObj.SetActive(false);
        loseObj.SetActive(false);

        // The shown score is aiPlayerIntegral plus the change, floored at 0. Example: 100 and +15
        // show 115 (+15), and 10 and -25 show 0 (-25), since a negative change already carries its
        // sign.
        int score = GameManager.aiPlayerIntegral + integral;
        if (score < 0)
        {
            score = 0;
        }
        if (integral > 0)
        {
            integralLabel.text = score + " (+" + integral + ")";
        }
        else if (integral < 0)
        {
            integralLabel.text = score + " (" + integral + ")";
        }
        else {
            integralLabel.text = score.ToString();
        }

        // A rank of 0 or below shows the unranked text.
        if (rank <= 0)
        {
            rankLabel.text = "未上榜";
        }
        else {
            rankLabel.text = rank.ToString();
        }

        if (accountNickNameLabel)
        {
            accountNickNameLabel.text = Global.savedata.account.nickname;
        }

        // All four result views were hidden above, so only this result's views end up active. NONE
        // is treated like P1WIN, and the streak label shows only when pvpNetWinNumber is 2 or
        // more.
        switch (GameManager.flghtGameResult)
        {
            case FlghtGameResult.NONE:
                winInfo.SetActive(true);
                if (GameManager.pvpNetWinNumber >= 2)
                {
                    lianShengLabel.text = GameManager.pvpNetWinNumber.ToString();
                    lianShengLabel.gameObject.SetActive(true);
                }
                break;
            case FlghtGameResult.P1WIN:
                winInfo.SetActive(true);
                if (GameManager.pvpNetWinNumber >= 2)
                {
                    lianShengLabel.text = GameManager.pvpNetWinNumber.ToString();
                    lianShengLabel.gameObject.SetActive(true);
                }
                break;
            case FlghtGameResult.P2WIN:
                loseOrDraw.SetActive(true);
                loseObj.SetActive(true);
                break;
            case FlghtGameResult.DRAW:
                loseOrDraw.SetActive(true);
                drawObj.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 获取PVP排名
    /// </summary>
    /// <returns></returns>

    string GetPVPRank()
    {

        int rankNum = 0;

        string accID = ServerUrl.accountID;
        int time = ServerUrl.ConvertDateTimeInt(System.DateTime.Now) + ServerUrl.delideltaTime;
        string key = ServerUrl.key;
        // time adds ServerUrl.delideltaTime to the converted current time. The token is the MD5 of
        // the account ID, the literal 3, time and ServerUrl.key. The same 3 is sent as GameID, so
        // both must change together.
        string controlsrt = accID + "3" + time + key;
        string hashcontrolsrt = ServerUrl.GetMD5Hash(controlsrt);
        string url = ServerUrl.get_rank + "AccountID=" + accID + "&GameID=" + 3 + "&time=" + time + "&token=" + hashcontrolsrt;

        testHttp.GetInstance().Get(url, (doc)=> {

            JsonData dataArr = JsonMapper.ToObject(doc);
            // This response's status is read as a bool, while checkUser and CreateNewCharacter
            // read theirs as an int.
            bool status = (bool)dataArr["status"];
            if (status)
            {
                if (dataArr["data"].Count > 0)
                {
                    for (int i = 0; i < dataArr["data"].Count; i++)
                    {
                        // Only the entry whose AccountID equals ServerUrl.accountID is used, and a
                        // positive rank updates both the label and GameManager.pvpNetRank.
                        if (dataArr["data"][i]["AccountID"].ToString() == ServerUrl.accountID)
                        {
                            rankNum = System.Convert.ToInt32(dataArr["data"][i]["Rank"].ToString());
                            if (rankNum > 0)
                            {
                                rankLabel.text = rankNum.ToString();
                                GameManager.pvpNetRank = rankNum;
                                Debug.Log("pvp战斗结束获取新排名名次：" + rankNum);
                            }
                            else
                            {
                                rankLabel.text = "未上榜";
                            }
                        }
                    }
                }
            }
            else
            {
                Debug.Log("pvp结束获取新排名失败");
            }
        });

        // rankNum is shared with the callback, so the returned text holds the callback's rank only
        // if the callback ran before Get returned. Otherwise it is the unranked text.
        if (rankNum > 0)
            return rankNum.ToString();
        else
            return "未上榜";
    }

    /// <summary>
    /// 获取所在排名信息
    /// </summary>
    IEnumerator GetRankInfo()
    {
        // The list is cleared first, so leftover entries from earlier requests cannot hold up the
        // wait.
        StartMenu.startLoading.Clear();
        checkUser();

        // checkUser adds its entry before sending, so this loop waits one fixed step at a time
        // until the list is empty again.
        while (StartMenu.startLoading.Count > 0)
        {
            yield return new WaitForFixedUpdate();
        }

        while (StartMenu.startLoading.Count > 0)
        {
            yield return new WaitForFixedUpdate();
        }

        // Runs only once the list is empty, after the callbacks from checkUser have removed their
        // entries.
        rankLabel.text = GetPVPRank() + string.Empty;

    }

    void checkUser()
    {
        try
        {
            /// check account 
            int time = ServerUrl.ConvertDateTimeInt(System.DateTime.Now) + ServerUrl.delideltaTime;
            string key = ServerUrl.key;
            Dictionary<string, string> parameter = new Dictionary<string, string>();
            // The account is looked up by GameManager.userIDLocal, sent as a JSON Where filter.
            // The token is the MD5 of the table name, that JSON, time and ServerUrl.key.
            parameter["AccountName"] = GameManager.userIDLocal;
            JsonData parameterLitJson = (JsonData)JsonMapper.ToJson(parameter);
            string controlstringcheck = "account" + parameterLitJson.ToString() + time + key;
            string hashcontrolstringcheck = ServerUrl.GetMD5Hash(controlstringcheck);

            string url = ServerUrl.base_url + ServerUrl.get_save_date + "TableName=account&Where=" + parameterLitJson.ToString() + "&time=" + time + "&token=" + hashcontrolstringcheck;

            Debug.Log("通过账户名 检查用户是否存在：" + url);
            StartMenu.startLoading.Add("check");
            testHttp.GetInstance().Get(url, (doc) =>
            {
                // The literal "Error" means the request failed. The rank coroutine is stopped, so the
                // wait loop in GetRankInfo ends without fetching a rank.
                if (doc == "Error")
                {
                    if (rankInfoRoutine != null)
                    {
                        StopCoroutine(rankInfoRoutine);
                    }
                    print("网络连接失败");
                    rankLabel.text = "未上榜";
                    return;
                }
                JsonData dataArr = JsonMapper.ToObject(doc);
                int status = (int)dataArr["status"];
                if (status == 1)
                {
                    // A found account sets ServerUrl.accountID. A missing or empty NickName
                    // submits the saved nickname, and all scores are uploaded in either case, with
                    // both requests reporting to CallBack.
                    if (dataArr["data"].Count > 0)
                    {
                        ServerUrl.accountID = dataArr["data"][0]["AccountID"].ToString();
                        Debug.Log("ID:" + ServerUrl.accountID);
                        if (dataArr["data"][0]["NickName"] != null && dataArr["data"][0]["NickName"].ToString() != string.Empty)
                        {

                        }
                        else
                        {
                            Global.netsavedate.SubmitRandomName(time.ToString(), Global.savedata.account.nickname, CallBack);
                        }
                        Global.netsavedate.UpdateAllScore(CallBack);
                    }
                    else
                    {
                        // With no match the account is created, and the create callback runs
                        // checkUser again.
                        Debug.Log("创建新玩家唉");
                        CreateNewCharacter(GameManager.userIDLocal);
                    }
                }
                else
                {
                    Debug.Log("获取帐号表失败");
                    rankLabel.text = "未上榜";
                }
                // check is removed only after CreateNewCharacter has added create, so the list
                // does not empty between the two requests.
                StartMenu.startLoading.Remove("check");
            });
        }
        catch (System.Exception)
        {
        }
    }


    private void CreateNewCharacter(string accoutName)
    {

        StartMenu.startLoading.Add("create");

        int time = ServerUrl.ConvertDateTimeInt(System.DateTime.Now) + ServerUrl.delideltaTime;

        string controlstring = accoutName + time + ServerUrl.key;

        string hashcontrolstring = ServerUrl.GetMD5Hash(controlstring);

        string url = ServerUrl.base_url + ServerUrl.createrole + "AccountName=" + accoutName + "&time=" + time + "&token=" + hashcontrolstring;
        testHttp.GetInstance().Get(url, (doc) => {
            JsonData dataArr = JsonMapper.ToObject(doc);
            int status = (int)dataArr["status"];
            Debug.Log(dataArr.ToJson());
            if (status == 1)
            {
                // On success the new ID is stored and checkUser is called again. It adds check
                // before create is removed, so GetRankInfo keeps waiting for the second lookup.
                ServerUrl.accountID = dataArr["data"]["accountID"].ToString();
                checkUser();
            }
            else if (status == -2)
            {
                // An existing account is only logged, and the create entry is still removed below.
                Debug.Log("账户已存在");
            }
            StartMenu.startLoading.Remove("create");
        });
    }

    void CallBack(string s)
    {
        // s has the form name,result. Example: check,success removes check from the loading list,
        // and a result other than success or fail is ignored.
        string[] parastr = s.Split(',');
        switch (parastr[1])
        {
            case "success":
                StartMenu.startLoading.Remove(parastr[0]);
                break;
            case "fail":
                // fail stops every coroutine on this panel, including GetRankInfo, so no rank is
                // requested.
                StopAllCoroutines();
                print("网络连接失败");
                rankLabel.text = "未上榜";
                break;
        }
    }

    /// <summary>
    /// 设置自角色头像
    /// </summary>
    /// <returns></returns>
    void UpdateHeadIcon()
    {
        if (headIcon == null)
        {
            return;
        }
        string spriteName = string.Empty;
        // Roles 1 to 5 map to head sprite names, and any other role leaves the name as
        // string.Empty.
        switch (Global.savedata.account.role)
        {
            case 1:
                spriteName = "xiaozhu";
                break;
            case 2:
                spriteName = "yang";
                break;
            case 3:
                spriteName = "xiongmao";
                break;
            case 4:
                spriteName = "hou";
                break;
            case 5:
                spriteName = "niu";
                break;
            default:
                break;
        }
        headIcon.spriteName = spriteName;
    }

    void ShowWeaponSpine(int weaponID)
    {
        if (weaponAnima != null)
        {
            weaponInfo info = Global.foodielocation.getWeaponInfo(weaponID);
            weaponAnima.gameObject.SetActive(true);
            weaponAnima.AnimationName = info.region;
            weaponAnima.Reset();
            // Weapons whose info.id is 1 or 3 are scaled to 130 and all others to 80. The negative
            // x mirrors the model horizontally.
            if (info.id == 1 || info.id == 3)
            {
                weaponAnima.transform.localScale = new Vector3(-130, 130, 0);
            }
            else
            {
                weaponAnima.transform.localScale = new Vector3(-80, 80, 0);
            }
        }
    }

    /// <summary>
    /// 显示当前选择的角色
    /// </summary>
    /// <param name="roleID"></param>
    void ShowCurrentRole(int roleID)
    {
        if (roleAnimaArr.Length > 0)
        {
            for (int i = 0; i < roleAnimaArr.Length; i++)
            {
                roleAnimaArr[i].gameObject.SetActive(false);
            }
            // roleID is 1-based, so role 1 shows roleAnimaArr[0]. All entries are hidden first, so
            // only the current one stays visible.
            roleAnimaArr[roleID - 1].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 显示当前选择的宠物
    /// </summary>
    /// <param name="petid"></param>
    void ShowCurrentPet(int petid)
    {
        if (petAnimaArr.Length > 0)
        {
            for (int i = 0; i < petAnimaArr.Length; i++)
            {
                petAnimaArr[i].gameObject.SetActive(false);
            }
            // Same 1-based rule as ShowCurrentRole: pet 1 shows petAnimaArr[0].
            petAnimaArr[petid - 1].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 返回随机奖励
    /// </summary>
    /// <returns></returns>

    public RandomReward GetRandomRewardByWeight()
    {
        Dictionary<RandomInterval, RandomReward> dict_weight = new Dictionary<RandomInterval, RandomReward>();


        // x1 and x2 are the running total before and after each reward's weight. For the three
        // rewards from SetRandomRewardValue they are 0/33, 33/66 and 66/99.
        int allcount = 0;
        foreach (var v in randomRewardList)
        {
            RandomInterval ri = new RandomInterval();
            ri.x1 = allcount;
            allcount += v.weight;
            ri.x2 = allcount;
            dict_weight.Add(ri, v);
        }
        // Random.Range with ints excludes the upper bound, so randomNum runs from 0 to 98 for a
        // total of 99.
        int randomNum = Random.Range(0, allcount);

        foreach (KeyValuePair<RandomInterval, RandomReward> split in dict_weight)
        {
            RandomInterval interval = split.Key;
            // The first interval that itsyou accepts wins, and its reward is removed from the pool
            // so later draws cannot return it. With an empty pool nothing matches and default is
            // returned.
            if (interval.itsyou(randomNum))
            {
                randomRewardList.Remove(split.Value);
                return split.Value;
            }
        }

        return default(RandomReward);
    }

    public void Notice(string str)
    {
        if (uicontrol)
        {
            uicontrol.Notice(str);
        }
    }

    public void SetBtnActive(bool activ)
    {
        btnagain.GetComponent<BoxCollider>().enabled = activ;
        btngoback.GetComponent<BoxCollider>().enabled = activ;
        btnagain.SetActive(activ);
        btngoback.SetActive(activ);
    }

    /// <summary>
    /// 设置随机奖励的权重
    /// </summary>
    private void SetRandomRewardValue()
    {
        // The pool is one jewel plus coins of 100 and of 500, each with weight 33, giving
        // equal-width intervals. The entries are appended to the list rather than replacing it.
        RandomReward weapon = new RandomReward();
        weapon.type = RandomRewardType.JEWEL;
        weapon.jewelCount = 1;
        weapon.weight = 33;
     
        RandomReward jewel = new RandomReward();
        jewel.type = RandomRewardType.COIN;
        jewel.coinCount = 100;
        jewel.weight = 33;

        RandomReward coin = new RandomReward();
        coin.type = RandomRewardType.COIN;
        coin.coinCount = 500;
        coin.weight = 33;

        randomRewardList.Add(weapon);
        randomRewardList.Add(jewel);
        randomRewardList.Add(coin);
    }

    public void OpenOthersCard()
    {
        for (int i = 0; i < carduiArr.Length; i++)
        {
            if (!carduiArr[i].isHaveTake)
            {
                carduiArr[i].overTakenPvp();
            }
        }
    }

    public void RemoveCard(RandomReward rr)
    {
        // A reward removed here is left out of later GetRandomRewardByWeight draws.
        randomRewardList.Remove(rr);
    }
}
