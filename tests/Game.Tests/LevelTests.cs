using System.Threading;
using UnityEngine;
using Xunit;

// The level scene's jobs, played from its scripts with the prefabs handed over.
public class LevelTests
{
    static GameControl Play(GameMode mode, int level, MapType map = MapType.DOWN)
    {
        GameManager.gamemode = mode;
        GameManager.currentLevel = level;
        GameManager.maptype = map;
        GameManager.Reload(); // as scene Loading does before the level
        return Scenes.Level();
    }

    // The player's shot as the shoot animation's event fires it, and its hit as physics would send it.
    static void Hit(MonsterFather m)
    {
        GameManager.playerObj.GetComponent<Shoot>().shoot();
        Scenes.LevelShot.last.SendMessage("OnTriggerEnter2D", m.GetComponent<Collider2D>());
        Engine.Frame();
    }

    [Fact]
    public void Level1IsWonByShootingItsMonstersAndItsScoreIsSaved()
    {
        NewProcess.Start();
        Scenes.LevelPrefabs("monster_wolf01");
        Global.LoadName = "normal01"; // mode, level and scene as MainMenu's ready panel sets them
        GameControl gc = Play(GameMode.NORMAL, 1);
        Engine.Frames(600);
        Assert.Equal(3, GameControl.monsters.Count); // level 1's schedule: three monster_wolf01, all walked in

        foreach (MonsterFather m in GameControl.monsters.ToArray())
            while (m.hp > 0) Hit(m);
        Engine.Frames(1200);

        Assert.Equal(GameResult.WIN, GameManager.gameresult);
        Assert.True(gc.totalPoint > 0);
        NewProcess.Forget();
        Global.CheckInfo();
        Assert.Equal(gc.totalPoint, Global.savedata.getLevel(1).score);
        Assert.True(Global.savedata.getLevel(1).stars > 0);

        // Level 2 first lends a weapon: closing its panel gives the remote back to the level's buttons.
        NewProcess.Start();
        Scenes.LevelPrefabs("monster_wolf01", "monster_wolf02");
        Play(GameMode.NORMAL, 2);
        UIControl ui = GameObject.FindWithTag("UIControl").GetComponent<UIControl>();
        Assert.True(Engine.RunUntil(() => ui.leadWeaponPanel.activeSelf, 10));
        Assert.False(ui.GetComponent<ControlUITV>().enabled);
        Thread.Sleep(250); // the panel takes no answer in its first 0.2 s
        ui.ClickNoTryHeroBtn();
        Assert.True(ui.GetComponent<ControlUITV>().enabled);
    }

    [Fact]
    public void AWarningOnTheLastSpawnStillLetsItWalkIn()
    {
        NewProcess.Start();
        Scenes.LevelPrefabs("monster_wolf01");
        Global.CheckInfo();
        int i = Global.foodielocation.levels.FindIndex(l => l.id == 1);
        levelInfo level = Global.foodielocation.levels[i];
        level.warning = "4"; // a warning N marks the spawn before monster N: here the third and last
        Global.foodielocation.levels[i] = level;
        Play(GameMode.NORMAL, 1);
        Engine.Frames(600);
        Assert.Equal(3, GameControl.monsters.Count);
    }

    [Fact]
    public void LocalFightLoadsItsPvpRowAndSpawnsMonsters()
    {
        NewProcess.Start();
        Scenes.LevelPrefabs("monster_wolf01", "monster_wolf02");
        GameManager.pvpCurrentScene = 2; // as MainMenu.OpenLocalPVPReadyPanel sets it
        Play(GameMode.LOCALFLGHT, 1);
        Engine.Frames(600);
        Assert.NotEmpty(GameControl.monsters);
        Assert.All(GameControl.monsters, m => Assert.True(m.monstertype == MonsterType.FLGHTUP || m.monstertype == MonsterType.FLGHTDOWN));
    }

