/*
 * Each test starts a local game server, points the game's HTTP client at it through environment
 * variables, and collects every Application log line, since the tests judge request outcomes by
 * what the game logs. The tests then drive the game's own calls: the account check, save
 * submissions, uploads and rank lookups. Engine.RunUntil waits until the expected log lines or
 * state appear, and Rows and Value read the server's rows back. ServerUrl.accountID and
 * StartMenu.startLoading are static and shared between tests, so the constructor resets them and
 * Dispose detaches the log callback and stops the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using GameServer;
using LitJson;
using UnityEngine;
using Xunit;

// The online save, the account check and the ranks against the game server stand-in, started here.
public class OnlineTests : IDisposable
{
    GameServerHost server;
    List<string> log = new List<string>();

    public OnlineTests()
    {
        NewProcess.Start();
        // The key is set before the server starts; ARequestSignedWithAnotherKeyIsRefused changes
        // it after the start to get a refused request.
        Environment.SetEnvironmentVariable("GAME_SERVER_KEY", "test-key");
        // Port 0 is passed, and the URL below is built from the port the host reports in
        // server.Port.
        server = GameServerHost.Start(0);
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + server.Port + "/");
        // Lines are appended under the same lock that Logged takes, so a count taken while a reply
        // is being logged sees a whole list.
        Application.RegisterLogCallback((text, stack, type) => { lock (log) log.Add(text); });
        new GameObject("GSDKProxy");
        testHttp.GetInstance().Init();
        // Cleared so that a wait for a non-empty accountID ends only on this test's own account,
        // and a wait on startLoading counts only this test's entries.
        ServerUrl.accountID = "";
        StartMenu.startLoading.Clear();
    }

    public void Dispose()
    {
        // Detached before the server stops, so log lines raised later do not land in this
        // instance's list.
        Application.RegisterLogCallback(null);
        server.Stop();
    }

    int Logged(string text)
    {
        // Counts lines that contain the text rather than equal it, so a short fragment also
        // matches every longer line that includes it.
        lock (log) return log.FindAll(l => l.Contains(text)).Count;
    }

    // MainMenu without its scene: the object stays inactive, so Awake never runs.
    static MainMenu Menu()
    {
        GameObject go = new GameObject("MainMenu");
        go.SetActive(false);
        return go.AddComponent<MainMenu>();
    }

    static void Call(MainMenu menu, string method, params object[] args)
    {
        // Finds a non-public instance method by name; a wrong name gives a null MethodInfo, and
        // the Invoke call then throws.
        typeof(MainMenu).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, args);
    }

    // The server's rows of a table for this account, as the game's lookups ask for them.
    static JsonData Rows(string table)
    {
        // The filter is a JSON object on AccountID, concatenated into the query as is. The token
        // is the MD5 of table, filter, time and ServerUrl.key joined in that order, so the query
        // and the signature must be built from the same strings.
        string where = "{\"AccountID\":\"" + ServerUrl.accountID + "\"}";
        string time = ServerUrl.ConvertDateTimeInt(DateTime.Now) + "";
        string reply = null;
        testHttp.GetInstance().Get(ServerUrl.base_url + ServerUrl.get_save_date + "TableName=" + table + "&Where=" + where + "&time=" + time
            + "&token=" + ServerUrl.GetMD5Hash(table + where + time + ServerUrl.key), doc => reply = doc);
        // Fails the test if no reply arrives within the limit of 10; otherwise the reply's data
        // array is returned.
        Assert.True(Engine.RunUntil(() => reply != null, 10));
        return JsonMapper.ToObject(reply)["data"];
    }

    // A column of the row that holds this game id, or null when no row does.
    static string Value(JsonData rows, string gameID, string column)
    {
        // Linear scan comparing GameID as text; the first matching row wins.
        for (int i = 0; i < rows.Count; i++)
            if (rows[i]["GameID"].ToString() == gameID) return rows[i][column].ToString();
        return null;
    }

    [Fact]
    public void SubmittedChangeIsReadBackByTheAccountLookup()
    {
        // accountID was emptied by the constructor, so checkUser finds no account for this id on
        // the newly started server.
        GameManager.userIDLocal = "player-" + server.Port;
        Global.savedata.account.nickname = "Ann";
        // No account yet: the check creates one, looks it up again and submits the nickname.
        Call(Menu(), "checkUser");
        Assert.True(Engine.RunUntil(() => ServerUrl.accountID != "" && StartMenu.startLoading.Count == 0, 10));
        Global.netsavedate.UpdateNetMoneyData(123, 45);
        Assert.True(Engine.RunUntil(() => Logged("提交成功---SubmitMoney") == 1, 10));

        string lookup;
        // The last lookup URL the game logged is cut out of its log line from "http" onward and
        // sent again unchanged, so the account is read through the same query the game used.
        lock (log) lookup = log.FindLast(l => l.StartsWith("通过账户名 检查用户是否存在："));
        string reply = null;
        int thread = 0;
        testHttp.GetInstance().Get(lookup.Substring(lookup.IndexOf("http")), doc => { reply = doc; thread = Thread.CurrentThread.ManagedThreadId; });
        Assert.True(Engine.RunUntil(() => reply != null, 10));
        // The reply callback must run on the test's own thread, the one pumping Engine.RunUntil,
        // not on a network thread.
        Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread);
        JsonData row = JsonMapper.ToObject(reply)["data"][0];
        Assert.Equal(ServerUrl.accountID, row["AccountID"].ToString());
        Assert.Equal("Ann", row["NickName"].ToString());
        // Coin and Rmb hold the two arguments of UpdateNetMoneyData(123, 45), in that order.
        Assert.Equal("123", row["Coin"].ToString());
        Assert.Equal("45", row["Rmb"].ToString());

        // A change of one item's count leaves the account's other items as they were.
        Global.netsavedate.UpdateGetPutItemIntoBag(true, 1, 5);
        Global.netsavedate.UpdateGetPutItemIntoBag(true, 2, 7);
        Assert.True(Engine.RunUntil(() => Logged("获得道具--提交成功") == 2, 10));
        // The third submission changes only item 1: its row ends with the count just sent, 6, not
        // a sum, and item 2 still holds 7.
        Global.netsavedate.UpdateGetPutItemIntoBag(false, 1, 6);
        Assert.True(Engine.RunUntil(() => Logged("获得道具--提交成功") == 3, 10));
        JsonData items = Rows("itembag");
        Assert.Equal("6", Value(items, "1", "Count"));
        Assert.Equal("7", Value(items, "2", "Count"));
    }

    [Fact]
    public void UploadAndSyncSendTheSaveTables()
    {
        Global.InitLocalDB();
        Global.InitSaveData();
        ServerUrl.accountID = "7";
        Global.savedata.buyWeapon(2); // a second weapon in the bag
        // checkUploadNum is read right after the call as the number of uploads started, and it
        // falls back to 0 as replies arrive; syncNum below works the same way.
        Global.uploadData.ReadAndUploadDate();
        int sent = Global.uploadData.checkUploadNum;
        Assert.True(Engine.RunUntil(() => Global.uploadData.checkUploadNum == 0, 10));
        Global.syncLocalToServer.SyncServerData();
        sent += Global.syncLocalToServer.syncNum;
        Assert.True(Engine.RunUntil(() => Global.syncLocalToServer.syncNum == 0, 10));
        // The account table logs success twice across upload and sync, and the total of success
        // lines must equal the number of requests counted in sent.
        Assert.Equal(2, Logged("上传表数据成功--account"));
        Assert.Equal(sent, Logged("上传表数据成功--"));
        JsonData weapons = Rows("weaponbag"); // each weapon keeps its own rows
        Assert.NotNull(Value(weapons, "1", "Level"));
        Assert.NotNull(Value(weapons, "2", "Level"));
    }

    [Fact]
    public void CreateRoleGivesAnIdOnceForAName()
    {
        GameManager.userIDLocal = "bob";
        MainMenu menu = Menu();
        Call(menu, "CreateNewCharacter", "bob");
        Assert.True(Engine.RunUntil(() => ServerUrl.accountID != "" && StartMenu.startLoading.Count == 0, 10));
        string id = ServerUrl.accountID;
        // A second call with the same name logs the exists line once and leaves accountID as the
        // first call set it.
        Call(menu, "CreateNewCharacter", "bob");
        Assert.True(Engine.RunUntil(() => Logged("账户已存在") == 1, 10));
        Assert.Equal(id, ServerUrl.accountID);
    }

    [Fact]
    public void RanksFollowTheSubmittedScores()
    {
        ServerUrl.accountID = "1";
        // Two accounts are simulated by switching accountID between submissions: account 1 sends
        // 300, account 2 sends 500.
        Global.netsavedate.UpdateInfiniteScore(false, 1, 300);
        ServerUrl.accountID = "2";
        Global.netsavedate.UpdateInfiniteScore(false, 1, 500);
        Assert.True(Engine.RunUntil(() => Logged("提交成功--SubmitUpdateInfiniteScore") == 2, 10));

        Dictionary<int, RankSortGrid> ranks = new Dictionary<int, RankSortGrid>();
        Call(Menu(), "GetRankByIDInfo", "2", 1, ServerUrl.ConvertDateTimeInt(DateTime.Now) + "", ServerUrl.key, ranks, 1);
        Assert.True(Engine.RunUntil(() => StartMenu.startLoading.Count == 0, 10));
        // ranks is filled from key 0 with the higher score first: account 2 with 500 gets rank 1,
        // and 300 follows with rank 2.
        Assert.Equal("2", ranks[0].accountID);
        Assert.Equal(1, ranks[0].rank);
        Assert.Equal(300, ranks[1].score);
        Assert.Equal(2, ranks[1].rank);
    }

    [Fact]
    public void ARequestSignedWithAnotherKeyIsRefused()
    {
        Environment.SetEnvironmentVariable("GAME_SERVER_KEY", "another-key");
        ServerUrl.accountID = "1";
        Global.netsavedate.UpdateNetMoneyData(1, 1);
        // Waits on the suffix shared by the success and the failure line, so the wait ends on
        // either outcome and the next assertion decides which it was.
        Assert.True(Engine.RunUntil(() => Logged("---SubmitMoney") == 1, 10));
        Assert.Equal(1, Logged("提交金钱--提交失败---SubmitMoney"));
    }

    [Fact]
    public void TokenHashAndTimeOnKnownValues()
    {
        // GetMD5Hash returns the lowercase hex digest; this is the MD5 of abc.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", ServerUrl.GetMD5Hash("abc"));
        // The UTC instant is converted to local time first, so this passes in any time zone only
        // if ConvertDateTimeInt returns seconds since the Unix epoch counted in UTC.
        Assert.Equal(1000000000, ServerUrl.ConvertDateTimeInt(new DateTime(2001, 9, 9, 1, 46, 40, DateTimeKind.Utc).ToLocalTime()));
    }
}
