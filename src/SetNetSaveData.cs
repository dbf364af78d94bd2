/*
 * Pushes changes in a player's save to a server as HTTP GET requests, one request per change. The
 * Update and Insert methods build an int time stamp from
 * ServerUrl.ConvertDateTimeInt(DateTime.Now) plus ServerUrl.delideltaTime. Most of them also store
 * that stamp in PlayerPrefs, then pass it to a private Submit method. Each Submit method builds a
 * Where JSON filter and a Data JSON payload and names a table. It signs the table, Where, Data,
 * time and ServerUrl.key with ServerUrl.GetMD5Hash and sends the request through testHttp. Reply
 * callbacks treat status 1 as success, and many of them then call LastSubmitDataTime to write the
 * same stamp into the account row, while a few methods also track StartMenu.startLoading keys or
 * report "<key>,success" or "<key>,fail" through an Action<string>.
 */
using UnityEngine;
using System.Security.Cryptography;
using LitJson;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

/// <summary>
/// Keeps no per-request state: each call builds its own dictionaries, URL and callback. Calls can
/// therefore overlap, and nothing in this class orders their replies relative to one another.
/// </summary>
public class SetNetSaveData : Savedata {
	public StartMenu startmenu;
    /// <summary>
    /// 更新玩家金币数据
    /// </summary>
    public void UpdateNetMoneyData(int c,int r){
		// The stamp is the local clock as an int from ConvertDateTimeInt, shifted by
		// ServerUrl.delideltaTime. For example, a converted value of 1000 with an offset of -5
		// gives 995. The same variable is saved locally, sent as the time field and hashed into
		// the token, so all three must come from this one value.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now) + ServerUrl.delideltaTime; 
		// The key is "LastSaveTime" joined to the account ID; account "42" gives "LastSaveTime42",
		// so each account on the device keeps its own stamp. It is written before the request is
		// sent, so it records the attempt whether or not the server later reports status 1.
		PlayerPrefs.SetInt ("LastSaveTime" + ServerUrl.accountID, time);
		// c and r are written as the Coin and Rmb columns of the account row, together with
		// LastSubmitTime.
		SubmitMoney (time.ToString (),c,r);
	}
    /// <summary>
    /// 更新玩家挑战次数
    /// </summary>
    public void UpdateNetChallengeCount(int p1,int p2,int pvpnet)
    {
        // Same stamp and local save as UpdateNetMoneyData; p1, p2 and pvpnet go to the
        // InfiniteCount, InfiniteCount2p and VIP columns of the account row.
        int time = ServerUrl.ConvertDateTimeInt(DateTime.Now) + ServerUrl.delideltaTime;
        PlayerPrefs.SetInt("LastSaveTime" + ServerUrl.accountID, time);
        SubmitChallengeCount(time.ToString(), p1, p2, pvpnet);
    }
    /// <summary>
    /// 生成 购买武器 的记录
    /// </summary>
    public void InsertBuyWeapon(int id,int bulletNum){
		// Unlike InsertBuyRole, this path writes no LastSaveTime; only the server request carries
		// the time.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now) + ServerUrl.delideltaTime;  
		SubmitBuyWeapon (time.ToString (), id, bulletNum);
	}
    /// <summary>
    /// 插入购买子弹时间记录
    /// </summary>
    public void InsertBuyBullet(int weaponid,int bulletnumber){
		// This path also skips the PlayerPrefs stamp. weaponid selects the account's weaponbag
		// row, and bulletnumber replaces its BulletNumber as sent; nothing here adds to the old
		// count.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now) + ServerUrl.delideltaTime; 
		SubmitBuyBullet (time.ToString (), weaponid, bulletnumber);
	}
    /// <summary>
    /// 生成 玩家购买角色 的记录
    /// </summary>
    public void InsertBuyRole(int id){
		// Stamps LastSaveTime, then inserts a rolebag row for role id at Level 1.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now) + ServerUrl.delideltaTime;  
		PlayerPrefs.SetInt ("LastSaveTime" + ServerUrl.accountID, time);
		SubmitBuyRole (time.ToString (), id);
	}
	/// <summary>
	/// 玩家 更新武器 的记录
	/// </summary>
	public void UpdateBuyWeapon(int id,int bulletnum,int to){
		// The argument order here differs from the other wrappers: the id string comes first and
		// time second, matching SubmitUpdateWeapon(ID, time, bulletcontt, to). to becomes the new
		// Level and bulletnum the new BulletNumber, and no LastSaveTime is written.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now) + ServerUrl.delideltaTime; 
		SubmitUpdateWeapon (id.ToString(), time.ToString (),bulletnum,to);
	}
    /// <summary>
    /// 玩家 更新角色 的记录
    /// </summary>
    public void UpdateBuyRole(int id,int to)
    {
        // Stamps LastSaveTime; to becomes the Level of the rolebag row found by account and role
        // id.
        int time = ServerUrl.ConvertDateTimeInt(DateTime.Now) + ServerUrl.delideltaTime;
        PlayerPrefs.SetInt("LastSaveTime" + ServerUrl.accountID, time);
        SubmitUpdateRole (id.ToString (), time.ToString (), to);
	}
    /// <summary>
    /// 更新玩家当前使用的武器
    /// </summary>
    public void UpdateUseWeapon(string weaponStr)
    {
		// weaponStr is sent unchanged as the account's Weapon field. This path neither saves
		// LastSaveTime nor sends LastSubmitTime, and its success triggers no follow-up.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now) + ServerUrl.delideltaTime;  
		SubmitUpdateUseWeapon (weaponStr, time.ToString());
	}
    /// <summary>
    /// 更新玩家当前使用的角色
    /// </summary>
    public void UpdateUseRole(int id){
		// The role id and the stamp both go into the account row in one request, as Role and
		// LastSubmitTime.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now) + ServerUrl.delideltaTime; 
		PlayerPrefs.SetInt ("LastSaveTime" + ServerUrl.accountID, time);
		SubmitUpdateUseRole (time.ToString (), id);
	}
    /// <summary>
    /// 更新背包道具的记录
    /// </summary>
    public void UpdateGetPutItemIntoBag(bool isInsert, int id, int count)
    {
		// isInsert chooses between adding a new itembag row and rewriting Count on the existing
		// one; SubmitGetPutItemIntoBag shows both request shapes.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now)+ServerUrl.delideltaTime; 
		PlayerPrefs.SetInt ("LastSaveTime" + ServerUrl.accountID, time);
		SubmitGetPutItemIntoBag (isInsert, time.ToString (), id, count);
	}
    /// <summary>
    /// 插入完成成就信息
    /// </summary>
    public void InsertFinishAchieve(int id)
    {
		// Each call inserts one achievebag row, so calling twice with the same id sends two insert
		// requests.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now)+ServerUrl.delideltaTime; 
		PlayerPrefs.SetInt ("LastSaveTime" + ServerUrl.accountID, time);
		SubmitFinishAchieve (time.ToString (), id);
	}
    /// <summary>
    /// 插入完成每日任务信息
    /// </summary>
    public void InsertFinishMission(int id)
    {
		// Each call inserts one dailymissionbag row for mission id, stamped with a local
		// DateTime.Now text as well as the int time.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now)+ServerUrl.delideltaTime; 
		PlayerPrefs.SetInt ("LastSaveTime" + ServerUrl.accountID, time);
		SubmitFinishMission (time.ToString (), id);
	}

