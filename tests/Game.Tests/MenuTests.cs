/*
 * Plays the loading scene and the main menu from a new player's save, through the menu's scripts.
 * For the activation code and the server account it starts a local GameServerHost and points the
 * game at it through environment variables. Each test gets a fresh persistent folder; Dispose
 * stops any server, puts back the static GameManager flags that tests change, and deletes the
 * folder. NewProcess.Load reads the save again from disk, so the final checks see what was written
 * and not only what was held in memory.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GameServer;
using GSDKUnityLib;
using UnityEngine;
using Xunit;

// The loading scene and the main menu's jobs, from a new player's save, through the menu's own scripts.
public class MenuTests : IDisposable
{
    /// <summary>
    /// A field initializer, so it runs before the constructor for every test instance.
    /// </summary>
    string dir = NewProcess.Start();
    GameServerHost server;

    public MenuTests()
    {
        GameManager.backtype = BackToMainType.NONE;
    }

    public void Dispose()
    {
        if (server != null) server.Stop();
        // These GameManager fields are static and two tests here change them, so they are put back
        // after each test.
        GameManager.testMode = true;
        GameManager.unlocklevel = false;
        GameManager.IsInternalNetworkPlatform = true;
        NewProcess.End(dir);
    }

    void StartServer(string cdKeys)
    {
        // The code list is in the environment only while Start runs, so a server started later in
        // another test starts without it.
        Environment.SetEnvironmentVariable("GAME_SERVER_CD_KEYS", cdKeys);
        // Port 0 asks for any free port, and the URL below is built from the port actually used.
        server = GameServerHost.Start(0);
        Environment.SetEnvironmentVariable("GAME_SERVER_CD_KEYS", null);
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + server.Port + "/");
    }

    static int Notes(MainMenu menu)
    {
        // Counts every Notice under the menu, so a new notice shows up as a rise in this number.
        return menu.GetComponentsInChildren<Notice>().Length;
    }

    [Fact]
    public void LoadingFillsItsBarAndLoadsMainMenu()
    {
        Program.Main(new[] { "3" });
        Assert.Equal("Loading", Application.loadedLevelName);
        UISlider bar = Scenes.MenuLoading().progressSlider;
        Engine.Frames(30);
        // After 30 frames the bar is part way, between 0.1 and 0.9; once MainMenu is loaded it
        // ends at exactly 1.
        Assert.InRange(bar.value, 0.1f, 0.9f);
        // RunUntil returns false if the condition does not hold within its limit, which fails the
        // assertion.
        Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "MainMenu", 10));
        Assert.Equal(1f, bar.value);

        Scenes.MenuLoading().progressSlider = null; // a Loading panel without its bar goes to StartMenu
        Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "StartMenu", 10));
    }

    [Fact]
    public void AccountShowsTheSaveAndARemoteKeyOpensTheNextButtonsPanel()
    {
        MainMenu menu = Scenes.Wake(Scenes.Menu());
        Engine.Frame();
        AccountUI account = GameObject.Find("Account").GetComponent<AccountUI>();
        Assert.Equal(Global.savedata.account.coin.ToString(), account.coinLabel.text);
        Assert.Equal(Global.savedata.account.rmb.ToString(), account.rLabel.text);

        ControlUITV tv = menu.GetComponent<ControlUITV>();
        // The key is held for one frame and then released, so the selection takes only one step
        // right, onto cdkeyBtn.
        Input.SetKey(KeyCode.RightArrow, true);
        Engine.Frame();
        Input.SetKey(KeyCode.RightArrow, false);
        Assert.Equal("cdkeyBtn", tv.nowBtn.name);
        Input.SetKey(KeyCode.Return, true);
        Engine.Frame();
        Assert.True(menu.CdkeyPanel.activeSelf);
    }

    [Fact]
    public void OnlyAnUnlockedLevelOpensItsReadyPanelWhoseStartLoadsNormal01()
    {
        // With testMode false the level locks apply, so for a new player the second level button
        // opens nothing.
        GameManager.testMode = false;
        // INFINITE is set first, so that the later check shows that entering from the ready panel
        // switches the mode to NORMAL.
        GameManager.gamemode = GameMode.INFINITE;
        MainMenu menu = Scenes.Wake(Scenes.Menu());
        Engine.Frame();
        menu.OpenChooseLevel();
        menu.levelBtns[1].SendMessage("OnClick");
        Assert.False(menu.readyPanel.activeSelf);
        menu.levelBtns[0].SendMessage("OnClick");
        Assert.True(menu.readyPanel.activeSelf);
        Assert.Equal("第1关", menu.levelLabel.text);

        menu.EnterGame();
        Engine.Frames(30);
        Assert.Equal(GameMode.NORMAL, GameManager.gamemode);
        Assert.Equal("normal01", Application.loadedLevelName);
    }

    [Fact]
    public void InfiniteReadySpendsOneCount()
    {
        MainMenu menu = Scenes.Wake(Scenes.Menu());
        Engine.Frame();
        // The count is read before the panel opens and compared after the save is read again from
        // disk.
        int count = Global.savedata.account.infinitecount;
        menu.OpenInfiniteReadyPanel(1);
        Engine.Frames(30);
        Assert.Equal(GameMode.INFINITE, GameManager.gamemode);
        Assert.Equal("normal01", Application.loadedLevelName);
        NewProcess.Load();
        Assert.Equal(count - 1, Global.savedata.account.infinitecount);
    }

    [Fact]
    public void NicknameRefusesEmptyAndBannedNamesAndSavesAGoodOne()
    {
        MainMenu menu = Scenes.Wake(Scenes.Menu());
        Engine.Frame();
        Assert.True(menu.creatNamePanel.activeSelf);
        menu.userNameInput.value = "";
        menu.TryCreatName();
        Assert.Equal("昵称不能为空！", menu.limitMessageLabel.text);
        // The first banned name from the config rows is refused, and the panel stays open.
        menu.userNameInput.value = Global.foodielocation.notUseNamesList[0].name;
        menu.TryCreatName();
        Assert.True(menu.creatNamePanel.activeSelf);
        menu.userNameInput.value = "Ann";
        menu.TryCreatName();
        Assert.False(menu.creatNamePanel.activeSelf);
        // Reading the save again shows that the good name was written, not only held in memory.
        NewProcess.Load();
        Assert.Equal("Ann", Global.savedata.account.nickname);
    }

    [Fact]
    public void NoticeShowsItsText()
    {
        MainMenu menu = Scenes.Wake(Scenes.Menu());
        Engine.Frame();
        menu.Notice("hello");
        Engine.Frame();
        Assert.Equal("hello", menu.GetComponentInChildren<Notice>().note.text);
    }

    [Fact]
    public void ServerAccountIsNamedAfterTheUserID()
    {
        StartServer(null);
        // Emptied so that the wait below can see the start menu's pending loads drop to zero.
        StartMenu.startLoading.Clear();
        new GameObject("StartMenu").AddComponent<StartMenu>();
        Engine.Frame();
        // Cleared so that the wait can tell when checkUser has given the account an ID.
        ServerUrl.accountID = "";
        MainMenu menu = Scenes.Wake(Scenes.Menu());
        // checkUser is private, so it is called on the woken menu through reflection.
        typeof(MainMenu).GetMethod("checkUser", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, null);
        Assert.True(Engine.RunUntil(() => ServerUrl.accountID != "" && StartMenu.startLoading.Count == 0, 10));
        // Reads the server's private tables through reflection to find the account row with the
        // new ID, then compares its AccountName with the GSDK user ID.
        var tables = (Dictionary<string, List<Dictionary<string, string>>>)typeof(GameServerHost)
            .GetField("tables", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(server);
        Assert.Equal(GSDK.Instance.GetYiJieUserID(), tables["account"].Find(r => r["AccountID"] == ServerUrl.accountID)["AccountName"]);
    }

    [Fact]
    public void MusicLabelAfterARestartWithMusicOff()
    {
        MainMenu menu = Scenes.Wake(Scenes.Menu());
        Engine.Frame();
        Assert.Equal("关闭音乐", menu.opencloseMusic.text);
        // Turns the music off; the second half checks that this choice outlasts a restart.
        menu.MusicPlayOrStopBtn();

        NewProcess.Restart();
        // Forces the static canPlayMusic back to true, so the label that follows can only come
        // from the saved setting.
        typeof(Music).GetField("canPlayMusic", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        menu = Scenes.Wake(Scenes.Menu());
        Engine.Frame();
        Assert.Equal("开启音乐", menu.opencloseMusic.text);
    }

    [Fact]
    public void ActivationCodeRewardsOnceAndAWrongOneIsRefused()
    {
        StartServer("GEMS=50");
        GameManager.IsInternalNetworkPlatform = false;
        MainMenu menu = Scenes.Wake(Scenes.Menu());
        Engine.Frame();
        int rmb = Global.savedata.account.rmb;
        // GEMS twice, then NOPE: the server was started with GEMS worth 50, the repeat use and the
        // unknown code each only raise a notice, and rmb ends exactly 50 higher.
        foreach (string code in new[] { "GEMS", "GEMS", "NOPE" })
        {
            int notes = Notes(menu);
            menu.OpenCdKeyPanel();
            menu.cdkeyInput.value = code;
            menu.TryCdkey();
            // Each answer comes back asynchronously, so the loop waits for the notice count to
            // rise before it closes the panel and tries the next code.
            Assert.True(Engine.RunUntil(() => Notes(menu) > notes, 10));
            menu.CloseCdKeyPanel();
        }
        NewProcess.Load();
        Assert.Equal(rmb + 50, Global.savedata.account.rmb);
    }
}
