using System;
using System.IO;
using System.Reflection;
using UnityEngine;

// What a new process of the game starts from: the engine reset, Global not yet loaded (InitLocalDB and
// InitSaveData keep the full paths they build in place of the file names), and an empty persistent folder.
static class NewProcess
{
    static string last;

    // The previous test's folder goes, if its test left it.
    public static string Start()
    {
        Engine.Reset();
        if (last != null && Directory.Exists(last)) Directory.Delete(last, true);
        string dir = last = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
        Forget();
        return dir;
    }

    public static void Forget()
    {
        typeof(Global).GetField("dbName", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "FoodieLocation.db");
        Global.saveData = "SaveData.db";
        Global.foodielocation = new FoodieLocation();
        Global.savedata = new Savedata();
    }

    // What a restart does to Global: it reads both databases again.
    public static void Load()
    {
        Forget();
        Global.InitLocalDB();
        Global.InitSaveData();
    }

    // A new player who has named himself, as the menu asks before anything else.
    public static void NamedPlayer()
    {
        Global.CheckInfo();
        Global.savedata.inPutNickName("tester");
    }

    // A restart: the scene is gone, and Global reads the save again when the game next asks.
    public static void Restart()
    {
        Engine.Reset();
        Forget();
    }

    public static void End(string dir)
    {
        Restart();
        Directory.Delete(dir, true);
    }
}
