using System;
using System.IO;
using UnityEngine;
using Xunit;

// The start: the player boots scene StartMenu, as `Game.dll N` does.
public class StartTests : IDisposable
{
    string dir = NewProcess.Start();

    // A new process as far as Global is concerned.
    void Boot()
    {
        NewProcess.Forget();
        Program.Main(new[] { "5" });
    }

    public void Dispose()
    {
        Engine.Reset();
        NewProcess.Forget();
        Directory.Delete(dir, true);
    }

    [Fact]
    public void StartLoadsBothDatabasesLogsInAndGoesToLoading()
    {
        Boot();

        Assert.True(File.Exists(Path.Combine(dir, "SaveData.db")));
        Assert.NotEmpty(Global.foodielocation.weapons);
        Assert.NotEmpty(Global.savedata.weapons);
        string[] missions = Global.savedata.account.dailymission.Split(',');
        Assert.Equal(5, missions.Length);
        Assert.Equal(5, new System.Collections.Generic.HashSet<string>(missions).Count);
        Assert.NotNull(GameObject.Find("GSDKProxy").GetComponent<MonoComponent>());
        Assert.Equal("Loading", Application.loadedLevelName);

        // A second start keeps the save of the first.
        Global.savedata.updateMoney(123, 0);
        int coin = Global.savedata.account.coin;
        Boot();
        Assert.Equal(coin, Global.savedata.account.coin);
        Assert.Equal(string.Join(",", missions), Global.savedata.account.dailymission);
    }
}
