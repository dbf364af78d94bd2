/*
 * Runs the battle-scene interface for every game mode, and Start picks which parts are active from
 * GameManager.gamemode. Each frame, Update eases the score and coin labels toward targets that
 * gameplay code sets through the Update*Point setters. It also reads the pause and fire keys and
 * turns phone-controller messages into GameManager input flags. Remote and joystick navigation
 * moves between panels by enabling one ControlUITV at a time through ChangeTVControl, which
 * remembers one earlier controller to return to. Pause, relive, purchase, tutorial-hint and result
 * panels freeze or resume play through Time.timeScale, and paid items go through GSDK's payment
 * call or, in test mode, apply at once. Most exits restore time to 1, record Global.LoadName and a
 * back type, then load a scene after a 0.4 second coroutine.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using gcloud_UGS_Csharp;
using Spine;

public class UIControl : MonoBehaviour {
    public GameObject pauseMenu;
    public GameObject pausePVPNetPanel;
    public GameObject pauseLead;
    public GameObject pauseMission;
    public GameObject pauseBtns;
    public GameObject INIFINTEBtns;

    /// <summary>
    /// winGame and loseGame share the winGamePanel type; the lose flow in this class activates
    /// loseGamePanel directly.
    /// </summary>
    public winGamePanel winGame;
    public winGamePanel loseGame;
    public GameObject loseGamePanel;
    public InfiniteGameOverPanel infiniteGamePanel;
    public PVPGameOverPanel pvpGamePanel;
    public PVPNetGameOverPanel pveNetGamePanel;

    public UILabel coinNumberLabel;
    public UILabel totalPointLabel;
    public UILabel totalPointLabelP1;
    public UILabel totalPointLabelP2;
    public UILabel showTime;
    public UILabel DangerMonsterCountLabel;
    public UILabel currentLevelLabel;

    public GameObject pointLabelObj;
    public GameObject comboLabelObj;
    public GameObject coinLabelObj;
    public GameObject fullpowerRed;
    public GameObject fullpowerBlue;
    public GameObject fullpowerYellow;
    public Transform PointLabelsTrans;
    /// <summary>
    /// Loaded from Resources in Awake; the health-bar factories below clone these and parent the
    /// clones under this object.
    /// </summary>
    GameObject MonsterHpPrefab;
    GameObject BalloonHpPrefab;
    GameObject ShipHpPrefab;
    public UISprite redSlider, blueSlider, yellowSlider;
    public UISlider redLastSLider, blueLastSlider, yellowLastSlider;
    public GameObject redSkill, blueSkill, yellowSkill;
    public GameObject talkpaopaoObj;
    /// <summary>
    /// Found by tag in Start; the player-two receiver and shooter are only looked up in two-player
    /// endless and the two duel modes, so every Shoot2p/ReleaseShoot2p path depends on those modes.
    /// </summary>
    GameControl gamecontrol;
    PlayerEventRecieve eventrecieve1p;
    Shoot shoot1p;
    PlayerEventRecieve eventrecieve2p;
    Shoot shoot2p;
    public LevelProgress levelProgress;
    public UILabel redSkillLabel, blueSkillLabel, yellowSkillLabel;
    public UISlider BalloonSpeedslider;
    public UISlider monsterHpSlider;
    public UISlider monsterInitTimeSlider;
    public Camera uicamera;

    public UILabel timeLable;

    public WaitHiding warning;
    public GameObject WarningBossCome;

    /// <summary>
    /// Each now/target pair drives an animated counter: the target comes from the setters or the
    /// save data, and Update moves now toward it and prints the rounded value.
    /// </summary>
    private float nowCoinPoint;
    private int targetCoinPoint;

    private float nowPoint;
    private int targetPoint;

    private float nowPointP1;
    private int targetPointP1;

    private float nowPointP2;
    private int targetPointP2;

    /// <summary>
    /// Time value pushed in by UpdateToalTime and printed, rounded, in the duel modes only.
    /// </summary>
    private float countTime;

    public GameMissionUI missionUI2;
    public GameMissionUI missionUI3;
    /// <summary>
    /// Only one combo label lives at a time; InitCombo destroys this one before creating the next.
    /// </summary>
    private GameObject combo;
    public Transform comboPos;
    /// <summary>
    /// Notices on screen; Notice destroys all of them before adding a new one, so the list holds at
    /// most one entry afterwards.
    /// </summary>
    List<GameObject> noticeObjs = new List<GameObject>();
	public GameObject winLabel;
	public GameObject loseLabel;
	public GameObject timeEndLabel;
	public GameObject leadWeaponObj;
    public GameObject propWeaponObj;


    public GameObject upBtn, downBtn;
    public TweenScale tween02;
    public GameObject tween03;
    
    GameObject noticeObj;


	public GameObject singlerelivePanel;
	public GameObject doublerelivePanel;
    public GameObject p1relivePanel;
    public GameObject singleReliveHaveItemPanel;
    public GameObject p2relivePanel;
    /// <summary>
    /// Keeps the player-two relive panel to a single showing per scene load.
    /// </summary>
    bool hasShowP2Relivepanel = false;
    public float timeLength;
	public UILabel priceRelive;
	public GameObject buyHeart;
	public UILabel bulletcountLabel1p;
    public UILabel bulletcountLabel2p;
	public GameObject tryrolePanel;


    public GameObject leadWeaponPanel;
    public GameObject p2Obj;
    public GameObject PointLabels;
    public InfiniteTip infinitetip;

    public ControlUITV controlTV;
    public ControlUITV lastcontrolTV;

    bool canChangeRole =true;        // 是否换角色
    public bool isCanNormalModeUpdate = true; // 手机控制时，用于刷新手机界面（监听手机输入）

    public TweenScale loading;
    public float reliveTimeCounting = 0f;
    public float relivePauseTime;

    public MonsterHp bossHP;

    public SkeletonAnimation weaponskeletonAnimation;
    /// <summary>
    /// Set from the current level's propweapon by the purchase, result and try checks, and read
    /// again inside the recharge callbacks of BuyRole and BuyMonkey.
    /// </summary>
    int currentWeaponID = 0;
    weaponInfo currentWeapon;
	public UISprite guanOrBoSprite;

	/// <summary>
	/// Set by LeadFoolish when hint number 4 is shown.
	/// </summary>
	public bool haveShowItemLeadFoolish = false;
	public GameObject[] leadfoolish;	//导弱时的引导提示界面
    public GameObject showP1P2Sprite;

    public GameObject enterRelivePanel;
    public GameObject enterRechargePanel;
    public GameObject phoneButtons;
    public GameObject buttonEffect;
    public GameObject eatFeederBtn;
    public GameObject pauseBtn;
    public bool canCloseSelectRechargePanel = true;
    public UILabel accountNickNameLabel;
    public UILabel robotNickNameLabel;
    public UISprite accountSpriteName;
    public UISprite robotSpriteName;

    float closeTimeLength;
    public GameObject SelectRechargePanel;
    public RechargeUI rechargeui;
    GameObject xingqiu;
    public GameObject tobeContinue;  //新手引导入场动画结束后隐藏的ui放这下边，出现动画结束出现
    GameObject playerObj;
    GameObject bro;
    GameObject rope;
    GameObject skillObj;
    Vector3 playerLocalScale;
    /// <summary>
    /// Real-time stamp taken when InitLeadWeapon freezes the game; the try-weapon buttons ignore
    /// presses within 0.2 s of it.
    /// </summary>
    private float leadweaponPauseTime = 0f;
    /// <summary>
    /// When true, BacktomainFirstGame keeps player one's role instead of resetting it to 1.
    /// </summary>
    bool isBuymonkey = false;
    public GameObject PvpNetPanel;
    public GameObject PvpLocalPanel;
    public UILabel readyBulletLabel;
    /// <summary>
    /// Diamonds taken from account.rmb for one relive in the AI duel, used by Yes.
    /// </summary>
    private int relivemoneynumber = 40;
    public SliderShowEffectUI[] weaponsliders;
    public UISprite priceTypeSprite;
    public UILabel priceWeaponLabel;
    public UILabel weaponNameLabel;
    UISprite autoshootSprite;
    public GameObject enterBuyItemPanel;
    public GameObject enterBuyItem_03Panel;
    public GameObject secondEnterBuyItemPanel;
    //判断是否进入下一关
    private bool hasClickNextLevelBtn = false;

    public UILabel bufftimeLabel;

    void Awake()
    {
        // Reset here because CheckPlayFirstEnterFightAnimation below may clear it for the first
        // tutorial entry, and Start reads the result.
        isCanNormalModeUpdate = true;
        MonsterHpPrefab = Resources.Load("Prefabs/MonsterHp") as GameObject;
        ShipHpPrefab = Resources.Load("Prefabs/ShipHp") as GameObject;
        BalloonHpPrefab = Resources.Load("Prefabs/BalloonHp") as GameObject;
        noticeObj = Resources.Load("Prefabs/UI/Note") as GameObject;
        if (skillObj == null)
        {
            skillObj = transform.Find("Skills").gameObject;
        }
        // Must be found before SetAutoShoot and ShowOrHideGameObject run, since both touch this
        // sprite.
        autoshootSprite = transform.FindChild("shoot").GetComponent<UISprite>();
        // Starts the auto-shoot icon in its grey off look without a sound.
        SetAutoShoot(false, false);
        // Runs in Awake so the first-entry intro can hide the HUD before Start decides what to
        // show.
        CheckPlayFirstEnterFightAnimation();
    }

    // Use this for initialization
    void Start ()
    {
        // Shares the UI camera through a GameManager static.
        GameManager.uicamera = uicamera;
        hasClickNextLevelBtn = false;
		gamecontrol = GameObject.FindWithTag("GameControl").GetComponent<GameControl>();
        eventrecieve1p = GameObject.FindWithTag("Player").GetComponent<PlayerEventRecieve>();
        shoot1p = eventrecieve1p.GetComponent<Shoot>();
		// Modes that need a second player keep its input receiver and shooter; every other mode
		// destroys that player and hides its panel.
		if(GameManager.gamemode == GameMode.INFINITE2P || GameManager.gamemode == GameMode.LOCALFLGHT || GameManager.gamemode == GameMode.AIFLGHT)	//双人无尽与对战模式
        {
            eventrecieve2p = GameObject.FindWithTag("Player2P").GetComponent<PlayerEventRecieve>();
            shoot2p = eventrecieve2p.GetComponent<Shoot>();
            showP1P2Sprite.SetActive(true);
        }
        else
        {
            Destroy(GameObject.FindWithTag("Player2P"));
            p2Obj.SetActive(false);
        }
		// The second bullet counter only applies to two-player endless.
		if (GameManager.gamemode != GameMode.INFINITE2P)
        {
            bulletcountLabel2p.enabled = false;
        }
	    if (GameManager.gamemode == GameMode.TRY)    // 试用模式
        {
            PointLabels.SetActive(false);
            DangerMonsterCountLabel.transform.parent.gameObject.SetActive(false);
        }

        if (GameManager.gamemode == GameMode.LOCALFLGHT || GameManager.gamemode == GameMode.AIFLGHT)  //PVP
        {
            SetPVPPanelValue();
            // In the AI duel with swapped stance, both score labels and both special-position
            // markers are moved to fixed coordinates.
            if (GameManager.gamemode == GameMode.AIFLGHT && GameManager.pvpChangeStance)
            {
                totalPointLabelP1.transform.localPosition = new Vector3(-930, -4f, 1357f);
                totalPointLabelP2.transform.localPosition = new Vector3(750f, -4f, 1357f);
                GameObject.FindWithTag("SpecialPosP1").transform.localPosition = new Vector3(-6.76f, 3.49f, 0);
                GameObject.FindWithTag("SpecialPosP2").transform.localPosition = new Vector3(5.99f, -3.23f, 0);
            }
        }
        // The controller on this object is the gameplay controller; panels take control from it
        // and hand it back through ChangeTVControl.
        controlTV = this.GetComponent<ControlUITV>();
        ResetPhoneControlUI(GameManager.showFightTouchButtons);
        if (GameManager.gamemode == GameMode.AIFLGHT)
        {
             showP1P2Sprite.SetActive(false);
        }
        // False only during the first tutorial intro; in that case BeginUpdateMonster runs
        // CheckLeadFoolish later through waittoDo.
        if (isCanNormalModeUpdate)
        {
            CheckLeadFoolish();
        }
        // Skills per mode: the AI duel and endless show them, the local duel and the tutorial
        // level hide them, normal levels show them except on boss maps, where the scene's own
        // state is kept.
        if (GameManager.gamemode == GameMode.AIFLGHT)
        {
            PvpNetPanel.SetActive(true);
            skillObj.SetActive(true);
        }
        else if (GameManager.gamemode == GameMode.LOCALFLGHT)
        {
            PvpLocalPanel.SetActive(true);
            skillObj.SetActive(false);
        }
        else if (GameManager.gamemode == GameMode.INFINITE)
        {
            skillObj.SetActive(true);
            totalPointLabel.GetComponent<UILabel>().enabled = true;
            totalPointLabel.transform.GetComponentInChildren<UISprite>().enabled = true;
        }
        else if (GameManager.currentLevel == 0) //新手
        {
            //隐藏技能按钮
            skillObj.SetActive(false);
            pauseBtn.SetActive(false);
        }
        else if(GameManager.maptype != MapType.BOSS)
        {
            skillObj.SetActive(true);
        }
        // Starts the coin counter at the saved balance so it does not count up from zero on entry.
        nowCoinPoint = targetCoinPoint = Global.savedata.account.coin;
        ResetUIInfo();
	}
	public static bool coinOver =false;

	// Update is called once per frame
	void Update ()
	{
        // Escape or joystick button 10 opens a pause; joystick button 1 does too, except in
        // two-player endless and the local duel, where Update treats it as player two's fire key.
        if (Input.GetKeyDown(KeyCode.Escape) || (Input.GetKeyDown(KeyCode.JoystickButton1) && GameManager.gamemode != GameMode.INFINITE2P && GameManager.gamemode != GameMode.LOCALFLGHT) || Input.GetKeyDown(KeyCode.JoystickButton10))
        {
            // Pauses only while the active controller's object carries the UIControl tag, so a
            // pause is not opened over a panel that already holds control.
            if (controlTV.tag == "UIControl")
            {
                // The tutorial level uses its own pause panel and skips the checks below.
                if (GameManager.currentLevel == 0)
                {
                    PauseLead();
                    return;
                }
                else
                {
                    // No pause while the single relive offer is open, nor while the first-entry
                    // intro object is visible.
                    if (!singlerelivePanel.activeSelf)
                    {
                        if (xingqiu != null)
                        {
                            if (xingqiu.activeSelf)
                            {
                                return;
                            }
                            else
                            {
                                if (GameManager.gamemode == GameMode.AIFLGHT || GameManager.gamemode == GameMode.LOCALFLGHT)  //PVP
                                {
                                    PausePVPNet();
                                }
                                else
                                {
                                    Pause();
                                }
                            }
                        }
                        else
                        {
                            if (GameManager.gamemode == GameMode.AIFLGHT || GameManager.gamemode == GameMode.LOCALFLGHT)  //PVP
                            {
                                PausePVPNet();
                            }
                            else
                            {
                                Pause();
                            }
                        }
                    }
                }
            }
        }
        // Phone messages are applied first so GameManager.ok is current; player two then fires
        // while any fire input is held and releases otherwise.
        if(GameManager.gamemode == GameMode.INFINITE2P || GameManager.gamemode == GameMode.LOCALFLGHT)
        {
            updatePhoneControl();
            bool isQian = false;
            // On one platform string, joystick button 0 also counts as player two's fire.
            if(Global.platformStr == "Cyber"&&Input.GetKey(KeyCode.JoystickButton0))
            {
                isQian = true;
            }
            if (Input.GetKey(KeyCode.JoystickButton1) || GameManager.ok || isQian || Input.GetKey(KeyCode.J))
            {
                Shoot2p();
            }  
            else
            {
                ReleaseShoot2p();
            }
        }
        // In the AI duel, GameManager.ok is raised elsewhere and Shoot2p clears it, so each raise
        // of the flag gives one ShootTest call.
        if (GameManager.gamemode == GameMode.AIFLGHT)
        {
            if (GameManager.ok)
            {
                Shoot2p();
            }
            else
            {
                ReleaseShoot2p();
            }
        }
		// Duel scores count up linearly at 21220 points per second: at 0.02 s per frame a label
		// gains about 424 per frame and is set to the target once it reaches it.
		if(GameManager.gamemode==GameMode.LOCALFLGHT|| GameManager.gamemode == GameMode.AIFLGHT)
		{
            if (nowPointP1 < targetPointP1)
            {
                nowPointP1 += Time.deltaTime *21220;
            }
            else
            {
                nowPointP1 = targetPointP1;
            }
            if (totalPointLabelP1) totalPointLabelP1.text = Mathf.RoundToInt(nowPointP1) + "";

            if (nowPointP2 < targetPointP2)
            {
                nowPointP2 += Time.deltaTime * 21220;
            }
            else
            {
                nowPointP2 = targetPointP2;
            }
            if (totalPointLabelP2) totalPointLabelP2.text = Mathf.RoundToInt(nowPointP2) + "";
            if (showTime) showTime.text = Mathf.RoundToInt(countTime) + "";
        }
		else
        {
            // Other modes ease the score toward its target: each frame closes the gap times twice
            // the frame time, e.g. from 0 toward 1000 at 0.02 s adds 40. The ceiling test ends the
            // easing within one point, e.g. 999.3 rounds up to 1000 and snaps.
            if (Mathf.CeilToInt(nowPoint) < targetPoint)
            {
                nowPoint += (targetPoint - nowPoint) * Time.deltaTime * 2;
                coinOver = false;
            }
            else
            {
                nowPoint = targetPoint;
                coinOver = true;
            }
            if (totalPointLabel) totalPointLabel.text = Mathf.RoundToInt(nowPoint) + "";
        }
        // The coin target is re-read from the save every frame, so any balance change animates
        // here. A drop snaps at once, because the ceiling is then not below the target and the
        // else branch assigns it.
        targetCoinPoint = Global.savedata.account.coin;

        if (Mathf.CeilToInt(nowCoinPoint) < targetCoinPoint)
        {
            nowCoinPoint += (targetCoinPoint - nowCoinPoint) * Time.deltaTime * 2;
        }
        else
        {
            nowCoinPoint = targetCoinPoint;
        }
        coinNumberLabel.text = Mathf.RoundToInt(nowCoinPoint) + "";
	
		// While the first tutorial hint is up, any key press or release dismisses it and resumes
		// play.
		if (leadfoolish [0].activeSelf) 
		{
			if (GameManager.isKeyDown () || GameManager.isKeyUp ()) 
			{
				ContinueGame ();

			}
		}
        // TV/joystick play only: while gameplay holds the controller, the centre or confirm key
        // calls player one's AutoShoot.
        if (!GameManager.showFightTouchButtons && GameManager.gameproduce == GameProduce.GAMING && gameObject == controlTV.gameObject)
        {
            if (Input.GetKeyDown(GameManager.DPAD_CENTER)|| Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                shoot1p.AutoShoot();
            }
        }
	}
	void FixedUpdate()
	{
		
	}
    public void updateGameEquipChoose(int idx)       // 更新游戏道具选择状态
    {
    }
    /// <summary>
    /// Drains every queued phone message this frame and maps pressed/released pairs onto
    /// GameManager's shared input flags. Left and right are only ever set true here;
    /// refreshPhoneControl clears them.
    /// </summary>
    void updatePhoneControl()
    {
        while (StartServer.tcpHelper.msgPool.Count > 0)
        {
            SocketMessage message = StartServer.tcpHelper.msgPool.Dequeue();
            if (message != null)
            {
                switch (message.Message)
                {
                    // Plain tap messages and the left/right releases change no state.
                    case "up":
                        break;
                    case "upPressed":
                        GameManager.up = true;
                        break;
                    case "upReleased":
                        GameManager.up = false;
                        break;
                    case "down":
                        break;
                    case "downPressed":
                        GameManager.down = true;
                        break;
                    case "downReleased":
                        GameManager.down = false;
                        break;
                    case "leftPressed":
                        GameManager.left = true;
                        break;
                    case "leftReleased":
                        break;
                    case "rightPressed":
                        GameManager.right = true;
                        break;
                    case "rightReleased":
                        break;
                    case "ok":
                        break;
                    case "okPressed":
                        GameManager.ok = true;
                        break;
                    case "okReleased":
                        GameManager.ok = false;
                        break;
                }
            }
        }
    }
    /// <summary>
    /// b picks the white on look or the grey off look of the auto-shoot icon; a also plays the
    /// matching feedback sound.
    /// </summary>
    public void SetAutoShoot(bool b,bool a)
    {
        if (b)
        {
            autoshootSprite.color = Color.white;
            if (a)
            {
                AudioSource.PlayClipAtPoint(SoundsManager.getByName("reward_pop"), transform.position);
            }
        }
        else
        {
            autoshootSprite.color = Color.grey;
            if (a)
            {
                AudioSource.PlayClipAtPoint(SoundsManager.getByName("towerselect"), transform.position);
            }
        }
    }
    void refreshPhoneControl()
    {
        GameManager.left = GameManager.right = false;
        
    }
    /// <summary>
    /// Disables the current controller, keeps it in lastcontrolTV and enables the ControlUITV on
    /// next. Null swaps back to lastcontrolTV, and only one level is remembered, so after opening A
    /// then B a null returns to A. An object with no ControlUITV leaves controlTV null.
    /// </summary>
    public void ChangeTVControl(GameObject next)
    {
        if (next == null)
        {
            controlTV.enabled = false;
            controlTV = lastcontrolTV;
            controlTV.enabled = true;
        }
        else
        {
            if (next.GetComponent<ControlUITV>())
            {
                if (controlTV)
                {
                    lastcontrolTV = controlTV;
                    controlTV.enabled = false;
                }
                controlTV = next.GetComponent<ControlUITV>();
                controlTV.enabled = true;
            }
            else
            {
                controlTV.enabled = false;
                controlTV = null;
            }
        }
    }
    /// <summary>
    /// Same switch, but the new controller stays disabled for timer seconds through WaitControlTV,
    /// e.g. the lose panel accepts input after 3 s. The wait uses scaled time, so it only elapses
    /// while Time.timeScale is above zero.
    /// </summary>
    public void ChangeTVControl(GameObject next, float timer)
    {
        if (next == null)
        {
            controlTV.enabled = false;
            controlTV = lastcontrolTV;
            StartCoroutine(WaitControlTV(controlTV, timer));
        }
        else
        {
            if (next.GetComponent<ControlUITV>())
            {
                if (controlTV)
                {
                    lastcontrolTV = controlTV;
                    controlTV.enabled = false;
                }
                controlTV = next.GetComponent<ControlUITV>();
                StartCoroutine(WaitControlTV(controlTV, timer));
            }
            else
            {
                controlTV.enabled = false;
                controlTV = null;
            }
        }
    }
    /// <summary>
    /// Waits timecount seconds of scaled time before doing the whole switch; the old controller
    /// keeps control during the wait.
    /// </summary>
    public IEnumerator waitChangeTVControl(GameObject next, float timecount)
    {
        yield return new WaitForSeconds(timecount);
        if (next == null)
        {
            controlTV.enabled = false;
            controlTV = lastcontrolTV;
            controlTV.enabled = true;
        }
        else
        {
            if (next.GetComponent<ControlUITV>())
            {
                if (controlTV)
                {
                    lastcontrolTV = controlTV;
                    controlTV.enabled = false;
                }
                controlTV = next.GetComponent<ControlUITV>();
                controlTV.enabled = true;
            }
            else
            {
                controlTV.enabled = false;
                controlTV = null;
            }
        }
    }



    public void SetTimeLabel(string t)
    {

        timeLable.text = t;

    }

    public void openWinlabelorLose(bool b)
    { 
    }
    /// <summary>
    /// Shows the win label after two seconds of scaled time.
    /// </summary>
    IEnumerator waitShowWinLabel()
    {

        yield return new WaitForSeconds(2);
        winLabel.SetActive(true);

    }
     //任务集合更新
    public void updateMission(string note2, bool ok2, string note3, bool ok3)
    {
        // Each mission row gets its note, then is marked complete or incomplete from its flag.
        missionUI2.setNote(note2);
        if (ok2)
        {
            missionUI2.setNote(note2);
            missionUI2.complete();
        }
        else
        {
            missionUI2.Incomplete();
        }
        missionUI3.setNote(note3);
        if (ok3)
        {
            missionUI3.setNote(note3);
            missionUI3.complete();
        }
        else
        {
            missionUI3.Incomplete();
        }
    }
    //领导重视
    public void showWarning(bool b, int i)
    {
		// Toggles the warning only when the wave count i differs from the last one recorded, so
		// repeat calls for the same wave are ignored; endless mode toggles on every call.
		if (warning.lastInitCount != i || GameManager.gamemode == GameMode.INFINITE)
        {
            warning.gameObject.SetActive(b);
			warning.lastInitCount=i;
        }
    }
    //提示boss来袭
    public void ShowWarningBoss()
    {
        WarningBossCome.SetActive(true);
    }
	//隐藏UI里的物体gameobject
	public void HideGameObject(GameObject obj)
    {
		obj.SetActive (false);
	}
    //初始化首关武器
    public void InitLeadWeapon(int id)
    {
        leadWeaponPanel.gameObject.SetActive(true);
        // Freezes the game while the first-weapon panel is open and stamps real time, which keeps
        // counting at time scale 0, for the 0.2 s press guard.
        Time.timeScale = 0;
        leadweaponPauseTime = Time.realtimeSinceStartup;
        OpenLeadWeaponPanel();
    }
    //初始化道具(教学关卡)
    public void InitPropWeapon(int id)
    {
        // Spawns a weapon pickup for id under this UI, centred in x and y while keeping the
        // prefab's z for depth; the pickup gets a back-reference to this controller.
        GameObject propweapon = Instantiate(propWeaponObj) as GameObject;
        PropWeapon pw = propweapon.GetComponent<PropWeapon>();
        pw.SetWeapon(id);
        pw.uicontrol = this;
        propweapon.transform.parent = transform;
        propweapon.transform.localPosition = new Vector3(0, 0, propWeaponObj.transform.position.z);
        propweapon.transform.localScale = Vector3.one;
    }
    //初始化怪物血条
	public MonsterHp InitMonsterHp(GameObject monster)
    {
        // Each health-bar factory clones its prefab under this object, sets its scale (optionally
        // times x) and attaches the bar to the tracked object through Cube. The caller keeps the
        // returned bar.
        GameObject hp = Instantiate(MonsterHpPrefab) as GameObject;
        hp.transform.parent = transform;
        hp.transform.localScale = MonsterHpPrefab.transform.localScale;
        MonsterHp h = hp.GetComponent<MonsterHp>();
        h.Cube = monster.transform;
        return h;
    }

    public MonsterHp InitMonsterHp(GameObject monster, float x)
    {
        GameObject hp = Instantiate(MonsterHpPrefab) as GameObject;
        hp.transform.parent = transform;
        hp.transform.localScale = MonsterHpPrefab.transform.localScale * x;
        MonsterHp h = hp.GetComponent<MonsterHp>();
        h.Cube = monster.transform;
        return h;
    }

    public MonsterHp InitShipHp(GameObject monster, float x)
    {
        GameObject hp = Instantiate(ShipHpPrefab) as GameObject;
        hp.transform.parent = transform;
        hp.transform.localScale = MonsterHpPrefab.transform.localScale * x;
        MonsterHp h = hp.GetComponent<MonsterHp>();
        h.Cube = monster.transform;
        return h;
    }

    public MonsterHp InitBalloonHp(GameObject balloon)
    {
        GameObject hp = Instantiate(BalloonHpPrefab) as GameObject;
        hp.transform.parent = transform;
        hp.transform.localScale = BalloonHpPrefab.transform.localScale;
        MonsterHp h = hp.GetComponent<MonsterHp>();
        h.Cube = balloon.transform;
        return h;
    }
    //初始化boss血条
	public MonsterHp InitBossHp(GameObject monster)
	{
		// Boss bar: a fixed scale of 4 and movetotarget false, unlike the regular bars.
		GameObject hp = Instantiate(MonsterHpPrefab) as GameObject;
		hp.transform.parent = this.transform;
        hp.transform.localScale = new Vector3(4f,4f);
		MonsterHp h = hp.GetComponent<MonsterHp>();
	    h.movetotarget = false;
	    h.Cube = monster.transform;
		return h;
	}

    //初始化PointLabel
    public void InitPoint(Vector2 initPos, Color fontColor, string fontText)
    {
        // Floating score text is parented to player one's score label in the duel modes and to the
        // shared container otherwise. The world position is set after parenting, so initPos is
        // kept as given.
        GameObject obj = Instantiate(pointLabelObj) as GameObject;
		if (GameManager.gamemode == GameMode.LOCALFLGHT|| GameManager.gamemode == GameMode.AIFLGHT) {
			obj.transform.parent = totalPointLabelP1.gameObject.transform;
		} else {
			obj.transform.parent = PointLabelsTrans;
		}
        obj.transform.position = initPos;
        obj.transform.localScale = pointLabelObj.transform.localScale;
        UILabel label = obj.transform.FindChild("label").GetComponent<UILabel>();
        label.color = fontColor;
        label.text = fontText;
    }

    //初始化coinLabel
    public void InitCoin(Vector2 initPos, Color fontColor, string fontText)
    {
        // Coin text uses the same parenting and placement as InitPoint.
        GameObject obj = Instantiate(coinLabelObj) as GameObject;
		if (GameManager.gamemode == GameMode.LOCALFLGHT|| GameManager.gamemode == GameMode.AIFLGHT) {
			obj.transform.parent = totalPointLabelP1.gameObject.transform;
		} else {
			obj.transform.parent = PointLabelsTrans;
		}
		obj.transform.position = initPos;
        obj.transform.localScale = pointLabelObj.transform.localScale;
        UILabel label = obj.transform.FindChild("label").GetComponent<UILabel>();
        label.color = fontColor;
        label.text = fontText;
    }
    //初始化comboLabel
    public void InitCombo(Vector2 initPos, string fontText, JoyControl control)
    {
        // Only one combo label exists: the previous one is destroyed first.
        if (combo != null)
        {
            Destroy(combo);
        }
        combo = Instantiate(comboLabelObj) as GameObject;
        combo.transform.parent = PointLabelsTrans;
        // Player one's combo sits at comboPos and player two's 2 units to its left; in the AI duel
        // with swapped stance the two sides are reversed.
        if (GameManager.gamemode == GameMode.AIFLGHT && GameManager.pvpChangeStance)
        {
            if (control == JoyControl.P2)
            {
                combo.transform.position = comboPos.position;
            }
            else
            {
                combo.transform.position = new Vector3(comboPos.position.x - 2, comboPos.position.y);
            }
        }
        else if (control == JoyControl.P1)
        {
            combo.transform.position = comboPos.position;
        }
        else
        {
            combo.transform.position = new Vector3(comboPos.position.x - 2, comboPos.position.y);
        }
        combo.transform.localScale = pointLabelObj.transform.localScale;
        UILabel label = combo.transform.FindChild("Label").GetComponent<UILabel>();
        label.text = fontText;
    }

    public void Notice(string n)
    {
        // Clears the earlier notices so only the newest message is on screen.
        for(int i = 0; i < noticeObjs.Count; i++)
        {
            Destroy(noticeObjs[i]);
        }
        noticeObjs.Clear();
        GameObject no = Instantiate(noticeObj) as GameObject;
        no.transform.parent = this.transform;
        no.GetComponent<Notice>().setNote(n);
        noticeObjs.Add(no);
    }

    /// <summary>
    /// The score setters only move targets; Update animates the labels toward them.
    /// </summary>
    public void UpdateTotalPoint(int total)
    {
        targetPoint = total;
    }
    public void UpdateP1TotalPoint(int total)
    {
        targetPointP1 = total;
    }
    public void UpdateP2TotalPoint(int total)
    {
        targetPointP2 = total;
    }
    public void UpdateToalTime(float time)
    {
        countTime = time;
    }
  //  颜色条增加
    public void UpdateSliderValue(float value,Color bColor)
    {
        // Matches only exact Color.red, Color.blue or Color.yellow; any other colour changes
        // nothing.
        if (bColor == Color.red)
        {
            redSlider.fillAmount = value;
        }
        else if (bColor == Color.blue)
        {
            blueSlider.fillAmount = value;
        }
        else if (bColor == Color.yellow)
        {
            yellowSlider.fillAmount = value;
        }
    }

    /// <summary>
    /// Same fill update keyed by the energy ball type; other types are ignored.
    /// </summary>
    public void UpdateSliderValue(float value, EnergyBallType energy)
    {
        switch (energy)
        {
            case EnergyBallType.RED:
                redSlider.fillAmount = value;
                break;
            case EnergyBallType.BLUE:
                blueSlider.fillAmount = value;
                break;
            case EnergyBallType.YELLOW:
                yellowSlider.fillAmount = value;
                break;
        }
    }

    /// <summary>
    /// Sets the remaining-combo slider for the matching exact colour.
    /// </summary>
    public void UpdateComboLastValue(float value, Color bColor)
    {
        if (bColor == Color.red)
        {
            redLastSLider.value = value;
        }
        else if (bColor == Color.blue)
        {
            blueLastSlider.value = value;
        }
        else if (bColor == Color.yellow)
        {
            yellowLastSlider.value = value;
        }
    }
    //进度label的更新
    public void UpdateLevelProgress(float value)
    {
        levelProgress.setValue(value);
    }

    public void SetLevelProgressBigPos(levelInfo info)
    {
        levelProgress.SetBigPos(info);
    }


    /// <summary>
    /// Plays the skill button's scale tween and shows the full-power effect for the matching
    /// colour.
    /// </summary>
    public void ShowSkill(Color bColor)
    {
        if (bColor == Color.red)
        {
            redSkill.GetComponent<TweenScale>().enabled = true;
            fullpowerRed.SetActive(true);
        }
        else if (bColor == Color.blue)
        {
            blueSkill.GetComponent<TweenScale>().enabled = true;
            fullpowerBlue.SetActive(true);
        }
        else if (bColor == Color.yellow)
        {
            yellowSkill.GetComponent<TweenScale>().enabled = true;
            fullpowerYellow.SetActive(true);        
        }
    }
    //三个技能的使用
    public void UseRedSkill()
    {
        // Only during play; ContinueGame first closes any tutorial hint and sets time to 1 before
        // the skill fires.
        if (GameManager.gameproduce == GameProduce.GAMING)
        {
            ContinueGame();
            gamecontrol.useRedSkill();
        }
    }

    public void BlueSkillClick()
    {
        if (GameManager.gameproduce == GameProduce.GAMING)
        {
            gamecontrol.useBlueSKill();
        }
    }
    /// <summary>
    /// Called from the second confirmation: whichever first buy panel is still open picks the item,
    /// with the red skill panel checked first.
    /// </summary>
    public void OnPayItemSecondEnter()          // 购买道具后再次确认
    {
        if (enterBuyItemPanel.activeSelf)
        {
            onPayRedSkill();
        }
        else if (enterBuyItem_03Panel.activeSelf)
        {
            onPayYellowSkill();
        }
        else
        {
            Debug.Log("不知道买啥道具");
        }

    }

    /// <summary>
    /// Buys and fires the red skill. Test mode applies it at once and restores time. Otherwise
    /// GSDK's payment call runs, and its callback applies the effect only on success. The prop ID
    /// depends on whether touch buttons are shown. The analytics amount is 200 divided by 100 with
    /// integer division, which gives 2.
    /// </summary>
    public void onPayRedSkill()
    {
        GSDKUnityLib.Pay.PayInfo payinfo = new GSDKUnityLib.Pay.PayInfo();
        payinfo.PropID = GameManager.showFightTouchButtons ? ("0013") : ("0018");
        payinfo.PriceInCurrency = 200;
        payinfo.PropName = "雷暴：消灭场上所有怪物";
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "雷暴：消灭场上所有怪物";
        if (GameManager.testMode)
        {
            Time.timeScale = 1f;
            gamecontrol.useRedSkill();
            CloseSecondBuyItemPanel();
            redSkill.GetComponent<UseItem>().Refresh();
        }
        else
        {
            StartMenu.payinfoNow = payinfo;
            GSDKUnityLib.GSDK.Instance.StartPayAsync(payinfo,
           (GSDKUnityLib.Pay.PayResultInfo payResult) =>
           {
               // Cancel and failure both close the confirmation panels and show a notice that also
               // points to reissuing the order in the shop when StartMenu.IsCheckOrder is set.
               if (payResult.Status == GSDKUnityLib.Pay.EPayResultStatus.kEPayResultSuccess)
               {
                   if (GameManager.openData)
                   {
                       DCVirtualCurrency.paymentSuccess("ID" + payResult.OrderIDStr, "雷暴道具", payinfo.PriceInCurrency / 100, "RMB", "only");
                   }
                   if (GameManager.openData)
                   {
                       DCItem.get("雷暴", "道具", 1, "购买");
                   }
                   CloseSecondBuyItemPanel();
                   gamecontrol.useRedSkill();
                   redSkill.GetComponent<UseItem>().Refresh();
               }
               else if (payResult.Status == GSDKUnityLib.Pay.EPayResultStatus.kEPayResultCancel)
               {
                   CloseSecondBuyItemPanel();
                   if (StartMenu.IsCheckOrder)
                   {
                       Notice("支付取消，若已付款请在商店点击'补单'！");
                   }
                   else
                   {
                       Notice("支付取消!");
                   }
               }
               else
               {
                   CloseSecondBuyItemPanel();
                   if (StartMenu.IsCheckOrder)
                   {
                       Notice("支付失败，若已付款请在商店点击'补单'！");
                   }
                   else
                   {
                       Notice("支付失败!");
                   }
                   Debug.Log(string.Format("支付失败 {0} {1} {2}", payResult.Status, payResult.InfoStr, payResult.InternalErrorStr));
               }
           }
           );
        }
    }
    /// <summary>
    /// Same flow as onPayRedSkill for the yellow skill, without the button refresh after success.
    /// </summary>
    public void onPayYellowSkill()
    {
            GSDKUnityLib.Pay.PayInfo payinfo = new GSDKUnityLib.Pay.PayInfo();
        payinfo.PropID = GameManager.showFightTouchButtons ? ("0014") : ("0019");
        payinfo.PriceInCurrency = 200;
        payinfo.PropName = "神兵天降：召唤一个机器人，协助防御";
            payinfo.UserID = ServerUrl.accountID;
            payinfo.ServerID = "1";
            payinfo.UserAccount = ServerUrl.accountID;
            payinfo.PropDesc = "神兵天降：召唤一个机器人，协助防御";

            if (GameManager.testMode)
            {
                Time.timeScale = 1f;
                gamecontrol.useYellowSkill();
                CloseSecondBuyItemPanel();
            }
            else
            {
            StartMenu.payinfoNow = payinfo;
            GSDKUnityLib.GSDK.Instance.StartPayAsync(payinfo,
               (GSDKUnityLib.Pay.PayResultInfo payResult) =>
               {
                   if (payResult.Status == GSDKUnityLib.Pay.EPayResultStatus.kEPayResultSuccess)
                   {
                       if (GameManager.openData)
                       {
                           DCVirtualCurrency.paymentSuccess("ID" + payResult.OrderIDStr, "神兵天降", payinfo.PriceInCurrency / 100, "RMB", "only");
                       }
                       if (GameManager.openData)
                       {
                           DCItem.get("神兵天降", "道具", 1, "购买");
                       }
                       CloseSecondBuyItemPanel();
                       gamecontrol.useYellowSkill();
                   }
                   else if (payResult.Status == GSDKUnityLib.Pay.EPayResultStatus.kEPayResultCancel)
                   {
                       CloseSecondBuyItemPanel();
                       if (StartMenu.IsCheckOrder)
                       {
                           Notice("支付取消！，若已付款请在商店点击'补单'！");
                       }
                       else
                       {
                           Notice("支付取消！");
                       }

                   }
                   else
                   {
                       CloseSecondBuyItemPanel();
                       if (StartMenu.IsCheckOrder)
                       {
                           Notice("支付失败，若已付款请在商店点击'补单'！");
                       }
                       else
                       {
                           Notice("支付失败!");
                       }
                       Debug.Log(string.Format("支付失败 {0} {1} {2}", payResult.Status, payResult.InfoStr, payResult.InternalErrorStr));
                   }
               }
               );
        }
    }

    public void InitPlayerTalk(string text,bool startGame)
    {
        // Places a speech bubble at the player's talk anchor converted to UI space; startGame is
        // passed on to talkpaopao.
        Vector2 uitalkpos = GameManager.WorldToUI(GameManager.playerObj.transform.FindChild("talk").position);
        GameObject talk = Instantiate(talkpaopaoObj, uitalkpos, new Quaternion()) as GameObject;
        talk.transform.parent = this.transform;
        talk.transform.localScale = Vector3.one;
        talkpaopao script = talk.GetComponent<talkpaopao>();
        script.setText(text, startGame);
    }

    /// <summary>
    /// Touch button handlers: a press blocks swipe role changes, forwards to player one's input
    /// receiver and shrinks the button icon to 0.8; the release restores scale 1.
    /// </summary>
    public void MoveUp()
    {
        canChangeRole = false;
        eventrecieve1p.MoveUp();
        upBtn.transform.GetChild(0).localScale = new Vector2(0.8f, 0.8f);
    }
    public void ReleaseUp()
    {
        eventrecieve1p.ReleaseUp();
        upBtn.transform.GetChild(0).localScale = new Vector2(1, 1);
    }
    public void MoveDown()
    {
        canChangeRole = false;
        eventrecieve1p.MoveDown();
        downBtn.transform.GetChild(0).localScale = new Vector2(0.8f, 0.8f);
    }
    public void ReleaseDown()
    {
        eventrecieve1p.ReleaseDown();
        downBtn.transform.GetChild(0).localScale = new Vector2(1, 1);
    }

    public void Shoot1p()
    {
        // Firing also blocks a swipe role change for the current touch.
        canChangeRole = false;
        shoot1p.ShootTest();


    }

    public void ChooserightRole()
    {
        //tutorial,tryRole
        if (GameManager.gamemode != GameMode.TRY)
        {
            // Role switching is disabled in try mode; in the tutorial, the first switch also
            // closes hint 2 (index 1).
            if (leadfoolish[1].activeSelf)
			{
				ContinueGame ();
			}
            eventrecieve1p.ChooserightRole();
        }
    }
    public void ChooseLeftRole()
    {
        //tutorial,tryRole
        if (GameManager.gamemode != GameMode.TRY)
        {
            if (leadfoolish[1].activeSelf)
			{
				ContinueGame ();
            }
            eventrecieve1p.ChooseLeftRole();
        }
    }
    public void ReleaseShoot1p()
    {
        shoot1p.ReleaseShoot();
    }
    public void HideBtnEffect()
    {
        if (buttonEffect)
        {
            buttonEffect.SetActive(false);
        }
    }
    /// <summary>
    /// Player two's fire, used by two-player endless and the duel modes.
    /// </summary>
    public void Shoot2p()
    {
        if (GameManager.gamemode == GameMode.AIFLGHT)
        {
            GameManager.ok = false;
        }
        shoot2p.ShootTest();
    }
	public void shoot2pFlyweapon()
	{
		shoot2p.Shootflyweapon ();
	}
    public void ReleaseShoot2p()
    {
        shoot2p.ReleaseShoot();
    }

    public void DangerMonstersCount(int count)
    {
        DangerMonsterCountLabel.text = count + "";
    }

  
	public void ShowRelive()
	{
		// Opens the single-player relive offer once and freezes time; calls made while it is open
		// do nothing.
		if (singlerelivePanel.activeSelf)
		{
			return;
		}
        singlerelivePanel.SetActive(true);
		ChangeTVControl (singlerelivePanel);
		Time.timeScale = 0;

    }
    public void ShowRelive(JoyControl control)
    {
        // Shown only when neither player's offer is open; player two's offer appears at most once
        // per scene.
        if (!p1relivePanel.activeSelf && !p2relivePanel.activeSelf)
        {
            if (control == JoyControl.P1)
            {
                ChangeTVControl(p1relivePanel);           
                p1relivePanel.SetActive(true);
            }
            else
            {
                if (!hasShowP2Relivepanel)
                {
                    hasShowP2Relivepanel = true;
                    ChangeTVControl(p2relivePanel);
                    p2relivePanel.SetActive(true);
                }
            }
        }
    }
    public void BuyRole()//buyhero
    {
		// Buys the level's prop weapon when the save lacks it (getWeapon returns id 0).
		// Diamond-priced weapons (rPrice above 0) spend rmb; others spend coins. A direct buy
		// deducts through updateMoney, records the weapon and moves on through dontgototryrole.
		// Short funds open the recharge panel, whose callback on the allowed paths re-reads the
		// weapon and retries, or otherwise only closes the panel.
		levelInfo li = Global.foodielocation.getlevelInfo(GameManager.currentLevel);
		currentWeaponID = li.propweapon;
		if (Global.savedata.getWeapon (currentWeaponID).id == 0)
        {
            currentWeapon = Global.foodielocation.getWeaponInfo(currentWeaponID);
            {
                if (currentWeapon.rPrice > 0)
                {
                    if (Global.savedata.account.rmb >= currentWeapon.rPrice)
                    {
                        Global.savedata.updateMoney(0, -currentWeapon.rPrice);
                        Global.savedata.buyWeapon(currentWeaponID);
                        Notice("购买成功！");
                        AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                        dontgototryrole();
                    }
					else if (GameManager.isLimitCost20 || GameManager.showFightTouchButtons || Global.platformStr == "Cyber")
                    {
                        string Notestr = "";
                        // A positive amount still needed leaves a blank note; otherwise the note
                        // asks to recharge and buy this weapon.
                        int needCanPayNumber = rechargeui.NextNeedPayNumber(currentWeapon.rPrice,0);
                        if (needCanPayNumber > 0)
                        {
                            Notestr = " ";
                        }
                        else
                        {
                            Notestr = "并购买此武器？";
                        }
                        OpenSelectRechargePanel(currentWeapon.rPrice, 0, Notestr, () => {
                            currentWeapon = Global.foodielocation.getWeaponInfo(currentWeaponID);
                            if (Global.savedata.account.rmb >= currentWeapon.rPrice)
                            {
                                Global.savedata.updateMoney(0, -currentWeapon.rPrice);
                                Global.savedata.buyWeapon(currentWeaponID);
                                AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                                CloseSelectRechargePanel();
                                dontgototryrole();
                            }
                            else
                            {
                                CloseSelectRechargePanel();
                            }
                        });
                    }
                    else
                    {
                        OpenSelectRechargePanel(currentWeapon.rPrice, 0, "", () => {
                            CloseSelectRechargePanel();
                        });
                    }

                }
                else
                {
                    if (Global.savedata.account.coin >= currentWeapon.cPrice)
                    {
                        Global.savedata.updateMoney(-currentWeapon.cPrice, 0);
                        Global.savedata.buyWeapon(currentWeaponID);
                        AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                        dontgototryrole();
                        Notice("购买成功！");
                    }
                    else if (GameManager.isLimitCost20 || GameManager.showFightTouchButtons || GameManager.isLimitPay())
                    {
                        string Notestr = "";
                        int needCanPayNumber = rechargeui.NextNeedPayNumber(0, currentWeapon.cPrice);
                        if (needCanPayNumber > 0)
                        {
                            Notestr = " ";
                        }
                        else
                        {
                            Notestr = "并购买此武器？";
                        }
                        OpenSelectRechargePanel(0, currentWeapon.cPrice, Notestr, () => {
                            currentWeapon = Global.foodielocation.getWeaponInfo(currentWeaponID);
                            if (Global.savedata.account.coin >= currentWeapon.cPrice)
                            {
                                Global.savedata.updateMoney(-currentWeapon.cPrice, 0);
                                Global.savedata.buyWeapon(currentWeaponID);
                                AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                                CloseSelectRechargePanel();
                                dontgototryrole();
                            }
                            else
                            {
                                CloseSelectRechargePanel();
                            }
                        });
                    }
                    else
                    {
                        OpenSelectRechargePanel(0, currentWeapon.cPrice, "", () => {
                            CloseSelectRechargePanel();
                        });
                    }
                }
            }
        }
     
    }

    public void BuyMonkey()
    {

		// Same purchase as BuyRole, but short funds always open a recharge panel that retries the
		// buy. Success sets isBuymonkey and leaves through BacktomainFirstGame, so the first role
		// is not reset.
		levelInfo li = Global.foodielocation.getlevelInfo(GameManager.currentLevel);
		currentWeaponID = li.propweapon;
		if (Global.savedata.getWeapon (currentWeaponID).id == 0)
        {
            currentWeapon = Global.foodielocation.getWeaponInfo(currentWeaponID);
            {
                if (currentWeapon.rPrice > 0)
                {
                    if (Global.savedata.account.rmb >= currentWeapon.rPrice)
                    {
                        Global.savedata.updateMoney(0, -currentWeapon.rPrice);
                        Global.savedata.buyWeapon(currentWeaponID);
                        Notice("购买成功！");
                        AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                        isBuymonkey = true;
                        BacktomainFirstGame();
                    }
                    else
                    {
                        string Notestr = "";
                        int needCanPayNumber = rechargeui.NextNeedPayNumber(currentWeapon.rPrice, 0);
                        if (needCanPayNumber > 0)
                        {
                            Notestr = " ";
                        }
                        else
                        {
                            Notestr = "并购买此武器？";
                        }
                        OpenSelectRechargePanel(currentWeapon.rPrice, 0, Notestr, () => {
                            currentWeapon = Global.foodielocation.getWeaponInfo(currentWeaponID);
                            if (Global.savedata.account.rmb >= currentWeapon.rPrice)
                            {
                                Global.savedata.updateMoney(0, -currentWeapon.rPrice);
                                Global.savedata.buyWeapon(currentWeaponID);
                                Notice("购买成功！");
                                AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                                CloseSelectRechargePanel();
                                isBuymonkey = true;
                                BacktomainFirstGame();
                            }
                            else
                            {
                                CloseSelectRechargePanel();
                            }
                        });
                    }

                }
                else
                {
                    if (Global.savedata.account.coin >= currentWeapon.cPrice)
                    {
                        Global.savedata.updateMoney(-currentWeapon.cPrice, 0);
                        Global.savedata.buyWeapon(currentWeaponID);
                        Notice("购买成功！");
                        AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                        isBuymonkey = true;
                        BacktomainFirstGame();
                    }
                    else
                    {
                        string Notestr = "";
                        int needCanPayNumber = rechargeui.NextNeedPayNumber(0, currentWeapon.cPrice);
                        if (needCanPayNumber > 0)
                        {
                            Notestr = " ";
                        }
                        else
                        {
                            Notestr = "并购买此武器？";
                        }
                        OpenSelectRechargePanel(0, currentWeapon.cPrice, Notestr, () => {
                            currentWeapon = Global.foodielocation.getWeaponInfo(currentWeaponID);
                            if (Global.savedata.account.coin >= currentWeapon.cPrice)
                            {
                                Global.savedata.updateMoney(-currentWeapon.cPrice, 0);
                                Global.savedata.buyWeapon(currentWeaponID);
                                Notice("购买成功！");
                                AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                                CloseSelectRechargePanel();
                                isBuymonkey = true;
                                BacktomainFirstGame();
                            }
                            else
                            {
                                CloseSelectRechargePanel();
                            }
                        });
                    }
                }
            }
        }
    }
    public void Yes()
    {
        // Outside the AI duel, certain platform strings first show a confirmation panel priced 4,
        // and the rest go straight to onPayRelive. In the AI duel, a balance of at least
        // relivemoneynumber diamonds revives player one: time resumes, the relive panels close,
        // control returns and the vortex plays. A short balance only shows a notice.
        if (GameManager.gamemode != GameMode.AIFLGHT)
        {
            if (Global.platformStr == "Cyber"|| Global.platformStr == "tjlttv"||Global.platformStr=="aiqiyiTV")
            {
                // Clears the highlight of the currently chosen button before control moves away.
                if (controlTV && controlTV.nowBtn != null)
                {
                    controlTV.nowBtn.Choose(false);
                }
                ChangeTVControl(enterRelivePanel);
                enterRelivePanel.GetComponent<CyberChangeLabel>().rmb = 4;
                enterRelivePanel.SetActive(true);
            }
            else
            {
                onPayRelive();
            }
        }
        else
        {

				if (Global.savedata.account.rmb >= relivemoneynumber)
				{
					if (GameManager.playerObj)
					{
						Global.savedata.updateMoney(0, -relivemoneynumber);
						PlayerAttribute pla = GameManager.playerObj.GetComponent<PlayerAttribute>();
						pla.Relive();
						pla.relivecount = pla.relivecount + 1;
						Time.timeScale = 1;     // 复活后恢复游戏；

						singlerelivePanel.SetActive(false);
						p1relivePanel.SetActive(false);
						p2relivePanel.SetActive(false);
                        singleReliveHaveItemPanel.SetActive(false);
						ChangeTVControl(this.gameObject);
						GameManager.deadeffectover = false;
						GameManager.VortexBig(new Vector2(5, 0), GameManager.playerObj.GetComponent<PlayerAnimation>().controller);
                }
                    if (GameManager.playerObj2p && GameManager.gamemode != GameMode.AIFLGHT)
                    {
                        Global.savedata.updateMoney(0, -relivemoneynumber);
                        PlayerAttribute pla = GameManager.playerObj2p.GetComponent<PlayerAttribute>();
                        pla.Relive();
                        pla.relivecount = pla.relivecount + 1;
                        Time.timeScale = 1;     // 复活后恢复游戏；

                        doublerelivePanel.SetActive(false);
                        ChangeTVControl(this.gameObject);
                        GameManager.deadeffectover2p = false;
                    }
                }
				else
				{
					Notice ("钻石不足！");
				}
        }
    }
    private void reliveEffect()
    {
        // Revives whichever players exist (player two only outside the AI duel), raising their
        // relive counts, resuming time, closing every relive and recharge panel and returning
        // control to gameplay. Normal and endless modes also play the vortex, and the player ship
        // is revived last.
        if (enterRelivePanel.activeSelf)
        {
            enterRelivePanel.SetActive(false);
        }
        AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
        if (GameManager.playerObj)
        {
            PlayerAttribute pla = GameManager.playerObj.GetComponent<PlayerAttribute>();
            pla.Relive();
            pla.relivecount = pla.relivecount + 1;
            Time.timeScale = 1;     // 复活后恢复游戏；
            singlerelivePanel.SetActive(false);
            singleReliveHaveItemPanel.SetActive(false);
            p1relivePanel.SetActive(false);
            p2relivePanel.SetActive(false);
            enterRechargePanel.SetActive(false);
            ChangeTVControl(this.gameObject);
            GameManager.deadeffectover = false;
        }
        if (GameManager.playerObj2p && GameManager.gamemode != GameMode.AIFLGHT)
        {
            PlayerAttribute pla = GameManager.playerObj2p.GetComponent<PlayerAttribute>();
            pla.Relive();
            pla.relivecount = pla.relivecount + 1;
            Time.timeScale = 1;     // 复活后恢复游戏；
            doublerelivePanel.SetActive(false);
            singleReliveHaveItemPanel.SetActive(false);
            enterRechargePanel.SetActive(false);
            ChangeTVControl(this.gameObject);
            GameManager.deadeffectover2p = false;
        }
        if (GameManager.gamemode == GameMode.NORMAL || GameManager.gamemode == GameMode.INFINITE)
        {
            GameManager.VortexBig(new Vector2(5, 0), JoyControl.NONE);
        }
        gamecontrol.playership.Relive();
    }

    public void onPayRelive()
    {
        // Paid relive priced 400, reported to analytics as 4 after integer division. Test mode
        // revives at once. The payment callback first closes the pause panels without touching
        // time, then revives on success or runs No on cancel or failure, and ends with Continue,
        // which sets time to 1 in every case.
        GSDKUnityLib.Pay.PayInfo payinfo = new GSDKUnityLib.Pay.PayInfo();
        payinfo.PropID = GameManager.showFightTouchButtons ? ("0012") : ("0017");
        payinfo.PriceInCurrency = 400;
        payinfo.PropName = "复活";
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "复活并秒杀全屏怪物";
        if (GameManager.testMode)
        {
            reliveEffect();
        }
        else
        {
            StartMenu.payinfoNow = payinfo;
            GSDKUnityLib.GSDK.Instance.StartPayAsync(payinfo,
           (GSDKUnityLib.Pay.PayResultInfo payResult) =>
           {
               ContinueNoTimeScale();
               if (payResult.Status == GSDKUnityLib.Pay.EPayResultStatus.kEPayResultSuccess)
               {
                   if (GameManager.openData)
                   {
                       DCVirtualCurrency.paymentSuccess("ID" + payResult.OrderIDStr, "relive", payinfo.PriceInCurrency / 100, "RMB", "only");

                       DCItem.get("复活" + GameManager.gamemode, "道具", 1, "购买");
                   }

                   reliveEffect();
               }
               else if (payResult.Status == GSDKUnityLib.Pay.EPayResultStatus.kEPayResultCancel)
               {
                   if (StartMenu.IsCheckOrder)
                   {
                       Notice("支付取消！，若已付款请在商店点击'补单'！");
                   }
                   else
                   {
                       Notice("支付取消！");
                   }
                   No();
               }
               else
               {
                   No();
                   if (StartMenu.IsCheckOrder)
                   {
                       Notice("支付失败，若已付款请在商店点击'补单'！");
                   }
                   else
                   {
                       Notice("支付失败!");
                   }
                   Debug.Log(string.Format("支付失败 {0} {1} {2}", payResult.Status, payResult.InfoStr, payResult.InternalErrorStr));
               }
               Continue();
           }
           );
        }
    }
    public void No()
    {
        // In the AI duel a refusal opens the duel pause panel instead.
        if (GameManager.gamemode == GameMode.AIFLGHT)
        {
            PausePVPNet();
        }
        else
        {
            // With a relive offer open: time resumes, the lose panel takes control after 3 s, the
            // offers close, player one's relive count rises and deadeffectover is set to true.
            if (doublerelivePanel.activeSelf || singlerelivePanel.activeSelf || singleReliveHaveItemPanel.activeSelf)
            {
                if (enterRelivePanel.activeSelf)
                {
                    enterRelivePanel.SetActive(false);
                }
                Time.timeScale = 1;
                ChangeTVControl(loseGamePanel, 3);
                singlerelivePanel.SetActive(false);
                doublerelivePanel.SetActive(false);
                singleReliveHaveItemPanel.SetActive(false);
                enterRechargePanel.SetActive(false);
                PlayerAttribute playerattribute = GameManager.playerObj.GetComponent<PlayerAttribute>();
                playerattribute.relivecount++;
                GameManager.deadeffectover = true;
            }
        }
    }
    public void LoadingEffect()
    {
        loading.ResetToBeginning();
        loading.PlayForward();
    }
    public void Pause()         //开启暂停菜单
    {
        // Only during play. Normal levels show the mission list; endless modes swap to their own
        // button set and hand control to it, which leaves lastcontrolTV on the pause menu. Bullet
        // usage is uploaded on each pause.
        if (GameManager.gameproduce == GameProduce.GAMING)
        {
            pauseMenu.SetActive(true);
            Time.timeScale = 0;
            Music.Pause();
            ChangeTVControl(pauseMenu);
	       if (GameManager.gamemode == GameMode.NORMAL)
            {
                pauseMission.SetActive(true);
            }
            else if (GameManager.gamemode == GameMode.INFINITE||GameManager.gamemode==GameMode.INFINITE2P)
            {
                pauseMission.SetActive(false);
                pauseBtns.SetActive(false);
                INIFINTEBtns.SetActive(true);
                ChangeTVControl(INIFINTEBtns);
            }

            Global.savedata.UploadUseWeaponBulletData();
        }
    }
    public void PauseLead()
    {
        // Freezes time and opens the tutorial pause panel whatever the game state is.
        Time.timeScale = 0;
        if (GameManager.gameproduce == GameProduce.GAMING)
        {
            pauseLead.SetActive(true);
            ChangeTVControl(pauseLead);
            Music.Pause();
        }
        else
        {
            pauseLead.SetActive(true);
            ChangeTVControl(pauseLead);
            Music.Pause();

        }
    }
    public void PausePVPNet()
    {
        // Only the local duel stops time; the AI duel keeps running behind the panel.
        if (GameManager.gameproduce == GameProduce.GAMING)
        {
            pausePVPNetPanel.SetActive(true);
            ChangeTVControl(pausePVPNetPanel);
            if (GameManager.gamemode == GameMode.LOCALFLGHT)
            {
                Time.timeScale = 0;
            }
            Music.Pause();
        }
    }




	public bool CanChangeRole()//canchangehero
	{
        // Role switching is allowed only while gameplay holds the controller.
        if (controlTV.transform == this.transform)
        {
            return true;
        } 
		return false;
	}

    public void PauseBtnForPhone()
    {
        // The on-screen pause button uses the same duel/other split as the keyboard path in
        // Update.
        if (GameManager.gameproduce == GameProduce.GAMING)
        {
            if (GameManager.gamemode == GameMode.AIFLGHT || GameManager.gamemode == GameMode.LOCALFLGHT)  //PVP
            {
                PausePVPNet();
            }
            else
            {
                Pause();
            }
        }
    }
    public void Continue()            //暂停菜单或引导台面板消失
    {
        // Closes every pause panel and tutorial hint and resumes time and music. In the AI duel,
        // an open player-two relive panel takes control back; otherwise gameplay does.
        pauseLead.SetActive(false);
        pauseMenu.SetActive(false);
        pausePVPNetPanel.SetActive(false);
        Time.timeScale = 1;
        Music.Continue();
        for (int i = 0; i < leadfoolish.Length; i++)
        {
            leadfoolish[i].gameObject.SetActive(false);
        }
        if (GameManager.gamemode == GameMode.AIFLGHT)
        {
            if (p2relivePanel.activeSelf)
            {
                ChangeTVControl(p2relivePanel);
            }
            else
            {
                ChangeTVControl(this.gameObject);
            }
        }
        else
        {
            ChangeTVControl(this.gameObject);
        }
        
    }
    //在复活界面点击支付取消，教程镜头转到战场，退出该界面
    public void ContinueNoTimeScale()
    {
        // Unlike Continue, this leaves Time.timeScale and the tutorial hints as they are.
        pauseMenu.SetActive(false);
        pausePVPNetPanel.SetActive(false);
        Music.Continue();
        ChangeTVControl(this.gameObject);
    }

    public void BackToWeaponShop()
    {
        // Each exit restores time first because waitLoading's 0.4 s wait uses scaled time and
        // would never end at scale 0; the back type is recorded in GameManager before the Loading
        // scene opens.
        Time.timeScale = 1;

        Global.LoadName = "MainMenu";
        GameManager.backtype = BackToMainType.WEAPONSHOP;
        tween02.enabled = true;
        StartCoroutine(waitLoading());
    }

    public void BackToPlayerShipPanel()
    {
        Time.timeScale = 1;

        Global.LoadName = "MainMenu";
        GameManager.backtype = BackToMainType.PLAYERSHIP;
        tween02.enabled = true;
        StartCoroutine(waitLoading());
    }
    public void BackToRoleShopPanel()
    {
        Time.timeScale = 1;

        Global.LoadName = "MainMenu";
        GameManager.backtype = BackToMainType.HEROSHOP;
        tween02.enabled = true;
        StartCoroutine(waitLoading());
    }
    public void BackToPetShopPanel()
    {
        Time.timeScale = 1;

        Global.LoadName = "MainMenu";
        GameManager.backtype = BackToMainType.PETSHOP;
        tween02.enabled = true;
        StartCoroutine(waitLoading());
    }


    public void Backtomain()//to mainmenu
    {
        // Leaves backtype as it is, so any value set earlier stays in force.
        Time.timeScale = 1;

        Global.LoadName = "MainMenu";
        tween02.enabled = true;
        StartCoroutine(waitLoading());

    }
    void BackResult()//back and result
    {
        // Maps the mode to the back type used on leaving: normal levels go to level choice,
        // endless to endless, duels and other modes to none.
        switch (GameManager.gamemode)
        {
            case GameMode.NORMAL://level
                GameManager.backtype = BackToMainType.CHOOSELEVEL;
                break;
            case GameMode.LOCALFLGHT:case GameMode.AIFLGHT://pvp
                GameManager.backtype = BackToMainType.NONE;
                break;
            case GameMode.INFINITE:case GameMode.INFINITE2P:   //infinite
                GameManager.backtype = BackToMainType.INIFINTE;
                break;
            default:
                GameManager.backtype = BackToMainType.NONE;
                break;
        }
    }

    public void BacktomainFirstGame()
    {

        // Resets player one's role to 1 unless BuyMonkey bought the weapon.
        Time.timeScale = 1;

        Global.LoadName = "MainMenu";
 
        if (!isBuymonkey)
        {
            GameManager.nowRoleIDP1 = 1;
        }
        tween02.enabled = true;
        StartCoroutine(waitLoading());
    }

    public void BacktoShop()
    {
        GameManager.backtype = BackToMainType.SHOP;
        Time.timeScale = 1;

        Global.LoadName = "MainMenu";
        tween02.enabled = true;
        StartCoroutine(waitLoading());
    }
    public void BacktoShopNottoChooseLevel()
    {
        GameManager.backtype = BackToMainType.SHOP;
        Time.timeScale = 1;
        Global.LoadName = "MainMenu";
        tween02.enabled = true;
        StartCoroutine(waitLoading());
    }

    public void BacktomainIngame()//back
    {
        // Level 0 records tutorial progress 3 and goes through dontgototryrole, which leaves
        // through BacktomainFirstGame. Other levels reset the total game time to 80 in the duel
        // modes and pick a back type from the mode.
        Time.timeScale = 1;
        if (GameManager.currentLevel == 0)
        {
            Global.savedata.SetLeadFoolishID(3);
            dontgototryrole();
        }
        else
        {
            if (GameManager.gamemode == GameMode.LOCALFLGHT|| GameManager.gamemode == GameMode.AIFLGHT)
            {
                GameManager.totalGameTime = 80f;
            }
            BackResult();
            Global.LoadName = "MainMenu";
            tween02.enabled = true;
            StartCoroutine(waitLoading());
        }

    }

   private  IEnumerator waitLoading()
    {

        // Waits 0.4 s of scaled time, then opens the Loading scene.
        yield return new WaitForSeconds(0.4f);
        Application.LoadLevel("Loading");
    }

    public void gonextLevel()//next
    {
        // The flag drops repeat clicks during the wait. The level grows only below maxLevel and is
        // then capped at 100; e.g. at 100 with a higher maxLevel it becomes 101, then is set back
        // to 100.
        if (hasClickNextLevelBtn)
        {
            return;
        }
        hasClickNextLevelBtn = true;
        GameManager.backtype = BackToMainType.BATTLEREADY;

        Time.timeScale = 1;

        Global.LoadName = "MainMenu";
        tween02.enabled = true;
        StartCoroutine(waitLoading());

        if (GameManager.currentLevel < GameManager.maxLevel)
        {
            GameManager.currentLevel++;
        }
        if (GameManager.currentLevel > 100)
        {
            GameManager.currentLevel = 100;
        }

    }

    public void reload()//再来一次
    {
        // Restarts the current scene: gamecontrol is disabled so play stops during the 0.4 s wait,
        // GameManager.Reload runs and the music stops.
        Time.timeScale = 1;

        Global.LoadName = Application.loadedLevelName;
        StartCoroutine(waitReload());
        tween02.enabled = true;
        gamecontrol.enabled = false;
        GameManager.Reload();
		Music.StopMusic ();
    }
    public void reloadingame()
    {
        // Endless modes restart through reloadInfiniteMode, which also sets Sceneindex to 1.
        if (GameManager.gamemode == GameMode.INFINITE || GameManager.gamemode == GameMode.INFINITE2P)
        {
            reloadInfiniteMode();
        }
        else
        {
            Time.timeScale = 1;

            Global.LoadName = Application.loadedLevelName;
            StartCoroutine(waitReload());
            tween02.enabled = true;
            gamecontrol.enabled = false;
            GameManager.Reload();
            Music.StopMusic();
        }
    }
    public void reloadInfiniteMode()
    {
        // Modes other than the AI duel reload the scene with Sceneindex 1; the AI duel goes back
        // to the menu instead and flags isPvpNetBack.
        if (GameManager.gamemode != GameMode.AIFLGHT)
        {
            GameManager.Sceneindex = 1;
            Time.timeScale = 1;
            Global.LoadName = Application.loadedLevelName;
            StartCoroutine(waitReload());
            tween02.enabled = true;
            gamecontrol.enabled = false;
            GameManager.Reload();
            Music.StopMusic();
        }
        else
        {
            BacktomainIngame();
            GameManager.isPvpNetBack = true;
        }
    }
    public void reloadPvpFlghtMode()
    {
        // Only the local duel reloads here; other modes go through reloadInfiniteMode, which sends
        // the AI duel to the menu.
        if (GameManager.gamemode == GameMode.LOCALFLGHT)
        {
            GameManager.Sceneindex = 1;
            Time.timeScale = 1;
            Global.LoadName = Application.loadedLevelName;
            StartCoroutine(waitReload());
            tween02.enabled = true;
            gamecontrol.enabled = false;
            GameManager.Reload();
            Music.StopMusic();
        }
        else
        {
            reloadInfiniteMode();
        }
    }
    private IEnumerator waitReload()
    {

        // Waits 0.4 s of scaled time, then reloads the scene that is loaded now.
        yield return new WaitForSeconds(0.4f);
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void WinGame(int point, string note2, bool ok2, string progress2, float fillper2, string iconname2, string note3, bool ok3, string progress3, float fillper3, string iconname3, int coin,int maxCombo)
    {
        // Level 0 ends the tutorial with progress 3 and the try screen. Other levels record coins,
        // the clear, the combo gain and bullet usage. They then show either the try screen or the
        // win panel, and fill in the win panel either way.
        if (GameManager.currentLevel == 0)
        {
            Global.savedata.SetLeadFoolishID(3);
            tryrole();

        }
        else
        {
            Global.savedata.InputCoinAchieve(coin);
            Global.savedata.InputClearstageAchieve(1);
            // Only the gain over today's combo progress is recorded, with a negative stored value
            // treated as 0; e.g. a stored 12 and a max combo of 20 record 8.
            int oldCombo = Global.savedata.getDailyProgress("COMBO", "1");
            if (oldCombo < 0)
            {
                oldCombo = 0;
            }
            if (maxCombo > oldCombo)
            {
                Global.savedata.InputComboAchieve(maxCombo - oldCombo);
            }
            Global.savedata.UploadUseWeaponBulletData();
			levelInfo li = Global.foodielocation.getlevelInfo(GameManager.currentLevel);
			currentWeaponID = li.propweapon;
			if (currentWeaponID != 0)
			{
				// A prop weapon that is unowned and is also the level's lead weapon sends the
				// player to the try screen instead of the win panel.
				if (Global.savedata.getWeapon(currentWeaponID).id == 0 && li.leadweapon == currentWeaponID)  //如果为试用武器，进入试用界面
				{
					GameManager.tryWeaponID = currentWeaponID;
					tryrole();
				}
				else
				{
					if(!winGame.gameObject.activeSelf)
					{
						// The win panel accepts input after 3 s.
						ChangeTVControl(winGame.gameObject, 3);
						winGame.gameObject.SetActive(true);
					}
				}

			}
            else
            {
                if (!winGame.gameObject.activeSelf)
                {
                    ChangeTVControl(winGame.gameObject, 3);
                    winGame.gameObject.SetActive(true);
                }
            }
            winGame.setValue(point, note2, ok2, progress2, fillper2, iconname2, note3, ok3, progress3, fillper3, iconname3, coin);
            // Clearing level 1 raises tutorial progress to 14 if it is at 13 or below.
            if (GameManager.currentLevel == 1 && Global.savedata.account.leadfoolishid <= 13)
            {
                Global.savedata.SetLeadFoolishID(14);
            }

        }
    }
	public void tryrole()
	{
        // Freezes time and fills the try panel for the level's prop weapon: name, skeleton
        // animation, three stat sliders and price. A second call while it is open does nothing.
        if (!tryrolePanel.activeSelf)
        {
            Time.timeScale = 0;
            tryrolePanel.SetActive(true);
            ChangeTVControl(tryrolePanel);
            levelInfo li = Global.foodielocation.getlevelInfo(GameManager.currentLevel);
            weaponInfo currentWeaponInfo = Global.foodielocation.getWeaponInfo(li.propweapon);
            weaponskeletonAnimation.gameObject.SetActive(true);
            weaponNameLabel.text = currentWeaponInfo.name;
            weaponskeletonAnimation.AnimationName = currentWeaponInfo.region;
            weaponskeletonAnimation.Reset();
            
            // Weapons 1 and 3 are drawn at scale 130, all others at 80.
            if (currentWeaponInfo.id == 1||currentWeaponInfo.id == 3)
            {
                weaponskeletonAnimation.transform.localScale = new Vector3(130f, 130f, 0);
            }
            else
            {
                weaponskeletonAnimation.transform.localScale = new Vector3(80f, 80f, 0);
            }
            weaponUpdate w=  Global.foodielocation.getWeaponupdateInfo(currentWeaponInfo.id, 1);
            List<float> weaponUIvalue = Global.foodielocation.getWeaponUI(currentWeaponInfo.id);
            // Stats come from one list per weapon. With maxlevel 3 the three sliders read level-1,
            // level+2 and level+5, so level 1 reads entries 0, 3 and 6; otherwise they read
            // level-1, level+4 and level+9, which is 0, 5 and 10 for level 1.
            if (currentWeaponInfo.maxlevel == 3)
            {
                weaponsliders[0].SetWeaponValue(weaponUIvalue[w.level - 1], 0);
                weaponsliders[1].SetWeaponValue(weaponUIvalue[w.level+2], 0);
                weaponsliders[2].SetWeaponValue(weaponUIvalue[w.level+5], 0);
            }
            else
            {
                weaponsliders[0].SetWeaponValue(weaponUIvalue[(w.level - 1)], 0);
                weaponsliders[1].SetWeaponValue(weaponUIvalue[w.level+4], 0);
                weaponsliders[2].SetWeaponValue(weaponUIvalue[w.level+9], 0);
            }
            // Shows the diamond price when rPrice is positive, else the coin price, each with its
            // currency sprite.
            if(currentWeaponInfo.rPrice > 0)
            {
                priceTypeSprite.spriteName= "xg_zs";
                priceWeaponLabel.text = currentWeaponInfo.rPrice + "";
            }
            else
            {
                priceTypeSprite.spriteName = "zzbcoin";
                priceWeaponLabel.text = currentWeaponInfo.cPrice + "";
            }
        }
	}
	public void GotoTryRole()//tryrole
	{
		// Sets where the try mode returns to, switches to try mode and opens Loading; the lines
		// after LoadLevel still run in this call, so Sceneindex is set before the scene changes.
		Time.timeScale = 1;
       
        switch (GameManager.gamemode)
        {
            case GameMode.LOCALFLGHT:case GameMode.AIFLGHT:
                GameManager.backtype = BackToMainType.AI;
                break;
            case GameMode.INFINITE:case GameMode.INFINITE2P:   //infinite
                GameManager.backtype = BackToMainType.INIFINTE;
                break;
            case GameMode.NORMAL:
                GameManager.backtype = BackToMainType.CHOOSELEVEL;
                break;


        }

		GameManager.gamemode = GameMode.TRY;
		// E.g. tryroleid 3 gives tryrole02 in Global.LoadName.
		Global.LoadName = "tryrole0"+(GameManager.tryroleid - 1);
        Application.LoadLevel("Loading");
        GameManager.Sceneindex = 1;
	}
	public void dontgototryrole()
    {
		// Continues after the try screen: the tutorial level leaves through BacktomainFirstGame,
		// normal levels reopen the lose or win panel, the AI duel scores and shows its result,
		// endless modes run infiniteGameOver, and other modes show the lose panel.
		Time.timeScale = 1;
        if (GameManager.currentLevel == 0)
        {
            BacktomainFirstGame();
        }
        else
        {
            if (GameManager.gamemode == GameMode.NORMAL)
            {
                tryrolePanel.SetActive(false);
                if (GameManager.gameresult == GameResult.LOSE)
                {
                    loseGamePanel.SetActive(true);
                    ChangeTVControl(loseGamePanel);
                }
                else if (GameManager.gameresult == GameResult.WIN)
                {

                    winGame.gameObject.SetActive(true);
                    ChangeTVControl(winGame.gameObject);
                }
            }
            else if (GameManager.gamemode == GameMode.AIFLGHT)  //AIflight
            {
                // Duel points: a win gives 2, or 3 once two or more wins are in a row; a loss
                // gives -1 and a draw 0, and both reset the streak. The total recorded is the
                // saved challenge score plus these points, e.g. 10 saved and a second straight win
                // records 13. Only the in-memory total is floored at 0, after the save.
                int thisIntegral = 0;
                GameManager.aiPlayerIntegral = Global.savedata.getchallengedata(3).score;
                tryrolePanel.SetActive(false);
                if (!pveNetGamePanel.gameObject.activeSelf)
                {
                    pveNetGamePanel.gameObject.SetActive(true);
                    ChangeTVControl(pveNetGamePanel.gameObject);
                    if (GameManager.flghtGameResult == FlghtGameResult.P1WIN)
                    {
                        GameManager.pvpNetWinNumber++;
                        if (GameManager.pvpNetWinNumber >= 2)
                        {
                            thisIntegral = 3;
                        }
                        else
                        {
                            thisIntegral = 2;
                        }
                    }
                    if (GameManager.flghtGameResult == FlghtGameResult.P2WIN)
                    {
                        GameManager.pvpNetWinNumber = 0;
                        thisIntegral = -1;
                    }
                    if (GameManager.flghtGameResult == FlghtGameResult.DRAW)
                    {
                        GameManager.pvpNetWinNumber = 0;
                        thisIntegral = 0;
                    }
                    bool newIntegral = Global.savedata.InputInfiniteScore(GameManager.currentLevel, thisIntegral + GameManager.aiPlayerIntegral);
                    pveNetGamePanel.SetValue(thisIntegral, GameManager.pvpNetRank, newIntegral);
                    GameManager.aiPlayerIntegral = thisIntegral + GameManager.aiPlayerIntegral;
                    if (GameManager.aiPlayerIntegral < 0)
                    {
                        GameManager.aiPlayerIntegral = 0;
                    }
                }
            }
            else if (GameManager.gamemode == GameMode.INFINITE || GameManager.gamemode == GameMode.INFINITE2P)
            {
                // Endless results appear after the coroutine's 3 s wait.
                StartCoroutine(infiniteGameOver());
            }
            else
            {
                ChangeTVControl(loseGamePanel);
                tryrolePanel.SetActive(false);

                if (GameManager.gameresult == GameResult.LOSE)
                {
                    loseGamePanel.SetActive(true);
                }
            }
        }

    }
    public void OpenEnterRechargePanel()
    {
        // Opens the recharge entry panel and gives it control; closing returns control to
        // gameplay.
        enterRechargePanel.SetActive(true);
        ChangeTVControl(enterRechargePanel);
    }
    public void CloseEnterRechargePanel()
    {
        enterRechargePanel.SetActive(false);
        ChangeTVControl(gameObject);
    }
    public void OpenSelectRechargePanel(int RMBprice, int COINprice,string noticeStr,System.Action ac)
    {
        // Primes the recharge UI with both prices, the note and the callback to run after
        // recharge, then gives it control; one platform string also moves its cursor to 0,0.
        rechargeui.payRMBPrice = RMBprice;
        rechargeui.payCOINPrice = COINprice;
        rechargeui.noteLabel.text = noticeStr;
        rechargeui.customBuy = ac;
        SelectRechargePanel.SetActive(true);
        ChangeTVControl(SelectRechargePanel);
        if (Global.platformStr == "topwaytv")
        {
            ControlUITV controltv = SelectRechargePanel.GetComponent<ControlUITV>();
            controltv.setPos(0, 0);
        }

    }
    public void CloseSelectRechargePanel()
    {
        // Closing is refused while canCloseSelectRechargePanel is false; otherwise control returns
        // to the controller that was active before the panel.
        if (canCloseSelectRechargePanel)
        {
            SelectRechargePanel.SetActive(false);
            ChangeTVControl(lastcontrolTV.gameObject);
        }
    }
    public void OpenLeadWeaponPanel()
    {
        // Shows the first-weapon panel with the skeleton animation of the level's prop weapon and
        // gives it control.
        leadWeaponPanel.gameObject.SetActive(true);
        weaponInfo currentWeaponInfo = Global.foodielocation.getWeaponInfo(Global.foodielocation.getlevelInfo(GameManager.currentLevel).propweapon);
        SkeletonAnimation weaponskeletonanimation = leadWeaponPanel.transform.FindChild("SkeletonAnimation").GetComponent<SkeletonAnimation>();
        weaponskeletonanimation.AnimationName = currentWeaponInfo.region;
        weaponskeletonanimation.Reset();

        ChangeTVControl(leadWeaponPanel.gameObject);
    }
    public void CloseLeadWeaponPanel()
    {
        leadWeaponPanel.gameObject.SetActive(false);
        ChangeTVControl(gameObject);
    }
	void SetPVPPanelValue()
	{
        // Duels hide the single total-score label and shrink its di background to zero, then fill
        // in both players' nicknames and avatars where the labels exist.
        if (totalPointLabel.transform.parent.transform.FindChild("di"))
        {
            totalPointLabel.transform.parent.transform.FindChild("di").transform.localScale = Vector3.zero;
        }
        totalPointLabel.GetComponent<UILabel>().enabled = false;
        if (accountNickNameLabel)
        {
            accountNickNameLabel.text = Global.savedata.account.nickname;
        }
        if (robotNickNameLabel)
        {
            robotNickNameLabel.text = GameManager.pvpAINickName;
        }
        if (accountSpriteName)
        {
            accountSpriteName.spriteName = Global.savedata.account.spriteName;
        }
        if (robotSpriteName)
        {
            robotSpriteName.spriteName = GameManager.pvpAIspriteName;
        }
    }
    public void OpenBuyItemPanel()
    {
        // Refuses to open while there are no nearby monsters, no dangerous monsters and no
        // slow-down active. Otherwise it shows the item panel, gives it control and freezes time.
        if (gamecontrol.nearestMonsters().Count <= 0 && gamecontrol.getDangerMonsterCount() <= 0 && !GameManager.SpeedDown)
        {
            print("只能在有怪情况下购买并使用");
            return;
        }
        enterBuyItemPanel.SetActive(true);
        ChangeTVControl(enterBuyItemPanel);
		if (Global.platformStr == "Cyber")
		{

			UIButton uib = enterBuyItemPanel.transform.FindChild ("enterBtn").GetComponent<UIButton>();
			// On one platform string, the confirm button's first click handler is pointed at
			// OpenSecondBuyItemPanel.
			uib.onClick[0].methodName = "OpenSecondBuyItemPanel";
		}
        Time.timeScale = 0;

    }
    public void CloseBuyItemPanel()
    {
        // Restores control to the previous controller and resumes time.
        enterBuyItemPanel.SetActive(false);
        ChangeTVControl(lastcontrolTV.gameObject);
        Time.timeScale = 1;
    }
    public void OpenSecondBuyItemPanel()
    {
        // Clears the highlight on the first panel's chosen button (the item panel if open, else
        // the robot panel) before the second confirmation takes control.
        secondEnterBuyItemPanel.SetActive(true);
        ControlUITV lastTV ;
        if (enterBuyItemPanel.activeSelf)
        {
             lastTV = enterBuyItemPanel.GetComponent<ControlUITV>();
        }
        else
        {
             lastTV = enterBuyItem_03Panel.GetComponent<ControlUITV>();
        }
        if (lastTV != null && lastTV.nowBtn != null)
        {
            lastTV.nowBtn.Choose(false);
        }
        ChangeTVControl(secondEnterBuyItemPanel);
    }
    public void CloseSecondBuyItemPanel()
    {
        // Closes both confirmation steps. Time is set to 1 before the 0.1 s coroutine so its
        // scaled wait can elapse, and gameplay gets control afterwards.
        secondEnterBuyItemPanel.SetActive(false);
        if (enterBuyItemPanel.activeSelf)
        {
            CloseBuyItemPanel();
        }
        if (enterBuyItem_03Panel.activeSelf)
        {
            CloseBuyItem_03Panel();
        }
        Time.timeScale = 1;
        StartCoroutine(waitChangeTVControl(gameObject, 0.1f));
    }
    public void OpenBuyItem_03Panel()
    {
        // Opens only while no robot soldier is on the field; a repeat call only logs a message.
        if (!gamecontrol.isHaveAIRobotSoldier)
        {
            enterBuyItem_03Panel.SetActive(true);
            ChangeTVControl(enterBuyItem_03Panel);
			if (Global.platformStr == "Cyber")
			{

				UIButton uib = enterBuyItem_03Panel.transform.FindChild ("enterBtn").GetComponent<UIButton>();
				uib.onClick[0].methodName = "OpenSecondBuyItemPanel";
			}
            Time.timeScale = 0;
        }
        else
        {
            Debug.Log("战场上已经有神兵天降机甲了不要重复召唤");
        }

    }
    public void CloseBuyItem_03Panel()
    {
        enterBuyItem_03Panel.SetActive(false);
        ChangeTVControl(lastcontrolTV.gameObject);
        Time.timeScale = 1;
    }
    public void ContinueGame()
    {
	    // Hides every open tutorial hint and resumes time; closing hint 1 or 2 (index 0 or 1)
	    // starts the player's animation.
	    bool isLeadShowShoot = false;
        Time.timeScale = 1;
        for (int i = 0; i < leadfoolish.Length; i++)
        {
            if (leadfoolish[i].activeSelf)
            {
                // When the hint at index 3 was open, control returns to gameplay only after 0.2 s
                // of scaled time.
                if (i == 3)
                {
		            isLeadShowShoot = true;

                }
                leadfoolish[i].gameObject.SetActive(false);
                if (i == 0 || i == 1)
                {
                    if (GameManager.playerObj)
                    {
                        GameManager.playerObj.GetComponent<PlayerAnimation>().startgame();
                    }
                }
            }
        }

	if (isLeadShowShoot) 
	    {
		Time.timeScale =1;
		StartCoroutine(waitChangeTVControl(gameObject,0.2f));
	}
	else 
	   {
		ChangeTVControl(gameObject);
	}
    }
    public void LeadFoolish(int num)       
    {
        // num is 1-based, e.g. 1 shows leadfoolish[0]. Time freezes, the TV or phone variant
        // inside the hint is chosen by showFightTouchButtons, and the hint takes control; number 4
        // also sets haveShowItemLeadFoolish and is moved right on phones.
        if(num == 4)
        {
            haveShowItemLeadFoolish = true;
        }
        Time.timeScale = 0;
        leadfoolish[num - 1].SetActive(true);
        if (leadfoolish[num - 1].transform.FindChild("TVUI"))
        {
            leadfoolish[num - 1].transform.FindChild("TVUI").gameObject.SetActive(!GameManager.showFightTouchButtons);
        }
        if (leadfoolish[num - 1].transform.FindChild("PHONEUI"))
        {
            leadfoolish[num - 1].transform.FindChild("PHONEUI").gameObject.SetActive(GameManager.showFightTouchButtons);
        }
        ChangeTVControl(leadfoolish[num - 1]);
        if (GameManager.showFightTouchButtons && num == 4)
        {
            leadfoolish[num - 1].transform.localPosition = new Vector3(156.2f, 0, 0);
        }
    }
    void CheckLeadFoolish()
    {
        // Runs the first tutorial hint only on UP or DOWN maps, at level 0 outside try mode, and
        // only when tutorial progress is still 0, which it then sets to 1. TV play shows hint 1
        // and pauses; phones start the player at once.
        if (GameManager.maptype != MapType.BOSS)
        {
            switch (GameManager.maptype)
            {
                case MapType.DOWN:
                case MapType.UP:
                    if (Global.savedata.account.leadfoolishid == 0 && GameManager.currentLevel == 0 && GameManager.gamemode != GameMode.TRY)
                    {
                        Global.savedata.SetLeadFoolishID(1);
                        if (!GameManager.showFightTouchButtons)
                        {
                            LeadFoolish(1);
                        }
                        else
                        {
                            if (GameManager.playerObj)
                            {
                                GameManager.playerObj.GetComponent<PlayerAnimation>().startgame();
                            }
                        }
                    }
                    break;
            }
        }
    }
    //积分页面
    public IEnumerator LoseGame(int point, string note2, bool ok2, string note3, bool ok3)
    {
        // Marks the game over at once, then waits 1 s of scaled time. It then shows either the try
        // screen for an unowned prop weapon or the lose panel, plays the lose sound and records
        // kills, balloons and bullet usage.
        GameManager.gameproduce = GameProduce.OVER;
        yield return new WaitForSeconds(1);

		levelInfo li = Global.foodielocation.getlevelInfo(GameManager.currentLevel);
		currentWeaponID = li.propweapon;
		if (currentWeaponID != 0)
		{
			if (Global.savedata.getWeapon(currentWeaponID).id == 0)  //如果为试用武器，进入试用界面
			{
				GameManager.tryWeaponID = currentWeaponID;
				tryrole();
			}
			else
			{
			    if (!loseGamePanel.activeSelf)
			    {
				    loseGamePanel.SetActive(true);
                    ChangeTVControl(loseGamePanel);
                }
			}

		}
        else
        {
            if (!loseGamePanel.activeSelf)
            {
                loseGamePanel.SetActive(true);
                ChangeTVControl(loseGamePanel);
            }
        }

        AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.lose), transform.position);
        openWinlabelorLose(false);
        Global.savedata.InputMonsterAhieve(gamecontrol.killNumsID);
        Global.savedata.InputAllMonsterAchieve(gamecontrol.killNumsID);
        Global.savedata.InputBalloonAhieve(gamecontrol.balloonNumsID);
        Global.savedata.UploadUseWeaponBulletData();

    }
    public IEnumerator infiniteGameOver()
    {
        // After 3 s, coins are the total score divided by 10 with integer division, raised by the
        // role's addcoin percent; e.g. 12345 points give 1234, and addcoin 20 gives 1480.8 before
        // GameManager.Round. Coins, combo gain, best score and kills are then saved and shown.
        openWinlabelorLose(false);
        tryrolePanel.SetActive(false);
        yield return new WaitForSeconds(3f);
        if (!infiniteGamePanel.gameObject.activeSelf)
        {
            ChangeTVControl(infiniteGamePanel.gameObject,2);
            infiniteGamePanel.gameObject.SetActive(true);
            int coin = gamecontrol.totalPoint / 10;
            RoleUpdate roleupdate = Global.foodielocation.getRoleUpdateInfo(Global.savedata.account.role, Global.savedata.getRole(Global.savedata.account.role).level);
            float newcoin = coin * (roleupdate.addcoin + 100) / 100.0f;
            coin = GameManager.Round(newcoin);
            Global.savedata.InputCoinAchieve(coin);
            int old = Global.savedata.getDailyProgress("COMBO", "1");
            if (gamecontrol.combo.blueComboCount > old)
            {
                Global.savedata.InputComboAchieve(gamecontrol.combo.blueComboCount - old);
            }
		    bool newscore= Global.savedata.InputInfiniteScore(GameManager.currentLevel, gamecontrol.totalPoint);
            Global.savedata.InputMonsterAhieve(gamecontrol.killNumsID);
            Global.savedata.InputAllMonsterAchieve(gamecontrol.killNumsID);
            Global.savedata.InputBalloonAhieve(gamecontrol.balloonNumsID);
            Global.savedata.updateMoney(coin, 0);
            Global.savedata.UploadUseWeaponBulletData();
            infiniteGamePanel.SetValue(gamecontrol.totalPoint, coin, roleupdate.addcoin, gamecontrol.getmonsterkills(),newscore);

        }
    }
    public IEnumerator FlghtGameOver()
    {
        // Uploads bullet usage, waits 3 s of scaled time, hides the time-up label and shows the
        // duel result.
        Global.savedata.UploadUseWeaponBulletData();
        yield return new WaitForSeconds(3f);
        if (timeEndLabel)
        {
            timeEndLabel.SetActive(false);
        }

        // The local duel shows both players' totals once.
        if (GameManager.gamemode == GameMode.LOCALFLGHT)
        {
            if (!pvpGamePanel.gameObject.activeSelf)
            {
                pvpGamePanel.gameObject.SetActive(true);
                pvpGamePanel.SetValue(gamecontrol.p1ToalPoint, gamecontrol.p2ToalPoint);
                ChangeTVControl(pvpGamePanel.gameObject);
            }
        }
        else if (GameManager.gamemode == GameMode.AIFLGHT)
        {
            int thisIntegral=0;
            GameManager.aiPlayerIntegral = Global.savedata.getchallengedata(3).score;
            // A player-two win shows the result scored -1. Any other result (player-one win or
            // draw) first counts a PVP win in the save and then scores as in dontgototryrole.
            if (GameManager.flghtGameResult == FlghtGameResult.P2WIN)
            {
                pveNetGamePanel.gameObject.SetActive(true);
                ChangeTVControl(pveNetGamePanel.gameObject);
                if (GameManager.flghtGameResult == FlghtGameResult.P1WIN)
                {
                    GameManager.pvpNetWinNumber++;
                    if (GameManager.pvpNetWinNumber >= 2)
                    {
                        thisIntegral = 3;
                    }
                    else
                    {
                        thisIntegral = 2;
                    }
                }
                if (GameManager.flghtGameResult == FlghtGameResult.P2WIN)
                {
                    GameManager.pvpNetWinNumber = 0;
                    thisIntegral = -1;
                }
                if (GameManager.flghtGameResult == FlghtGameResult.DRAW)
                {
                    GameManager.pvpNetWinNumber = 0;
                    thisIntegral = 0;
                }
                bool newIntegral = Global.savedata.InputInfiniteScore(GameManager.currentLevel, thisIntegral + GameManager.aiPlayerIntegral);
                pveNetGamePanel.SetValue(thisIntegral, GameManager.pvpNetRank, newIntegral);
                GameManager.aiPlayerIntegral = thisIntegral + GameManager.aiPlayerIntegral;
                if (GameManager.aiPlayerIntegral < 0)
                {
                    GameManager.aiPlayerIntegral = 0;
                }
            }
            else
            {
                Global.savedata.InputPVPWin();
                pveNetGamePanel.gameObject.SetActive(true);
                ChangeTVControl(pveNetGamePanel.gameObject);
                if (GameManager.flghtGameResult == FlghtGameResult.P1WIN)
                {
                    GameManager.pvpNetWinNumber++;
                    if(GameManager.pvpNetWinNumber>=2)
                    {
                        thisIntegral = 3;
                    }
                    else
                    {
                        thisIntegral = 2;
                    }
                }
                if (GameManager.flghtGameResult == FlghtGameResult.P2WIN)
                {
                    GameManager.pvpNetWinNumber = 0;
                    thisIntegral = -1;
                }
                if (GameManager.flghtGameResult == FlghtGameResult.DRAW)
                {
                    GameManager.pvpNetWinNumber = 0;
                    thisIntegral = 0;
                }
                bool newIntegral = Global.savedata.InputInfiniteScore(GameManager.currentLevel, thisIntegral + GameManager.aiPlayerIntegral);
                pveNetGamePanel.SetValue(thisIntegral, GameManager.pvpNetRank, newIntegral);
                GameManager.aiPlayerIntegral= thisIntegral+ GameManager.aiPlayerIntegral;
                if(GameManager.aiPlayerIntegral<0)
                {
                    GameManager.aiPlayerIntegral = 0;
                }
            }
        }
    }
	public IEnumerator tryroleover()
    {
        // After 1 s, goes to the shop if the save now owns the tried role.
        yield return new WaitForSeconds(1);
		if (Global.savedata.getRole(GameManager.tryroleid).id != 0)
        {
            BacktoShop();

        }
	}
    public void setBulletCount(string t,JoyControl control)
    {
        // Any control other than P1 writes the player-two label.
        if(control == JoyControl.P1)
        {
            bulletcountLabel1p.text = t;
        }
        else
        {
            bulletcountLabel2p.text = t;
        }
    }

	//以下武器试用按钮
	public void ClickTryHeroBtn()
	{
        // Accepts the offered weapon: time resumes, the player goes idle with the level's prop
        // weapon and gameplay regains control. Phones skip the 0.2 s real-time guard that TV input
        // uses. controlTV is assigned directly, so lastcontrolTV is left unchanged.
        if (GameManager.showFightTouchButtons)
        {
            Time.timeScale = 1;
            PlayerAnimation pa = GameManager.playerObj.GetComponent<PlayerAnimation>();
            pa.SetAnimation("idle", true);
            levelInfo li = Global.foodielocation.getlevelInfo(GameManager.currentLevel);
            GameManager.playerObj.GetComponent<PlayerAnimation>().changeWeapon(li.propweapon, true);


            leadWeaponPanel.gameObject.SetActive(false);
            controlTV = GetComponent<ControlUITV>();
            controlTV.enabled = true;
        }
        else if (Time.realtimeSinceStartup - leadweaponPauseTime > 0.2f)
        {
            Time.timeScale = 1;
            PlayerAnimation pa = GameManager.playerObj.GetComponent<PlayerAnimation>();
            pa.SetAnimation("idle", true);
            levelInfo li = Global.foodielocation.getlevelInfo(GameManager.currentLevel);
            GameManager.playerObj.GetComponent<PlayerAnimation>().changeWeapon(li.propweapon, true);


            leadWeaponPanel.gameObject.SetActive(false);
            controlTV = GetComponent<ControlUITV>();
            controlTV.enabled = true;
        }


	}
	public void ClickNoTryHeroBtn()
	{
        // Declines the weapon after the same 0.2 s real-time guard and returns control to
        // gameplay.
        if (Time.realtimeSinceStartup - leadweaponPauseTime > 0.2f)
        {
            Time.timeScale = 1;

            leadWeaponPanel.gameObject.SetActive(false);
            controlTV = GetComponent<ControlUITV>();
            controlTV.enabled = true;
        }
	}
    //以下ChangeTVControl的魔性加载
    private IEnumerator WaitControlTV(ControlUITV contro, float timer)
    {
        // Holds the controller disabled for timer seconds of scaled time, then enables it.
        contro.enabled = false;
        yield return new WaitForSeconds(timer);
        contro.enabled = true;
    }
    private void ResetPhoneControlUI(bool index)
    {
        // Phone buttons show only when index is true and normal updates are allowed; the
        // auto-shoot icon shows in the opposite case and is always hidden on the tutorial level.
        if (phoneButtons != null)
        {
            if (index)
            {
                phoneButtons.SetActive(true);
                if (!isCanNormalModeUpdate)
                {
                    phoneButtons.SetActive(false);
                }
            }
            else
            {
                phoneButtons.SetActive(false);
            }
        }
        if (autoshootSprite)
        {
            autoshootSprite.gameObject.SetActive(!index);
            if (GameManager.currentLevel == 0)
            {
                autoshootSprite.gameObject.SetActive(false);
            }

        }
    }
   
    public bool isNeedShowTryWeapon()
    {
        // True when the level has a prop weapon that the save does not own; it also sets
        // currentWeaponID as a side effect.
        bool isneed = false;
        levelInfo li3 = Global.foodielocation.getlevelInfo(GameManager.currentLevel);
        currentWeaponID = li3.propweapon;
        if (currentWeaponID != 0)
        {
            if (Global.savedata.getWeapon(currentWeaponID).id == 0)
            {
                isneed = true;
            }
        }
        return isneed;
    }
    public void TryUseEnergyFeeder()
    {
        // Uses an energy feeder on the field by calling its trigger handler with player one's
        // collider, as if the player touched it; the third tutorial hint closes first if open.
        if (GameObject.Find("EnergyFeeder(Clone)"))
        {
            if (leadfoolish[2].activeSelf)
            {
                ContinueGame();
            }
            Energy ef = GameObject.Find("EnergyFeeder(Clone)").GetComponent<Energy>();
            ef.specialweapon = true;
            ef.OnTriggerEnter2D(GameObject.FindGameObjectWithTag("Player").GetComponent<Collider2D>());
            buttonEffect.SetActive(true);
        }

    }
    void EatBtnFollowFeeder()
    {
        // Moves the eat button over the feeder in UI space; it expects an EnergyFeeder(Clone)
        // object to exist.
        eatFeederBtn.transform.position = GameManager.WorldToUI(GameObject.Find("EnergyFeeder(Clone)").transform.position);
    }

    public void UpdateBuffTime(string notestr)
    {
        // Shows the buff timer's parent on first use, then updates its text.
        if(!bufftimeLabel.transform.parent.gameObject.activeSelf)
        {
            bufftimeLabel.transform.parent.gameObject.SetActive(true);
        }
        bufftimeLabel.text = notestr;
    }

    /// <summary>
    /// Swipe state for TouchChangeRole: the first touch's start and latest positions, and whether
    /// it has ended.
    /// </summary>
    Vector3 startFingerPos;
    Vector3 endFingerPos;
    bool endTouch = false;

    private void TouchChangeRole()
    {
        // A swipe changes role only if both its start and end lie in the middle band of the screen
        // (20% to 80% of the width), it moved more than 200 pixels in x, and it was not held
        // still. E.g. on a 1000-pixel-wide screen, from x 300 to x 550 is 250 to the right, so
        // ChooserightRole runs.
        if (Input.touchCount > 0)       // 触摸屏幕时执行滑动换角色
        {
            canChangeRole = true;   // 触摸屏幕之后设置可换角色TRUE

            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                startFingerPos = Input.GetTouch(0).position;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                endTouch = true;
            }

            if (Input.GetTouch(0).phase == TouchPhase.Stationary)     // 触摸却未移动，改变换角色状态
            {
                canChangeRole = false;
            }

            endFingerPos = Input.GetTouch(0).position;

            if (endTouch)
            {

                if (startFingerPos.x > Screen.width * 0.2f && startFingerPos.x < Screen.width * 0.8f)
                {
                    if (endFingerPos.x > Screen.width * 0.2f && endFingerPos.x < Screen.width * 0.8f)
                    {
                        canChangeRole = true;
                    }
                    else
                    {
                        canChangeRole = false;

                    }
                }
                else
                {
                    canChangeRole = false;

                }

                endTouch = false;
                float lensX = Mathf.Abs(endFingerPos.x - startFingerPos.x);

                if (lensX > 200 && canChangeRole)
                {
                    if (endFingerPos.x -startFingerPos.x > 200)
                    {
                        ChooserightRole();
                    }
                    else
                    {
                        ChooseLeftRole();
                    }

                }

            }
       
            
        }
    }


    void CheckPlayFirstEnterFightAnimation()
    {
        // The first-entry intro object lives under MainGame. On the tutorial level in normal mode
        // with progress 0, the HUD is hidden and normal updates stop until the intro ends. Any
        // other case hides the intro object, and a repeat tutorial entry also starts play at once.
        if (GameManager.currentLevel == 0 && GameManager.gamemode == GameMode.NORMAL)
        {
            if (GameObject.Find("MainGame").transform.FindChild("xingqiu"))
            {
                xingqiu = GameObject.Find("MainGame").transform.FindChild("xingqiu").gameObject;
                if (Global.savedata.account.leadfoolishid == 0)//新手第一次进入，UI不显示
                {
                    ShowOrHideGameObject(false);
                    isCanNormalModeUpdate = false;
                }
                else//非第一次，直接显示出来
                {
                    xingqiu.SetActive(false);
                    GameManager.gameproduce = GameProduce.GAMING;
                    isCanNormalModeUpdate = true;
                }
            }
        }
        else
        {
            if (GameObject.Find("MainGame").transform.FindChild("xingqiu"))
            {
                xingqiu = GameObject.Find("MainGame").transform.FindChild("xingqiu").gameObject;
                xingqiu.SetActive(false);
            }
        }
    }
    public void OpentobeContinuePanel()
    {
        // Shows the continue panel and the HUD, gives the panel control and sets the state to
        // playing.
        tobeContinue.SetActive(true);
        ShowOrHideGameObject(true);
        ChangeTVControl(tobeContinue);
        GameManager.gameproduce = GameProduce.GAMING;         
    }

    public void BeginUpdateMonster()
    {
        // Starts the countdown phase: the state becomes WAITTOSTART, the start tween shows, music
        // plays, and after 3 s waittoDo restores the HUD and runs CheckLeadFoolish.
        GameManager.gameproduce = GameProduce.WAITTOSTART;
        tween03.SetActive(true);
        ChangeTVControl(gameObject);
        Music.Play();
        StartCoroutine(waittoDo(CheckLeadFoolish));
    }
    public void startgame()
    {

    }
    private IEnumerator waittoDo(Action sender)
    {
		// Loads the level music before the 3 s scaled wait; afterwards the HUD and normal updates
		// return, phone buttons appear on touch play, and sender runs last.
		GameControl gc = GameObject.FindGameObjectWithTag("GameControl").GetComponent<GameControl>();
        if (gc != null)
        {
			Music.LoadMusic(gc.GetFixLoadMusicIndex());
        }
        yield return new WaitForSeconds(3);
        ShowOrHideGameObject(true);
        isCanNormalModeUpdate = true;
        tween03.SetActive(false);
        if(GameManager.showFightTouchButtons)
        {
            phoneButtons.SetActive(true);
        }
        sender();
    }

    public void ShowOrHideGameObject(bool sender)
    {
        // Hides by zeroing scales rather than deactivating for the level progress and player. The
        // player's scale is cached on the first call, which comes from Awake before any hiding, so
        // showing restores that size.
        totalPointLabel.transform.parent.gameObject.SetActive(sender);
        autoshootSprite.gameObject.SetActive(sender);
        if(GameManager.currentLevel==0&&GameManager.showFightTouchButtons)
        {
            autoshootSprite.gameObject.SetActive(false);
        }
        levelProgress.transform.localScale = sender ? Vector3.one : Vector3.zero;
        if (playerObj == null)
        {
            playerObj = GameObject.FindGameObjectWithTag("Player");
            playerLocalScale = playerObj.transform.localScale;
        }
        if (skillObj == null)
        {
            skillObj = GameObject.Find("Skills").gameObject;
        }
        if (sender)
        {
            playerObj.transform.localScale = playerLocalScale;
            if (GameManager.currentLevel == 0)
            {
                skillObj.SetActive(false);
            }
        }
        else
        {
            skillObj.SetActive(sender);
            playerObj.transform.localScale = Vector3.zero;
        }
    }

    public bool canUseBomb()
    {
        // Bombs are allowed only while gameplay holds the controller.
        if (controlTV.gameObject == gameObject)
        {
            return true;
        }
        return false;
    }
    void ResetUIInfo()
    {
        {
            // Phone play moves the skill buttons to a fixed spot.
            if (GameManager.showFightTouchButtons)
            {
                skillObj.transform.localPosition = new Vector3(-616, 18, 0);
            }
        }

    }

    void OnApplicationFocus()
    {

    }
}
