/*
 * Sends every local save table to the server as new rows, one signed HTTP request per row, and
 * then calls Global.savedata.uploadGameData. ReadAndUploadDate reads the Account row and nine
 * tables from Global.db and gives each row's JSON to UploadTableData. Unlike the table rows in the
 * sync pass, each of these rows uses one shared where object, {"ID":"0"}, and carries AccountID in
 * its data. checkUploadNum counts requests sent but not yet answered.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using LitJson;

public class UploadLocalDataToServer
{
    /// <summary>
    /// Raised per request in UploadTableData and lowered at the end of its reply callback, so zero
    /// means every reply has been handled.
    /// </summary>
    public int checkUploadNum;
    public UploadLocalDataToServer()
    {
    }
    public void ReadAndUploadDate()
    {
        string str = ServerUrl.accountID;
        // One timestamp for the whole pass, shared by every token and URL.
        int time = ServerUrl.ConvertDateTimeInt(DateTime.Now) + ServerUrl.delideltaTime;
        string key = ServerUrl.key;
        Dictionary<string, string> jsonmap = new Dictionary<string, string>();
        jsonmap["AccountID"] = str;
        JsonData jsondata = (JsonData)JsonMapper.ToJson(jsonmap);

        // Global.db is opened once for all ten queries and closed before uploadGameData is called.
        Global.db.Open(Global.saveData);
        SQLiteQuery q = new SQLiteQuery(Global.db, "SELECT * FROM Account");
        q.Step();
        Dictionary<string, string> jsonmap_where = new Dictionary<string, string>();
        // Here the account data includes AccountID, and Weapon is read as a string rather than an
        // integer.
        jsonmap_where["AccountID"] = str;
        jsonmap_where["Coin"] = q.GetInteger("Coin").ToString();
        jsonmap_where["Rmb"] = q.GetInteger("Rmb").ToString();
        jsonmap_where["Weapon"] = q.GetString("Weapon");
        jsonmap_where["Role"] = q.GetInteger("Role").ToString();
        // Spaces in time strings become '=' because the URL is built by concatenation without
        // escaping.
        jsonmap_where["LoginTime"] = q.GetString("LoginTime").ToString().Replace(' ', '=');
        jsonmap_where["DailyMission"] = q.GetString("DailyMission").ToString();
        jsonmap_where["DailyReward"] = q.GetInteger("DailyReward").ToString();
        jsonmap_where["VIP"] = q.GetInteger("VIP").ToString();
        jsonmap_where["TakeRewardTime"] = q.GetString("TakeRewardTime").Replace(' ', '=');
        jsonmap_where["Heart"] = q.GetInteger("Heart").ToString();
        jsonmap_where["LastHeartUseTime"] = q.GetString("LastHeartUseTime").Replace(' ', '=');
        jsonmap_where["InfiniteCount"] = q.GetInteger("InfiniteCount").ToString();
        jsonmap_where["InfiniteCount2p"] = q.GetInteger("InfiniteCount2p").ToString();
        JsonData json_where = (JsonData)JsonMapper.ToJson(jsonmap_where);
        // Account still uses the AccountID-only map as its where object.
        UploadTableData("account", time.ToString(), key, jsondata, json_where);

        q.Release();

        // Shared by every table row below; the match key is fixed, so rows are told apart only by
        // their data.
        Dictionary<string, string> jsonmap_noWhere = new Dictionary<string, string>();
        jsonmap_noWhere["ID"] = "0";
        JsonData jsondata_noWhere = (JsonData)JsonMapper.ToJson(jsonmap_noWhere);

        // Each WeaponBag row sends AccountID, GameID, Level and BulletNumber.
        q = new SQLiteQuery(Global.db, "SELECT * FROM WeaponBag");
        while (q.Step())
        {
            Dictionary<string, string> _jsonmap = new Dictionary<string, string>();
            _jsonmap["AccountID"] = str;
            _jsonmap["GameID"] = q.GetInteger("ID").ToString();
            _jsonmap["Level"] = q.GetInteger("Level").ToString();
            _jsonmap["BulletNumber"] = q.GetInteger("BulletNumber").ToString();
            JsonData _jsondata = (JsonData)JsonMapper.ToJson(_jsonmap);
            UploadTableData("weaponbag", time.ToString(), key, jsondata_noWhere, _jsondata);
        }
        q.Release();

        // Each ItemBag row sends AccountID, GameID and Count.
        q = new SQLiteQuery(Global.db, "SELECT * FROM ItemBag");
        while (q.Step())
        {
            Dictionary<string, string> _jsonmap = new Dictionary<string, string>();
            _jsonmap["AccountID"] = str;
            _jsonmap["GameID"] = q.GetInteger("ID").ToString();
            _jsonmap["Count"] = q.GetInteger("Count").ToString();
            JsonData _jsondata = (JsonData)JsonMapper.ToJson(_jsonmap);
            UploadTableData("itembag", time.ToString(), key, jsondata_noWhere, _jsondata);
        }
        q.Release();


        // Rows go out in ID order, as with Challenge below.
        q = new SQLiteQuery(Global.db, "SELECT * FROM Level Order By ID");
        while (q.Step())
        {
            Dictionary<string, string> _jsonmap = new Dictionary<string, string>();
            _jsonmap["AccountID"] = str;
            _jsonmap["GameID"] = q.GetInteger("ID").ToString();
            _jsonmap["Score"] = q.GetInteger("Score").ToString();
            _jsonmap["Stars"] = q.GetInteger("Stars").ToString();
            JsonData _jsondata = (JsonData)JsonMapper.ToJson(_jsonmap);
            UploadTableData("level", time.ToString(), key, jsondata_noWhere, _jsondata);
        }
        q.Release();

        q = new SQLiteQuery(Global.db, "SELECT * FROM Challenge Order By ID");
        while (q.Step())
        {
            Dictionary<string, string> _jsonmap = new Dictionary<string, string>();
            _jsonmap["AccountID"] = str;
            _jsonmap["GameID"] = q.GetInteger("ID").ToString();
            _jsonmap["Score"] = q.GetInteger("Score").ToString();
            JsonData _jsondata = (JsonData)JsonMapper.ToJson(_jsonmap);
            UploadTableData("challenge", time.ToString(), key, jsondata_noWhere, _jsondata);
        }
        q.Release();

        // RoleBag sends Level per role ID.
        q = new SQLiteQuery(Global.db, "SELECT * FROM RoleBag");
        while (q.Step())
        {
            Dictionary<string, string> _jsonmap = new Dictionary<string, string>();
            _jsonmap["AccountID"] = str;
            _jsonmap["GameID"] = q.GetInteger("ID").ToString();
            _jsonmap["Level"] = q.GetInteger("Level").ToString();
            JsonData _jsondata = (JsonData)JsonMapper.ToJson(_jsonmap);
            UploadTableData("rolebag", time.ToString(), key, jsondata_noWhere, _jsondata);
        }
        q.Release();


        // AchieveProgress rows are identified by their Name and TargetID strings, not a numeric
        // ID.
        q = new SQLiteQuery(Global.db, "SELECT * FROM AchieveProgress");
        while (q.Step())
        {
            Dictionary<string, string> _jsonmap = new Dictionary<string, string>();
            _jsonmap["AccountID"] = str;
            _jsonmap["Name"] = q.GetString("Name");
            _jsonmap["TargetID"] = q.GetString("TargetID");
            _jsonmap["Count"] = q.GetInteger("Count").ToString();
            JsonData _jsondata = (JsonData)JsonMapper.ToJson(_jsonmap);
            UploadTableData("achieveprogress", time.ToString(), key, jsondata_noWhere, _jsondata);
        }
        q.Release();


        // AchieveBag sends the stored Time string per achievement ID.
        q = new SQLiteQuery(Global.db, "SELECT * FROM AchieveBag");
        while (q.Step())
        {
            Dictionary<string, string> _jsonmap = new Dictionary<string, string>();
            _jsonmap["AccountID"] = str;
            _jsonmap["GameID"] = q.GetInteger("ID").ToString();
            _jsonmap["Time"] = q.GetString("Time");
            JsonData _jsondata = (JsonData)JsonMapper.ToJson(_jsonmap);
            UploadTableData("achievebag", time.ToString(), key, jsondata_noWhere, _jsondata);
        }
        q.Release();

        // DailyMissionProgress has the same shape as AchieveProgress.
        q = new SQLiteQuery(Global.db, "SELECT * FROM DailyMissionProgress");
        while (q.Step())
        {
            Dictionary<string, string> _jsonmap = new Dictionary<string, string>();
            _jsonmap["AccountID"] = str;
            _jsonmap["Name"] = q.GetString("Name");
            _jsonmap["TargetID"] = q.GetString("TargetID");
            _jsonmap["Count"] = q.GetInteger("Count").ToString();
            JsonData _jsondata = (JsonData)JsonMapper.ToJson(_jsonmap);
            UploadTableData("dailymissionprogress", time.ToString(), key, jsondata_noWhere, _jsondata);
        }
        q.Release();


        // DailyMissionBag has the same shape as AchieveBag.
        q = new SQLiteQuery(Global.db, "SELECT * FROM DailyMissionBag");
        while (q.Step())
        {
            Dictionary<string, string> _jsonmap = new Dictionary<string, string>();
            _jsonmap["AccountID"] = str;
            _jsonmap["GameID"] = q.GetInteger("ID").ToString();
            _jsonmap["Time"] = q.GetString("Time");
            JsonData _jsondata = (JsonData)JsonMapper.ToJson(_jsonmap);
            UploadTableData("dailymissionbag", time.ToString(), key, jsondata_noWhere, _jsondata);
        }
        q.Release();
        Global.db.Close();

        // Called right after the last request is handed to testHttp, without checking
        // checkUploadNum.
        Global.savedata.uploadGameData();
    }
    /// <summary>
    /// Same request shape as the sync pass: token from table, where JSON, data JSON, time and
    /// ServerUrl.key, hashed by ServerUrl.GetMD5Hash and appended to the query.
    /// </summary>
    void UploadTableData(string table, string time, string key, JsonData whereData, JsonData myData)
    {
        checkUploadNum++;
        string token = table + whereData.ToString() + myData.ToString() + time + ServerUrl.key;

        string md5 = ServerUrl.GetMD5Hash(token);

        string url = ServerUrl.base_url + ServerUrl.set_save_date + "TableName=" + table + "&Where=" + whereData.ToString() + "&Data=" + myData.ToString() + "&time=" +
           time + "&token=" + md5;

        // The callback expects a JSON reply with an integer status field; 1 is logged as success,
        // anything else logs the reply and a failure message.
        testHttp.GetInstance().Get(url, (string doc) =>
        {
            JsonData backdata = JsonMapper.ToObject(doc);
            int status = (int)backdata["status"];
            if (status == 1)
            {
                Debug.Log("上传表数据成功--" + table);
            }
            else
            {
                Debug.Log(backdata.ToJson());
                Debug.Log("上传表数据失败--" + table);
            }
            // Lowered on success and failure alike.
            --checkUploadNum;

        }
        );
    }
}