    [Fact]
    public void InfiniteGameOverShowsTheScoreAndSavesTheBest()
    {
        NewProcess.Start();
        Scenes.LevelPrefabs("monster_wolf01", "monster_wolf02");
        GameControl gc = Play(GameMode.INFINITE, 1);
        MonsterFather m = null;
        for (int i = 0; i < 1200 && m == null; i++, Engine.Frame())
            m = GameControl.monsters.Find(x => x && x.path == MovePath.Move2);
        while (m.hp > 0) Hit(m);
        gc.playership.LoseHp(10000); // a monster's shot sinks the ship
        Engine.Frames(2);
        UIControl ui = GameObject.FindWithTag("UIControl").GetComponent<UIControl>();
        ui.No(); // the relive panel's "no"
        Engine.Frames(240);

        Assert.True(ui.infiniteGamePanel.gameObject.activeSelf);
        Assert.True(gc.totalPoint > 0);
        Assert.Equal(gc.totalPoint.ToString(), ui.infiniteGamePanel.pointLabel.text);
        NewProcess.Forget();
        Global.CheckInfo();
        Assert.Equal(gc.totalPoint, Global.savedata.getchallengedata(1).score);

        // Waves that end before their timed drop is due: on from the block of 1 or of 6 (a drop at
        // 20 s) to 10 (a drop at 20 s).
        NewProcess.Start();
        Scenes.LevelPrefabs("monster_wolf01", "monster_wolf02");
        gc = Play(GameMode.INFINITE, 1);
        Engine.Frames(2);
        for (int i = 0; i < 5 && GameManager.currentLevel != 10; i++) gc.UpdateinfiniteModeLevel();
        Assert.Equal(5, GameManager.Sceneindex); // level 10's scene
    }

    [Fact]
    public void AiFightRoundRunsOutOfTimeAndTheResultPanelShowsTheDraw()
    {
        NewProcess.Start();
        Scenes.LevelPrefabs("monster_wolf01", "monster_wolf02");
        GameManager.pvpCurrentScene = 1;
        Play(GameMode.AIFLGHT, 1); // an 80 s round
        Engine.Frames(86 * 60);

        PVPNetGameOverPanel panel = GameObject.FindWithTag("UIControl").GetComponent<UIControl>().pveNetGamePanel;
        Assert.True(panel.gameObject.activeSelf);
        Assert.True(panel.drawObj.activeSelf);
        Assert.False(panel.loseObj.activeSelf || panel.winInfo.activeSelf);

        // A win while the game server can't be reached: the rank check fails at once, and the
        // reward card can still be taken, which shows the buttons.
        NewProcess.Start();
        new GameObject("GSDKProxy"); // as StartMenu leaves it, with the requests' answers handed on
        testHttp.GetInstance().Init();
        Scenes.LevelPrefabs("monster_wolf01", "monster_wolf02");
        GameControl gc = Play(GameMode.AIFLGHT, 1);
        Engine.Frame();
        gc.p1ToalPoint = 100;
        panel = GameObject.FindWithTag("UIControl").GetComponent<UIControl>().pveNetGamePanel;
        Engine.Frames(80 * 60);
        Assert.True(Engine.RunUntil(() => panel.gameObject.activeSelf, 10));
        Engine.Frame(); // the panel starts: the rank check is sent and the cards wait 0.1 s
        Thread.Sleep(500); // the refused connection's answer is in
        Engine.Frames(30);
        CardUI card = panel.carduiArr[0];
        Assert.True(card.GetComponent<BoxCollider>().enabled);
        card.SendMessage("OnClick");
        Assert.True(panel.btnagain.activeSelf && panel.btngoback.activeSelf);
    }

    [Fact]
    public void TryRoleGoesThroughLoadingToTheTryScene()
    {
        NewProcess.Start();
        Scenes.LevelPrefabs("monster_wolf01");
        Play(GameMode.NORMAL, 3); // level 3 lends its prop weapon
        Engine.Frames(60);
        UIControl ui = GameObject.FindWithTag("UIControl").GetComponent<UIControl>();
        ui.tryrole();
        Engine.Frames(30);
        ui.GotoTryRole();
        Engine.Frame();
        Assert.Equal("Loading", Application.loadedLevelName);
        Scenes.MenuLoading();
        Engine.Frames(600);
        Assert.Equal("tryrole0" + (GameManager.tryroleid - 1), Application.loadedLevelName);

        Scenes.Level(); // the try scene
        Engine.Frames(60);
        PlayerAnimation player = GameManager.playerObj.GetComponent<PlayerAnimation>();
        Assert.True(player.roleSkeletons[GameManager.tryroleid - 1].gameObject.activeSelf);
        Assert.False(player.roleSkeletons[Global.savedata.account.role - 1].gameObject.activeSelf);

        // The panel that the try scene opens when the round is over, and the prefab that Buy shows.
        Resources.SetAsset("Prefabs/UI/buySuccess", new GameObject("buySuccess"));
        ui = GameObject.FindWithTag("UIControl").GetComponent<UIControl>(); // the try scene's
        GameObject panel = Scenes.LevelPanel("tryRoleGameOver", ui.transform);
        TryRoleGameOver over = panel.AddComponent<TryRoleGameOver>();
        over.uicontrol = ui;
        over.price = Scenes.LevelPart<UILabel>("price", panel.transform);
        over.note = Scenes.LevelPart<UILabel>("note", panel.transform);
        panel.SetActive(true);
        Role tried = Global.foodielocation.getRoleInfo(GameManager.tryroleid);
        Assert.Equal("X " + tried.rPrice, over.price.text);
        Assert.Equal(tried.note, over.note.text);

        Global.savedata.updateMoney(0, tried.rPrice);
        over.Buy();
        Assert.Equal(tried.id, Global.savedata.getRole(tried.id).id);
    }

