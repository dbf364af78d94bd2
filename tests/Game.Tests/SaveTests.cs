/*
 * Tests the config database and the player's save through Global and Savedata. Each test gets its
 * own empty persistent folder, created per instance and deleted in Dispose. NewProcess.Load stands
 * in for a restart that reads both databases again. Exec and Read go straight to the save file, to
 * change a row behind Savedata or check what it wrote. They use Global.saveData, which holds the
 * full path only after a Load, so they must come after one.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The config database and the player's save, through Global and Savedata.
public class SaveTests : IDisposable
{
    string dir = NewProcess.Start();

    public void Dispose()
    {
        NewProcess.End(dir);
    }

    /// <summary>
    /// Binds each argument in order to a ? placeholder and steps once, so it suits a single
    /// statement.
    /// </summary>
    static void Exec(string sql, params string[] args)
    {
        SQLiteDB db = new SQLiteDB();
        db.Open(Global.saveData);
        SQLiteQuery q = new SQLiteQuery(db, sql);
        foreach (string a in args) q.Bind(a);
        q.Step();
        q.Release();
        db.Close();
    }

    /// <summary>
    /// Reads only the first row's column. The empty DailyMissionBag check expects null when there
    /// is no row.
    /// </summary>
    static string Read(string sql, string column)
    {
        SQLiteDB db = new SQLiteDB();
        db.Open(Global.saveData);
        SQLiteQuery q = new SQLiteQuery(db, sql);
        q.Step();
        string s = q.GetString(column);
        q.Release();
        db.Close();
        return s;
    }

    [Fact]
    public void InitLocalDBFillsEveryTable()
    {
        NewProcess.Load();
        foreach (FieldInfo f in typeof(FoodieLocation).GetFields())
        {
            // balloonsObj holds prefabs (none ship); the filter is the daily draw.
            if (f.Name == "balloonsObj" || f.Name == "dailymissionsfilter") continue;
            Assert.True(((IList)f.GetValue(Global.foodielocation)).Count > 0, f.Name);
        }
        weaponInfo w = Global.foodielocation.getWeaponInfo(2);
        Assert.Equal(800, w.cPrice);
        Assert.Equal(1.2f, w.shootPosX);
        Assert.Equal(9, Global.foodielocation.getWeaponUI(8).Count);
        for (int id = 1; id <= 5; id++)
        {
            Assert.Equal(id, Global.foodielocation.getRoleInfo(id).id);
            Assert.Equal(id, Global.foodielocation.getPetInfo(id).id);
            Assert.Equal(id, Global.foodielocation.getMountInfoById(id).id);
        }
    }

    [Fact]
    public void TemplateIsCopiedOnlyWhenNoSaveIsThere()
    {
        NewProcess.Load();
        Assert.True(File.Exists(Path.Combine(dir, "SaveData.db")));
        Assert.Equal(2000, Global.savedata.account.coin);
        Assert.Equal(1, Global.savedata.GetFirstWeaponID());
        Assert.Equal(1, Global.savedata.getRole(1).level);
        Assert.True(Global.savedata.GetWeaponUnlock(1));

        // Coin goes from 2000 to 1500. The second Load keeps 1500 rather than the template's 2000,
        // so an existing save is not overwritten.
        Global.savedata.updateMoney(-500, 5);
        NewProcess.Load();
        Assert.Equal(1500, Global.savedata.account.coin);
        Assert.Equal(15, Global.savedata.account.rmb);
    }

    [Fact]
    public void LoginDrawsFiveMissionsOncePerDay()
    {
        NewProcess.Load();
        Global.Login();
        string drawn = Global.savedata.account.dailymission;
        Assert.Equal(5, new System.Collections.Generic.HashSet<string>(drawn.Split(',')).Count);
        Assert.Equal(drawn, Read("SELECT * FROM Account", "DailyMission"));
        Assert.Equal(5, Global.foodielocation.dailymissionsfilter.Count);
        Global.savedata.FinishMission(Global.foodielocation.dailymissionsfilter[0].id);

        NewProcess.Load();
        Global.Login();
        Assert.Equal(drawn, Global.savedata.account.dailymission);
        Assert.Equal(5, Global.foodielocation.dailymissionsfilter.Count);
        Assert.Single(Global.savedata.dailyachieveBag);

        // Moving LoginTime back a day makes the next Login treat it as a new day: it clears the
        // finished missions and stamps today's date.
        Exec("UPDATE Account SET LoginTime=(?)", DateTime.Now.AddDays(-1).ToString());
        NewProcess.Load();
        Global.Login();
        Assert.Empty(Global.savedata.dailyachieveBag);
        Assert.Null(Read("SELECT * FROM DailyMissionBag", "ID"));
        Assert.Equal(DateTime.Now.Date, DateTime.Parse(Read("SELECT * FROM Account", "LoginTime")).Date);
    }

    [Fact]
    public void SavedataChangesSurviveAReload()
    {
        NewProcess.Load();
        Savedata s = Global.savedata;
        s.buyWeapon(2);
        s.updateWeapon(2, 3);
        // The second score is higher but has fewer stars: the level keeps score 800 and 3 stars,
        // the best of each.
        s.InputScore(1, 500, 3);
        s.InputScore(1, 800, 1);
        s.UseHeart();
        s.buyPet(3);
        s.usePet(3);
        s.InputBalloonAhieve(new System.Collections.Generic.List<int> { 1, 1, 2 }); // the first balloons popped
        // The mode is set first because InputInfiniteScore files the score by it. A -20 followed
        // by 40 leaves 40.
        GameManager.gamemode = GameMode.AIFLGHT;
        s.InputInfiniteScore(1, -20); // a first AI fight ends below zero
        s.InputInfiniteScore(1, 40);

        NewProcess.Load();
        s = Global.savedata;
        Assert.Equal(3, s.getWeapon(2).level);
        Assert.Equal(300, s.getWeapon(2).bulletNumber);
        Assert.Equal("2,0,0", s.account.weapon);
        Assert.Equal(800, s.getLevel(1).score);
        Assert.Equal(3, s.getLevel(1).stars);
        Assert.Equal(3, s.getLevelStars(1));
        Assert.Equal(4, s.account.heart);
        Assert.NotEqual("", s.account.lastheartusetime);
        Assert.Equal(3, s.account.pet);
        Assert.Equal(1, s.getPet(3).critlevel);
        Assert.Equal(2, s.getAchieveProgress("UNLOCKWEAPON", "1"));
        Assert.Equal(3, s.getDailyProgress("BALLOONCOUNT", "all"));
        Assert.Equal(40, s.getchallengedata(3).score);
    }

    [Fact]
    public void OldSaveWithoutPetColumnLoadsTheDefaultPet()
    {
        NewProcess.Load();
        Exec("UPDATE Account SET Mount=2,Coin=42");
        // With the Pet column gone, loading falls back to pet 0 while Mount and Coin keep the
        // values set above.
        Exec("ALTER TABLE Account DROP COLUMN Pet");
        NewProcess.Load();
        Assert.Equal(0, Global.savedata.account.pet);
        Assert.Equal(2, Global.savedata.account.mount);
        Assert.Equal(42, Global.savedata.account.coin);
        Assert.Equal(1, Global.savedata.getWeapon(1).id);
    }
}