	/// <summary>
	/// 下载所有的挑战积分
	/// </summary>
	public void UpdateAllScore(Action<string> action)
	{
		// One stamp is shared by every request in the loop, so all challenge rows are sent with
		// the same time and the same time field in their tokens. An empty challenge list sends
		// nothing and never invokes action.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now) + ServerUrl.delideltaTime; 
		foreach (var item in Global.savedata.challenge) {
            // The loading key for item id 3 is "challenge3". The callback later reports
            // "challenge3,success" or "challenge3,fail", which is the same key plus a comma and
            // the outcome. This method does not remove the key.
            StartMenu.startLoading.Add ("challenge" + item.id);
            // Uses the update form: Where matches AccountID plus GameID = item.id, and Data
            // carries the locally stored item.score.
            SubmitUpdateInfiniteScore(false, time.ToString (), item.id, item.score,action);
		}
	}

    /// <summary>
    /// 更新无限模式得分记录
    /// </summary>
	public void UpdateInfiniteScore(bool isInsert,int floor,int score)
	{
		// Stamps LastSaveTime, then sends floor as the GameID of the challenge row whose Score is
		// set.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now)+ServerUrl.delideltaTime; 
		PlayerPrefs.SetInt ("LastSaveTime" + ServerUrl.accountID, time);
		SubmitUpdateInfiniteScore (isInsert, time.ToString (), floor, score);
	}