    [Fact]
    public void LevelNamingAnAirshipSpawnsAShipMonsterWithItsConfigRow()
    {
        NewProcess.Start();
        Transform holder = Scenes.LevelPrefabs();
        ShipMonster prefab = Scenes.LevelMonster<ShipMonster>("monster_ship03", MonsterName.monster_ship03, holder);
        prefab.shipsAnimation = new SkeletonAnimation[0];
        prefab.captainPos = prefab.transform.FindChild("head");
        Scenes.LevelMonster<NormalMonster>("monster_captain02", MonsterName.monster_ship01, holder); // the ship's captain
        Play(GameMode.NORMAL, 10, MapType.BOSS); // level 10's MonsterOrder names monster_ship03
        Engine.Frames(300);

        ShipMonster ship = (ShipMonster)GameControl.monsters.Find(m => m is ShipMonster);
        Assert.Equal("monster_ship03", ship.info.monsterName);
        Assert.Equal(6, ship.info.monsterID);
    }

    [Fact]
    public void Level20SpawnsTheBossAirshipWithItsCaptainAndCrew()
    {
        NewProcess.Start();
        Transform holder = Scenes.LevelPrefabs("monster_wolf01", "monster_wolf04", "monster_wolf05");
        AirShipBoss prefab = Scenes.LevelMonster<AirShipBoss>("boss_airship01", MonsterName.boss_airship01, holder);
        prefab.shipsAnimation = new SkeletonAnimation[0];
        prefab.captainPos = prefab.transform.FindChild("head");
        prefab.initmonsterPos = new Transform[2];
        for (int i = 0; i < 2; i++)
        {
            prefab.initmonsterPos[i] = Scenes.LevelNode("crewPos", prefab.transform);
            prefab.initmonsterPos[i].localPosition = new Vector3(i * 2 - 1, 0);
        }
        Scenes.LevelMonster<NormalMonster>("monster_captain01", MonsterName.monster_ship01, holder);
        Balloon shipBalloon = Scenes.LevelBalloon("Balloon_ship", holder);
        shipBalloon.bname = BalloonName.Balloon_ship;
        shipBalloon.skeletonAnim = Scenes.LevelSkeleton("spine", shipBalloon.transform, "idle", "hit", "bomb", "idle2", "po", "fly");
        Play(GameMode.NORMAL, 20, MapType.BOSS);
        Engine.Frames(300);

        AirShipBoss boss = (AirShipBoss)GameControl.monsters.Find(m => m is AirShipBoss);
        Assert.Equal("boss_airship01", boss.info.monsterName);
        Assert.Equal("monster_ship01", GameControl.monsters.Find(m => m.monstername == MonsterName.monster_ship01).info.monsterName);
        foreach (MonsterName crew in new[] { MonsterName.monster_wolf04, MonsterName.monster_wolf01 })
        {
            MonsterFather m = GameControl.monsters.Find(x => x.monstername == crew);
            Assert.Equal(MonsterType.SHIPMEMBER, m.monstertype);
            Assert.Equal(crew.ToString(), m.info.monsterName);
            Assert.Equal(10, m.infoupdate.level);
        }

        // The caller wolf calls a beam wolf, which rides down under a ship balloon until that balloon is popped.
        Assert.True(Engine.RunUntil(() => GameControl.monsters.Exists(x => x.monstername == MonsterName.monster_wolf05), 60));
        MonsterFather wolf = GameControl.monsters.Find(x => x.monstername == MonsterName.monster_wolf05);
        Engine.Frames(2);
        Balloon ship = wolf.transform.parent.GetComponent<Balloon>();
        Assert.Equal(BalloonName.Balloon_ship, ship.bname);
        Assert.Equal(BalloonType.SHIP, ship.btype);
        Assert.Equal(RoleState.GOD, wolf.state);
        ship.ShootBalloon(ship.hp / 2, 0, null, JoyControl.P1);
        Assert.Equal("bomb", ship.skeletonAnim.state.GetCurrent(0).animation.name);
        Assert.NotEqual("DEAD", wolf.tag);
        ship.ShootBalloon(ship.hp, 0, null, JoyControl.P1);
        Engine.Frames(2);
        Assert.True(wolf.hp <= 0);
        Assert.Equal("DEAD", wolf.tag);
    }
}