    /// <summary>
    /// 更新输入关卡结算得分评星记录
    /// </summary>
    public void UpdateInputScore(bool isInsert, int id, int score,int stars)
    {
		// isInsert chooses between inserting and updating a level row; score and stars are sent as
		// Score and Stars.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now)+ServerUrl.delideltaTime; 
		PlayerPrefs.SetInt ("LastSaveTime" + ServerUrl.accountID, time);
		SubmitUpdateInputScore (isInsert, time.ToString (), id, score, stars);
	}
	/// <summary>
	/// 更新领取每日登录奖励
	/// </summary>
	public void UpdateTakeDailyReward(string takerewardtime)
	{
		// takerewardtime is sent as TakeRewardTime. DailyReward is not a parameter:
		// SubmitUpdateTakeDailyReward reads Global.savedata.account.dailyreward when it runs, so
		// that value must already be updated before this call.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now)+ServerUrl.delideltaTime; 
		PlayerPrefs.SetInt ("LastSaveTime" + ServerUrl.accountID, time);
		SubmitUpdateTakeDailyReward (time.ToString(),takerewardtime);
	}
	/// <summary>
	/// 更新 玩家回复爱心数的记录
	/// </summary>
	public void UpdateRecoverHeart(int hert,string lastheartusetime)
	{
		// hert becomes Heart and lastheartusetime becomes LastHeartUseTime, both overwriting the
		// account row along with LastSubmitTime.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now)+ServerUrl.delideltaTime; 
		PlayerPrefs.SetInt ("LastSaveTime" + ServerUrl.accountID, time);
		SubmitUpdateRecoverHeart (time.ToString(),hert,lastheartusetime);
	}
	/// <summary>
	/// 玩家 使用爱心数的记录
	/// </summary>
	public void UpdateUseHeart(int heart,string lastheartusetime)
	{
		// Sends the same three account fields as UpdateRecoverHeart; the two paths differ only in
		// their log text.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now)+ServerUrl.delideltaTime; 
		PlayerPrefs.SetInt ("LastSaveTime" + ServerUrl.accountID, time);
		SubmiUpdateUseHeart (time.ToString(),heart,lastheartusetime);
	}
	/// <summary>
	/// 输入成就的记录
	/// </summary>
	public void UpdateInputAchieveInfo(bool isInsert,string n,string targetID,int Count)
	{
		// n and targetID, together with the account, identify the achieveprogress row, and Count
		// overwrites its progress value.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now)+ServerUrl.delideltaTime; 
		PlayerPrefs.SetInt ("LastSaveTime" + ServerUrl.accountID, time);
		SubmitInputAchieveInfo (isInsert, time.ToString (), n, targetID, Count);
	}
	/// <summary>
	/// 输入每日任务的记录
	/// </summary>
	public void UpdateInputMissionInf(bool isInsert,string n,string targetID,int Count)
	{
		// Same shape as UpdateInputAchieveInfo, but against the dailymissionprogress table.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now)+ServerUrl.delideltaTime; 
		PlayerPrefs.SetInt ("LastSaveTime" + ServerUrl.accountID, time);
		SubmitInputMissionInfo (isInsert, time.ToString (), n, targetID, Count);
	}
    /// <summary>
    /// 更新减掉道具记录
    /// </summary>
    public void UpdateRemoveItemInBag(int id, int count)
    {
		// count is written as the row's Count as given; nothing here subtracts from the stored
		// amount.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now)+ServerUrl.delideltaTime; 
		PlayerPrefs.SetInt ("LastSaveTime" + ServerUrl.accountID, time);
        SubmitRemoveItemInBag(time.ToString(), id, count);
	}
    /// <summary>
    /// 每次登录的时间
    /// </summary>
    public void LoginInfo(string loginTime)
    {
		// loginTime is the caller's text, sent as LoginTime; time is the separate int stamp used
		// for the time field and the token.
		int time = ServerUrl.ConvertDateTimeInt (DateTime.Now)+ServerUrl.delideltaTime; 
		PlayerPrefs.SetInt ("LastSaveTime" + ServerUrl.accountID, time);
		SubmitLoginInfo (time.ToString (),loginTime);
	}
	//提交金币和钻石
	public void SubmitMoney(string time,int c,int r)
	{
		// Where {"AccountID": id} selects the account row. Data sets Coin, Rmb and LastSubmitTime
		// in this one request, so the stamp reaches the row directly and no LastSubmitDataTime
		// follow-up is sent.
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		//作为搜索的条件
		dic1["AccountID"] = ServerUrl.accountID;
		// ToJson returns JSON text, which is wrapped in JsonData; ToString on that wrapper gives
		// the same text back for both the URL and the token, for example {"AccountID":"42"}.
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
		dic2["Coin"] = c.ToString();
		dic2["Rmb"] = r.ToString();
		//提交数据记录的时间
		dic2["LastSubmitTime"] = time;
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	 
		// The token input is the table name, Where JSON, Data JSON, time and ServerUrl.key, joined
		// with no separators and in that order. For example: "account" + {"AccountID":"42"} +
		// {"Coin":...} + "995" + key. Any change to a sent field, or to this order, must be made
		// in both this string and the URL.
		string _token = "account"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		// The JSON text goes into the query string as is, with no URL encoding. ServerUrl.key
		// never appears as a field; it only enters through the hash.
		string url = ServerUrl.base_url + ServerUrl.set_save_date
			+ "TableName=account"
			+ "&Where=" + json_1.ToString()
			+ "&Data=" + json_2.ToString()
			+ "&time=" + time
			+ "&token=" + token;
		Debug.Log ("提交金钱" + url);
		// The lambda runs when testHttp hands back the response body. It expects a JSON object
		// with an integer status: 1 is success, and any other value only logs the reply. There is
		// no try/catch, so a body that is not JSON, or lacks status, throws inside the callback.
		testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("提交金钱--提交成功---SubmitMoney");
			}else{
				Debug.Log ("提交金钱--提交失败---SubmitMoney");
				Debug.Log (jd.ToJson ());
			}
		});
	}
    //提交挑战次数
    void SubmitChallengeCount(string time, int p1, int p2, int pvpnet)
    {
        Dictionary<string, string> dic1 = new Dictionary<string, string>();
        //作为搜索的条件
        dic1["AccountID"] = ServerUrl.accountID;
        JsonData json_1 = (JsonData)JsonMapper.ToJson(dic1);
        Dictionary<string, string> dic2 = new Dictionary<string, string>();
        // p1, p2 and pvpnet map to InfiniteCount, InfiniteCount2p and VIP; as in SubmitMoney,
        // LastSubmitTime rides in Data, so no follow-up is sent.
        dic2["InfiniteCount"] = p1.ToString();
        dic2["InfiniteCount2p"] = p2.ToString();
        dic2["VIP"] = pvpnet.ToString();
        //提交数据记录的时间
        dic2["LastSubmitTime"] = time;
        JsonData json_2 = (JsonData)JsonMapper.ToJson(dic2);
        string _token = "account" + json_1.ToString() + json_2.ToString() + time + ServerUrl.key;
        string token = ServerUrl.GetMD5Hash(_token);
        string url = ServerUrl.base_url + ServerUrl.set_save_date
            + "TableName=account"
            + "&Where=" + json_1.ToString()
            + "&Data=" + json_2.ToString()
            + "&time=" + time
            + "&token=" + token;
        Debug.Log("提交帐号剩余挑战次数" + url);
        testHttp.GetInstance().Get(url, (string doc) =>
        {
            JsonData jd = LitJson.JsonMapper.ToObject(doc);
            int state = (int)jd["status"];
            if (state == 1)
            {
                Debug.Log("提交帐号剩余挑战次数--提交成功--SubmitChallengeCount");
            }
            else
            {
                Debug.Log("提交帐号剩余挑战次数--提交失败--SubmitChallengeCount");
                Debug.Log(jd.ToJson());
          }
        });
    }

  //提交购买武器的记录
    void SubmitBuyWeapon(string time,int id,int bulletcount)
	{
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		//作为搜索的条件
		dic1["ID"] = "0";
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
        dic2["AccountID"] = ServerUrl.accountID;
        dic2["GameID"] = id.ToString ();
		// A bought weapon starts at Level 1 with the BulletNumber given by the caller.
		dic2["Level"] = "1";
		dic2["BulletNumber"] = bulletcount.ToString();
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	 
		string _token = "weaponbag"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=weaponbag"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
		// Success sends no LastSubmitDataTime follow-up, and the request carries no
		// LastSubmitTime, so a weapon purchase leaves the account's stamp unchanged. Failure logs
		// only the fixed message, not the reply.
		testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("提交购买武器--提交成功--SubmitBuyWeapon");
			}else{
				Debug.Log ("提交购买武器--提交失败--SubmitBuyWeapon");
			}
		});
	}
	 //提交购买子弹时间的记录
    void SubmitBuyBullet(string time,int id,int num)
	{
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		//作为搜索的条件
        dic1["AccountID"] = ServerUrl.accountID;
        // Where matches this account's row for the weapon; Data repeats GameID and overwrites
        // BulletNumber.
        dic1["GameID"] = id.ToString();
        JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);		 
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
        dic2["GameID"] = id.ToString ();
		dic2["BulletNumber"] = num.ToString ();
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	 //数据
		string _token = "weaponbag"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;//加密成token的原始 数据
		string token = ServerUrl.GetMD5Hash (_token);//生成的token
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=weaponbag"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
        Debug.Log("提交更新购买子弹--" + url);
        testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("提交更新购买子弹--提交成功--SubmitBuyBullet");
                // Only after the server reports status 1 does a second request store this same
                // time as the account's LastSubmitTime. On failure the account stamp stays as it
                // was.
                LastSubmitDataTime(time);
			}else{
				Debug.Log ("提交更新购买子弹--提交失败--SubmitBuyBullet");
				Debug.Log (jd.ToJson ());
			}
		});
	}
	//提交玩家购买角色的记录
    void SubmitBuyRole(string time,int id)
	{
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		//作为搜索的条件
		dic1["ID"] = "0";
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
        dic2["AccountID"] = ServerUrl.accountID;
        dic2["GameID"] = id.ToString();
        dic2["Level"] = "1";
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);				
		string _token = "rolebag"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=rolebag"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
        Debug.Log("提交购买角色记录" + url);
        testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("提交购买角色记录--提交成功--SubmitBuyRole");
                // The account stamp moves only after the role insert is confirmed.
                LastSubmitDataTime(time);
            }else{
				Debug.Log ("提交购买角色记录--提交失败--SubmitBuyRole");
				Debug.Log (jd.ToJson ());
			}
		});
	}
	//提交更新升级武器的记录
    void SubmitUpdateWeapon(string ID,string time,int bulletcontt,int to)
	{
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		//作为搜索的条件
        dic1["AccountID"] = ServerUrl.accountID;
        // Update form: the account and weapon id together pick the weaponbag row.
        dic1["GameID"] = ID;
        JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
        dic2["GameID"] = ID; 
        // to is the target level; upgrading to 3 sends Level "3". The level is sent as given, not
        // added to the stored level.
        dic2["Level"] = (to).ToString ();
		dic2["BulletNumber"] = bulletcontt.ToString();
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	 
		string _token = "weaponbag"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=weaponbag"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
        Debug.Log("提交更新武器升级--" + url);
        testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("提交更新武器升级--提交成功--SubmitUpdateWeapon");
                LastSubmitDataTime(time);
            }else{
				Debug.Log ("提交更新武器升级--提交失败--SubmitUpdateWeapon");
				Debug.Log (jd.ToJson ());
			}
		});
			
	}
	//提交更新购买角色的记录
    void SubmitUpdateRole(string ID,string time,int to)
	{
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		//作为搜索的条件
		dic1["AccountID"] = ServerUrl.accountID;
		dic1["GameID"] =ID;
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
		// Data repeats GameID and sets the new Level; unlike the weapon update, no BulletNumber is
		// sent.
		dic2["GameID"] = ID; 
		dic2["Level"] = (to).ToString ();
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	 
		string _token = "rolebag"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=rolebag"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
        Debug.Log("提交更新购买角色--" + url);
        testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("提交更新购买角色--提交成功--SubmitUpdateRole");
                LastSubmitDataTime(time);
            }else{
				Debug.Log ("提交更新购买角色--提交失败--SubmitUpdateRole");
				Debug.Log (jd.ToJson ());
			}
		});
	}
    //(测试函数 正常不用)
    void SubmitUpdateWeaponTest(string weaponID,string time,int toLevel)
    {
        // Builds the same weaponbag update as SubmitUpdateWeapon but without BulletNumber, so only
        // Level is set.
        Dictionary<string, string> dic1 = new Dictionary<string, string>();
        //作为搜索的条件
        dic1["AccountID"] = ServerUrl.accountID;
        dic1["GameID"] = weaponID;
        JsonData json_1 = (JsonData)JsonMapper.ToJson(dic1);
        Dictionary<string, string> dic2 = new Dictionary<string, string>();
        dic2["GameID"] = weaponID;
        dic2["Level"] = (toLevel).ToString();
        JsonData json_2 = (JsonData)JsonMapper.ToJson(dic2);
        string _token = "weaponbag" + json_1.ToString() + json_2.ToString() + time + ServerUrl.key;
        string token = ServerUrl.GetMD5Hash(_token);
        string url = ServerUrl.base_url + ServerUrl.set_save_date
                + "TableName=weaponbag"
                + "&Where=" + json_1.ToString()
                + "&Data=" + json_2.ToString()
                + "&time=" + time
                + "&token=" + token;
        Debug.Log("提交更新升级武器--" + url);
        testHttp.GetInstance().Get(url, (string doc) => {
            JsonData jd = LitJson.JsonMapper.ToObject(doc);
            int state = (int)jd["status"];
            if (state == 1)
            {
                Debug.Log("提交更新升级武器--提交成功--SubmitUpdateWeaponTest");
                LastSubmitDataTime(time);
            }
            else
            {
                Debug.Log("提交更新升级武器--提交失败--SubmitUpdateWeaponTest");
                Debug.Log(jd.ToJson());
            }
        });
    }
	//提交更新最后使用的武器是哪个的记录
    void SubmitUpdateUseWeapon(string ID,string time)
	{
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		//作为搜索的条件
		dic1["AccountID"] = ServerUrl.accountID;
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
		// ID is the weapon string from UpdateUseWeapon. Only Weapon is set: no LastSubmitTime is
		// sent, and success triggers no follow-up.
		dic2["Weapon"] = ID; 
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	 
		string _token = "account"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=account"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
        Debug.Log("提交更新使用武器" + url);
        testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("提交更新使用武器--提交成功--SubmitUpdateUseWeapon");
			}else{
				Debug.Log ("提交更新使用武器--提交失败--SubmitUpdateUseWeapon");
			}
		});
	}
    //提交更新最后使用角色是哪个的记录
    void SubmitUpdateUseRole(string time, int roleID)
    {
        Dictionary<string, string> dic1 = new Dictionary<string, string>();
        //作为搜索的条件
        dic1["AccountID"] = ServerUrl.accountID;
        JsonData json_1 = (JsonData)JsonMapper.ToJson(dic1);
        Dictionary<string, string> dic2 = new Dictionary<string, string>();
        // Role and LastSubmitTime are set together, so success needs no LastSubmitDataTime
        // follow-up.
        dic2["Role"] = roleID.ToString();
        dic2["LastSubmitTime"] = time;
        JsonData json_2 = (JsonData)JsonMapper.ToJson(dic2);
        string _token = "account" + json_1.ToString() + json_2.ToString() + time + ServerUrl.key;
        string token = ServerUrl.GetMD5Hash(_token);
        string url = ServerUrl.base_url + ServerUrl.set_save_date
                + "&TableName=account"
                + "&Where=" + json_1.ToString()
                + "&Data=" + json_2.ToString()
                + "&time=" + time
                + "&token=" + token;
        Debug.Log("提交更新使用角色" + url);
        testHttp.GetInstance().Get(url, (string doc) => {
            JsonData jd = LitJson.JsonMapper.ToObject(doc);
            int state = (int)jd["status"];
            if (state == 1)
            {
                Debug.Log("提交更新使用角色--提交成功--SubmitUpdateUseRole");
            }
            else
            {
                Debug.Log("提交更新使用角色--提交失败--SubmitUpdateUseRole");
                Debug.Log(jd.ToJson());
            }
        });
    }
    //提交获得道具的记录
	void SubmitGetPutItemIntoBag(bool isInsert,string time,int id,int count)
	{
		
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
		//作为搜索的条件
		if (isInsert) {
			dic1 ["ID"] = "0";
			dic2 ["AccountID"] = ServerUrl.accountID;
		} 
		else {
			dic1["AccountID"] = ServerUrl.accountID;
			dic1["GameID"] = id.ToString();
		}
		// Set after the branch, so both forms carry GameID and Count in Data.
		dic2["GameID"] = id.ToString();
		dic2["Count"] = count.ToString();

		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	 
		string _token = "itembag"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=itembag"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
		testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("获得道具--提交成功--SubmitGetPutItemIntoBag");
                LastSubmitDataTime (time);
            }else{
				Debug.Log ("获得道具--提交失败--SubmitGetPutItemIntoBag");
				Debug.Log (jd.ToJson ());
			}
		});
	}
	//提交完成成就信息
	void SubmitFinishAchieve(string time,int achieveBagID)
	{
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		//作为搜索的条件
		dic1["ID"] = "0";
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
		dic2["AccountID"] = ServerUrl.accountID;
		dic2["GameID"] = achieveBagID.ToString();
		// Time is the local DateTime.Now text with every space replaced by '=', so "a b" becomes
		// "a=b". It is separate from the int time that is sent and signed.
		dic2["Time"] = System.DateTime.Now.ToString().Replace(' ','=');
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	 
		string _token = "achievebag"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=achievebag"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
		testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			var state=(int)jd["status"];
			if(state==1){
				Debug.Log ("提交完成成就信息--提交成功--SubmitFinishAchieve");
				LastSubmitDataTime(time);
			}else{
				Debug.Log ("提交完成成就信息--提交失败--SubmitFinishAchieve");
				Debug.Log (jd.ToJson ());
			}
		});	
	}
	 //提交完成每日任务的记录
    void SubmitFinishMission(string time,int missionID)
	{
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		//作为搜索的条件
		dic1["ID"] = "0";
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
		dic2["AccountID"] = ServerUrl.accountID;
		dic2["GameID"] = missionID.ToString();
		// Here the DateTime.Now text keeps its spaces, unlike the achievebag Time field, so those
		// spaces go into the URL as is.
		dic2["Time"] = System.DateTime.Now.ToString();
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	 
		string _token = "dailymissionbag"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=dailymissionbag"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
		testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("提交完成每日任务--提交成功--SubmitFinishMission");
                LastSubmitDataTime(time);
            }else{
				Debug.Log ("提交完成每日任务--提交失败--SubmitFinishMission");
				Debug.Log (jd.ToJson ());
			}
		});
	}
    //提交更新无限模式记录
    void SubmitUpdateInfiniteScore(bool isInsert, string time, int floor, int score)
    {
        Dictionary<string, string> dic1 = new Dictionary<string, string>();
        //作为搜索的条件
        Dictionary<string, string> dic2 = new Dictionary<string, string>();
        // Where and Data both carry AccountID and GameID (floor), and Data adds Score.
        dic2["AccountID"] = ServerUrl.accountID;
        dic1["AccountID"] = ServerUrl.accountID;
        dic1["GameID"] = floor.ToString();
        dic2["GameID"] = floor.ToString();
        dic2["Score"] = score.ToString();
        JsonData json_1 = (JsonData)JsonMapper.ToJson(dic1);
        JsonData json_2 = (JsonData)JsonMapper.ToJson(dic2);
        string _token = "challenge" + json_1.ToString() + json_2.ToString() + time + ServerUrl.key;
        string token = ServerUrl.GetMD5Hash(_token);
        string url = ServerUrl.base_url + ServerUrl.set_save_date
                + "TableName=challenge"
                + "&Where=" + json_1.ToString()
                + "&Data=" + json_2.ToString()
                + "&time=" + time
                + "&token=" + token;
        testHttp.GetInstance().Get(url, (string doc) => {
            JsonData jd = LitJson.JsonMapper.ToObject(doc);
            int state = (int)jd["status"];
            if (state == 1)
            {
                Debug.Log("提交更新无限模式记录--提交成功--SubmitUpdateInfiniteScore");
                LastSubmitDataTime(time);
            }
            else
            {
                Debug.Log("提交更新无限模式记录--提交失败--SubmitUpdateInfiniteScore");
                Debug.Log(jd.ToJson());
            }
        });
    }

	/// <summary>
	/// Builds the same challenge request as the overload above and adds a report to action after
	/// the reply. Floor 7 yields "challenge7,success" or "challenge7,fail". action is invoked
	/// without a null check, so a null action throws inside the callback.
	/// </summary>
	void SubmitUpdateInfiniteScore(bool isInsert, string time, int floor, int score,Action<string> action)
	{
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		//作为搜索的条件
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
		dic2["AccountID"] = ServerUrl.accountID;
		dic1["AccountID"] = ServerUrl.accountID;
		dic1["GameID"] = floor.ToString ();
		dic2["GameID"] = floor.ToString ();
		dic2["Score"] = score.ToString();
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	 
		string _token = "challenge"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=challenge"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
		testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("提交更新无限模式记录--提交成功--SubmitUpdateInfiniteScore");
				// The LastSubmitDataTime request is sent before action runs, but action does not
				// wait for that request's reply.
				LastSubmitDataTime(time);
				action ("challenge" + floor + ",success");
			}else{
				Debug.Log ("提交更新无限模式记录--提交失败--SubmitUpdateInfiniteScore");
				Debug.Log (jd.ToJson ());
				action ("challenge" + floor + ",fail");
				}
		});
	}

    //提交更新输入关卡结算的分数记录
    void SubmitUpdateInputScore(bool isInsert, string time, int levelID, int score,int stars)
    {
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
		// Insert puts AccountID in Data under Where {"ID":"0"}; update keys Where on AccountID and
		// GameID = levelID. Both forms then add GameID, Score and Stars to Data.
		if(isInsert){
		dic1["ID"] = "0";
		dic2["AccountID"] = ServerUrl.accountID;
		}
		else{
		dic1["AccountID"] = ServerUrl.accountID;
		dic1["GameID"] = levelID.ToString();
			Debug.LogError (levelID.ToString ());
        }
        dic2["GameID"] = levelID.ToString ();
		dic2["Score"] = score.ToString();
		dic2["Stars"] = stars.ToString();
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	 //数据
		string _token = "level"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;//加密成token的原始 数据
		string token = ServerUrl.GetMD5Hash (_token);//生成的token
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=level"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
        Debug.Log("提交更新获得评星===:" + url);
        testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("提交更新获得评星--提交成功--SubmitUpdateInputScore");
                LastSubmitDataTime(time);
            }else{
				Debug.Log ("提交更新获得评星--提交失败--SubmitUpdateInputScore");
			}
		});	
	}
	//提交领取每日登录奖励
    void SubmitUpdateTakeDailyReward(string time, string takerewardtime)
	{
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		//作为搜索的条件
		dic1["AccountID"] = ServerUrl.accountID;
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
		// DailyReward is read from the global save data at send time, not passed in.
		dic2["DailyReward"] = Global.savedata.account.dailyreward.ToString();
		// Every space in takerewardtime becomes '=' before sending; LastSubmitTime rides in Data,
		// so no follow-up is sent.
		dic2["TakeRewardTime"] = takerewardtime.Replace(' ','=');
        //提交数据记录的时间
		dic2["LastSubmitTime"] = time;
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	
		string _token = "account"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=account"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
		Debug.Log ("提交更新推进每日登录" + url);
		testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("提交更新推进每日登录--提交成功--SubmitUpdateTakeDailyReward");
			}else{
				Debug.Log ("提交更新推进每日登录--提交失败--SubmitUpdateTakeDailyReward");
				Debug.Log (jd.ToJson ());
			}
		});
	}
	//提交更新回复爱心的记录
    void SubmitUpdateRecoverHeart(string time, int heart, string lastheartusetime)
	{
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		//作为搜索的条件
		dic1["AccountID"] = ServerUrl.accountID;
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
		dic2["Heart"] = heart.ToString();
		// lastheartusetime is sent unchanged, spaces included; Heart and LastSubmitTime overwrite
		// the account row in the same request.
		dic2["LastHeartUseTime"] = lastheartusetime;
		dic2["LastSubmitTime"] = time;
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	
		string _token = "account"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=account"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
        Debug.Log("提交更新回复爱心" + url);
        testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("提交更新回复爱心-提交成功->SubmitUpdateRecoverHeart");
			}else{
				Debug.Log ("提交更新回复爱心-提交失败->SubmitUpdateRecoverHeart");
			}
		});
	}
	//提交更新使用爱心的记录
    void SubmiUpdateUseHeart(string time, int heart, string lastheartusetime)
	{
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		//作为搜索的条件
		dic1["AccountID"] = ServerUrl.accountID;
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
		dic2["Heart"] = heart.ToString();
		// Same fields as SubmitUpdateRecoverHeart; only the log text differs.
		dic2["LastHeartUseTime"] = lastheartusetime;
		dic2["LastSubmitTime"] = time;
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	
		string _token = "account"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=account"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
		Debug.Log ("time:"+time);
        Debug.Log("提交更新使用一个爱心" + url);
        testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("提交更新使用一个爱心-提交成功->SubmiUpdateUseHeart");
			}else{
				Debug.Log ("提交更新使用一个爱心-提交失败-SubmiUpdateUseHeart");
				Debug.Log (jd.ToJson ());
			}
		});
	}
	//输入成就的记录
    void SubmitInputAchieveInfo(bool isInsert, string time, string name, string targetID, int Count)
    {
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
		// Insert puts AccountID, Name and TargetID in Data under Where {"ID":"0"}. Update moves
		// those same three into Where to find the existing progress row, and Data keeps only
		// Count.
		if (isInsert) {
			dic1 ["ID"] = "0";
			dic2 ["AccountID"] = ServerUrl.accountID ;
			dic2 ["Name"] = name;
			dic2 ["TargetID"] = targetID;
		} else {
			dic1 ["AccountID"] = ServerUrl.accountID;
			dic1 ["Name"] = name;
			dic1 ["TargetID"] = targetID;
		}
		dic2["Count"] =Count.ToString();
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	 
		string _token = "achieveprogress"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=achieveprogress"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
		// Success only triggers the LastSubmitDataTime follow-up, and the failure branch does
		// nothing, so a rejected progress write leaves no trace in the log.
		testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				LastSubmitDataTime(time);
			}else{
			}
		});	
	}
	//输入每日任务的记录
    void SubmitInputMissionInfo(bool isInsert, string time, string name, string targetID, int Count)
    {
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
		// Same insert/update split as SubmitInputAchieveInfo, against dailymissionprogress; here
		// both outcomes are logged.
		if (isInsert) {
			dic1 ["ID"] = "0";
			dic2 ["AccountID"] = ServerUrl.accountID;
			dic2 ["Name"] = name;
			dic2 ["TargetID"] = targetID;
		} else {
			dic1 ["AccountID"] = ServerUrl.accountID;
			dic1 ["Name"] = name;
			dic1 ["TargetID"] = targetID;
		}
		dic2["Count"] =Count.ToString();
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	 
		string _token = "dailymissionprogress"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=dailymissionprogress"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
		testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
                Debug.Log("提交要记录的每日任务提交成功->SubmitInputMissionInfo");
				LastSubmitDataTime(time);
			}else{
                Debug.Log("提交要记录的每日任务提交失败-SubmitInputMissionInfo");
				Debug.Log (jd.ToJson ());
			}
		});	
	}
	//提交登录信息
	void SubmitLoginInfo(string time,string loginTime){
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		//作为搜索的条件
		dic1["AccountID"] = ServerUrl.accountID;
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
		// Only LoginTime is in Data; the account's LastSubmitTime follows through
		// LastSubmitDataTime on success.
		dic2["LoginTime"] = loginTime;
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	 
		string _token = "account"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=account"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
		Debug.Log ("提交登录信息：：" + url);
		testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("提交登录信息提交成功->SubmitLoginInfo");
				LastSubmitDataTime(time);
			}else{
				Debug.Log ("提交登录信息提交失败->SubmitLoginInfo");
				Debug.Log (jd.ToJson ());
			}
		});	
}
    /// <summary>
    /// 提交昵称信息 给服务器
    /// </summary>
    public void SubmitRandomName(string time, string _name) {
        // time comes from the caller rather than being computed here, and it is both sent and
        // hashed. This overload touches no loading key and writes no LastSaveTime.
        Dictionary<string, string> dic1 = new Dictionary<string, string>();
        //作为搜索的条件
        dic1["AccountID"] = ServerUrl.accountID;
        JsonData json_1 = (JsonData)JsonMapper.ToJson(dic1);
        Dictionary<string, string> dic2 = new Dictionary<string, string>();
        dic2["NickName"] = _name;
        JsonData json_2 = (JsonData)JsonMapper.ToJson(dic2);
        string _token = "account" + json_1.ToString() + json_2.ToString() + time + ServerUrl.key;
        string token = ServerUrl.GetMD5Hash(_token);
        string url = ServerUrl.base_url + ServerUrl.set_save_date
                + "TableName=account"
                + "&Where=" + json_1.ToString()
                + "&Data=" + json_2.ToString()
                + "&time=" + time
                + "&token=" + token;
        Debug.Log("提交昵称信息：：" + url);
        testHttp.GetInstance().Get(url, (string doc) => {
            JsonData jd = LitJson.JsonMapper.ToObject(doc);
            int state = (int)jd["status"];
            if (state == 1)
            {
                Debug.Log("提交昵称信息提交成功->SubmitLoginInfo");
                LastSubmitDataTime(time);
            }
            else
            {
                Debug.Log("提交昵称信息提交失败->SubmitLoginInfo");
                Debug.Log(jd.ToJson());
            }
        });
    }

    public void SubmitRandomName(string time, string _name,Action<string> action)
    {
        // "nickname" is added to StartMenu.startLoading before sending. The reply is reported as
        // "nickname,success" or "nickname,fail" through action, and this method never removes the
        // key.
        StartMenu.startLoading.Add("nickname");
            Dictionary<string, string> dic1 = new Dictionary<string, string>();
        //作为搜索的条件
        dic1["AccountID"] = ServerUrl.accountID;
        JsonData json_1 = (JsonData)JsonMapper.ToJson(dic1);
        Dictionary<string, string> dic2 = new Dictionary<string, string>();
        dic2["NickName"] = _name;
        JsonData json_2 = (JsonData)JsonMapper.ToJson(dic2);
        string _token = "account" + json_1.ToString() + json_2.ToString() + time + ServerUrl.key;
        string token = ServerUrl.GetMD5Hash(_token);
        string url = ServerUrl.base_url + ServerUrl.set_save_date
                + "TableName=account"
                + "&Where=" + json_1.ToString()
                + "&Data=" + json_2.ToString()
                + "&time=" + time
                + "&token=" + token;
        Debug.Log("提交昵称信息：：" + url);
        testHttp.GetInstance().Get(url, (string doc) => {
            JsonData jd = LitJson.JsonMapper.ToObject(doc);
            int state = (int)jd["status"];
            if (state == 1)
            {
			    Debug.Log("提交昵称信息提交成功->SubmitLoginInfo");
                LastSubmitDataTime(time);
                // On success, the LastSubmitDataTime request is sent before action runs; action
                // does not wait for its reply.
                action("nickname,success");
            }
            else
            {
                Debug.Log("提交昵称信息提交失败->SubmitLoginInfo");
                Debug.Log(jd.ToJson());
                action("nickname,fail");
            }
        });
    }
    //提交减掉道具的记录
    void SubmitRemoveItemInBag(string time, int id, int count)
    {
		// The same update form as SubmitGetPutItemIntoBag with isInsert false: Where on AccountID
		// and GameID, and Data with GameID and the new Count.
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		//作为搜索的条件
		dic1["AccountID"] = ServerUrl.accountID;
		dic1["GameID"] = id.ToString();
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
		dic2["GameID"] = id.ToString();
		dic2["Count"] = count.ToString();
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	 
		string _token = "itembag"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=itembag"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
        Debug.Log("提交更新道具--:" + url);
        testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("提交道具-提交成功->SubmitRemoveItemInBag");
				LastSubmitDataTime(time);
			}else{
				Debug.Log ("提交更新道具-提交失败->SubmitRemoveItemInBag");
				Debug.Log (jd.ToJson ());
			}
		});
	}
	/// <summary>
	/// Writes time into the account row's LastSubmitTime as its own signed request. Callers pass
	/// the stamp of a change that has just returned status 1, so this runs only after a confirmed
	/// write. Its own failure is only logged, and the earlier change stays on the server.
	/// </summary>
	void LastSubmitDataTime(string time){
		Dictionary<string, string> dic1 = new Dictionary<string, string> ();
		//作为搜索的条件
		dic1["AccountID"] = ServerUrl.accountID;
		JsonData json_1 = (JsonData)JsonMapper.ToJson (dic1);
		Dictionary<string, string> dic2 = new Dictionary<string, string> ();
		dic2["LastSubmitTime"] =time;
		JsonData json_2 = (JsonData)JsonMapper.ToJson (dic2);	 
		string _token = "account"+json_1.ToString()+json_2.ToString()+time+ServerUrl.key;
		string token = ServerUrl.GetMD5Hash (_token);
		string url = ServerUrl.base_url + ServerUrl.set_save_date
				+ "TableName=account"
				+ "&Where=" + json_1.ToString()
				+ "&Data=" + json_2.ToString()
				+ "&time=" + time
				+ "&token=" + token;
		Debug.Log ("最后提交时间" + url);
		testHttp.GetInstance ().Get (url, (string doc) => {
			JsonData jd = LitJson.JsonMapper.ToObject (doc);
			int state=(int)jd["status"];
			if(state==1){
				Debug.Log ("最后提交时间--提交成功--LastSubmitDataTime");
			}else{
				Debug.Log ("最后提交时间--提交失败--LastSubmitDataTime");
				Debug.Log (jd.ToJson ());
			}
		});
	}

    /// <summary>
    /// 提交默认角色ID
    /// </summary>
    public void SubmitDefaultRoleID() {
		// The loading key is added first and removed in the callback on both success and failure,
		// so it is present only while the reply is pending. If no reply arrives, or parsing throws
		// before the Remove, the key stays.
		StartMenu.startLoading.Add("SubmitDefaultRoleID");
        // This method computes its own stamp and writes no LastSaveTime.
        int time = ServerUrl.ConvertDateTimeInt(DateTime.Now) + ServerUrl.delideltaTime;
        Dictionary<string, string> dic1 = new Dictionary<string, string>();
        //作为搜索的条件
        dic1["ID"] = "0";
        JsonData json_1 = (JsonData)JsonMapper.ToJson(dic1);
        Dictionary<string, string> dic2 = new Dictionary<string, string>();
        dic2["AccountID"] = ServerUrl.accountID;
        // The default role is GameID "1" at Level "1", inserted through the {"ID":"0"} form.
        dic2["GameID"] = "1";
        dic2["Level"] = "1";
        JsonData json_2 = (JsonData)JsonMapper.ToJson(dic2);
        string _token = "rolebag" + json_1.ToString() + json_2.ToString() + time + ServerUrl.key;
        string token = ServerUrl.GetMD5Hash(_token);
        string url = ServerUrl.base_url + ServerUrl.set_save_date
                + "TableName=rolebag"
                + "&Where=" + json_1.ToString()
                + "&Data=" + json_2.ToString()
                + "&time=" + time
                + "&token=" + token;
        Debug.Log("提交默认角色记录" + url);
        testHttp.GetInstance().Get(url, (string doc) => {
            JsonData jd = LitJson.JsonMapper.ToObject(doc);
            int state = (int)jd["status"];
            if (state == 1)
            {
                Debug.Log("提交默认角色记录--提交成功--SubmitBuyRole");
            }
            else
            {
                Debug.Log("提交默认角色记录--提交失败--SubmitBuyRole");
                Debug.Log(jd.ToJson());
            }
            StartMenu.startLoading.Remove("SubmitDefaultRoleID");
        });
    }

    /// <summary>
    /// 提交默认武器
    /// </summary>
    public void SubmitDefaultWeapon() {
		// Same add-then-remove loading key pattern as SubmitDefaultRoleID, using the key
		// "SubmitDefaultWeapon".
		StartMenu.startLoading.Add("SubmitDefaultWeapon");
        int time = ServerUrl.ConvertDateTimeInt(DateTime.Now) + ServerUrl.delideltaTime;
        Dictionary<string, string> dic1 = new Dictionary<string, string>();
        //作为搜索的条件
        dic1["ID"] = "0";
        JsonData json_1 = (JsonData)JsonMapper.ToJson(dic1);
        Dictionary<string, string> dic2 = new Dictionary<string, string>();
        dic2["AccountID"] = ServerUrl.accountID;
        dic2["GameID"] = "1";
        dic2["Level"] = "1";
        // BulletNumber is the fixed text written here, sent as is; Level and GameID match the
        // default role's "1".
        dic2["BulletNumber"] = "1111111";
        JsonData json_2 = (JsonData)JsonMapper.ToJson(dic2);
        string _token = "weaponbag" + json_1.ToString() + json_2.ToString() + time + ServerUrl.key;
        string token = ServerUrl.GetMD5Hash(_token);
        string url = ServerUrl.base_url + ServerUrl.set_save_date
                + "TableName=weaponbag"
                + "&Where=" + json_1.ToString()
                + "&Data=" + json_2.ToString()
                + "&time=" + time
                + "&token=" + token;
        Debug.Log("提交默认武器记录" + url);
        testHttp.GetInstance().Get(url, (string doc) => {
            JsonData jd = LitJson.JsonMapper.ToObject(doc);
            int state = (int)jd["status"];
            if (state == 1)
            {
                Debug.Log("提交默认武器记录--提交成功--SubmitDefaultWeapon");
            }
            else
            {
                Debug.Log("提交默认武器记录--提交失败--SubmitDefaultWeapon");
                Debug.Log(jd.ToJson());
            }
            StartMenu.startLoading.Remove("SubmitDefaultWeapon");
        });
    }
}
