/*
 * Builds level scenes and prefabs as plain object trees. LevelNode makes a named child, LevelPart
 * adds a component to one, and the larger builders (panels, missions, skeletons, monsters,
 * balloons, players) combine the two and wire the fields the game scripts read. LevelPrefabs
 * registers prefabs through Resources.SetAsset under Prefabs/ paths and has to run before anything
 * loads them. Level then builds the scene under an inactive root and activates it once, so each
 * script wakes with its references already set. Objects left inactive here stay dormant, as prefab
 * sources or hidden panels.
 */
using System.Collections.Generic;
using UnityEngine;

// The level scene (normal01 and the fight scenes) as its scripts read it, and the prefabs that the
// game loads from Resources: monsters, balloons and bullets, whose skeletons play named animations of 1 s.
static partial class Scenes
{
    // Stands for physics: the bullet last fired, so that a test can send it the hit.
    public class LevelShot : MonoBehaviour
    {
        /// <summary>
        /// Set by each bullet as it is enabled, so it names the one enabled most recently; nothing
        /// here clears it.
        /// </summary>
        public static GameObject last;
        void OnEnable() { last = gameObject; }
    }

    public static Transform LevelNode(string name, Transform parent)
    {
        // The object is created at the top level and then reparented; a null parent leaves it at
        // the top level.
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        return go.transform;
    }

    public static T LevelPart<T>(string name, Transform parent) where T : Component
    {
        // Every builder goes through this, so each component sits on its own named child of
        // parent.
        return LevelNode(name, parent).gameObject.AddComponent<T>();
    }

    // A panel that takes the remote's control when it opens.
    public static GameObject LevelPanel(string name, Transform parent)
    {
        // A one-by-one grid with no buttons, built inactive so it only acts once the game opens
        // it.
        ControlUITV tv = LevelPart<ControlUITV>(name, parent);
        tv.XCount = tv.YCount = 1;
        tv.buttons = new TVBtn[0];
        tv.gameObject.SetActive(false);
        return tv.gameObject;
    }

    static GameMissionUI LevelMission(string name, Transform parent)
    {
        GameMissionUI m = LevelPart<GameMissionUI>(name, parent);
        m.note = LevelPart<UILabel>("note", m.transform);
        m.progress = LevelPart<UILabel>("progress", m.transform);
        m.icon = LevelPart<UISprite>("icon", m.transform);
        return m;
    }

    // A floating label prefab (points, coins, combo) with its label child.
    static GameObject LevelFloating(string name, string label, Transform holder)
    {
        // The label child's name is passed in because the combo prefab uses Label while the others
        // use label.
        Transform t = LevelNode(name, holder);
        LevelPart<UILabel>(label, t);
        return t.gameObject;
    }

    // A skeleton whose data holds each named animation, 1 s long.
    public static SkeletonAnimation LevelSkeleton(string name, Transform parent, params string[] animations)
    {
        SkeletonAnimation sa = LevelPart<SkeletonAnimation>(name, parent);
        sa.skeletonDataAsset = new SkeletonDataAsset();
        // Each name becomes an animation with no timelines and a duration of 1 s, so each
        // animation takes 1 s to play through.
        foreach (string a in animations)
            sa.skeletonDataAsset.GetSkeletonData().animations.Add(new Spine.Animation(a, new List<Spine.Timeline>(), 1));
        sa.loop = true;
        // animations needs at least one name: the first starts looping, and an empty list throws
        // here.
        sa.AnimationName = animations[0];
        sa.Reset();
        return sa;
    }

    // A monster prefab handed over under its name, with the parts that its scripts find.
    public static T LevelMonster<T>(string name, MonsterName monstername, Transform holder) where T : MonsterFather
    {
        T m = LevelPart<T>(name, holder);
        m.monstername = monstername;
        m.gameObject.AddComponent<Rigidbody2D>();
        m.gameObject.AddComponent<Collider2D>();
        m.skeletonAnimation = LevelSkeleton("spine", m.transform, "idle", "run", "hurt", "hurt_front", "attack", "balloon_dead01", "dead_fall");
        // The head child is made but not kept in a field, so it can be found only by its name.
        LevelNode("head", m.transform);
        m.groundcheck = LevelNode("groundcheck", m.transform);
        m.balloonPos = LevelNode("balloonPos", m.transform);
        m.pointInitTrans = LevelNode("point", m.transform);
        m.shadow = LevelPart<SpriteRenderer>("shadow", m.transform);
        // The asset path is Prefabs/ plus the object name, so a load must ask for the name passed
        // in here.
        Resources.SetAsset("Prefabs/" + name, m.gameObject);
        return m;
    }

    // A balloon prefab handed over under its name.
    public static Balloon LevelBalloon(string name, Transform holder)
    {
        Balloon b = LevelPart<Balloon>(name, holder);
        b.gameObject.AddComponent<Rigidbody2D>();
        b.gameObject.AddComponent<Collider2D>();
        b.tag = "Balloon";
        Resources.SetAsset("Prefabs/" + name, b.gameObject);
        return b;
    }

    // Hands over the monster, balloon and bullet prefabs that a level loads, before Global reads its tables.
    public static Transform LevelPrefabs(params string[] monsters)
    {
        Transform holder = new GameObject("prefabs").transform;
        // The holder stays inactive, so the prefab sources under it stay dormant.
        holder.gameObject.SetActive(false);
        foreach (string name in monsters)
            LevelMonster<NormalMonster>(name, (MonsterName)System.Enum.Parse(typeof(MonsterName), name), holder);
        foreach (string name in new[] { "Balloon_red", "Balloon_blue", "Balloon_purple", "Balloon_bomb01" })
            LevelBalloon(name, holder);
        // The three health bars share one setup: each is tied to player 1 and given a UISlider.
        foreach (string name in new[] { "MonsterHp", "ShipHp", "BalloonHp" })
        {
            MonsterHp hp = LevelPart<MonsterHp>(name, holder);
            hp.isplayer = JoyControl.P1;
            hp.gameObject.AddComponent<UISlider>();
            Resources.SetAsset("Prefabs/" + name, hp.gameObject);
        }
        Resources.SetAsset("Prefabs/CoinObj", LevelNode("CoinObj", holder).gameObject);
        Readygo go = LevelPart<Readygo>("readygo", holder);
        go.gameObject.AddComponent<AudioSource>();
        // A single scale tween, disabled until started; when it finishes, its onFinished delegate
        // calls Readygo.Go.
        go.scale = new TweenScale[] { go.gameObject.AddComponent<TweenScale>() };
        go.scale[0].enabled = false;
        go.scale[0].onFinished.Add(new EventDelegate(go, "Go"));
        go.alpha = new TweenAlpha[0];
        Resources.SetAsset("Prefabs/UI/readygo", go.gameObject);
        WeaponInit bullet = LevelPart<WeaponInit>("shoot", holder);
        bullet.gameObject.AddComponent<Collider2D>();
        // Each copy of the bullet records itself in LevelShot.last when it is enabled.
        bullet.gameObject.AddComponent<LevelShot>();
        Resources.SetAsset("Prefabs/Bullet/shoot", bullet.gameObject);
        return holder;
    }

    // A player with its role skeleton, gun and limits; player 1 rides its mount.
    static void LevelPlayer(string name, string tag, JoyControl controller, Transform r)
    {
        Transform player = LevelNode(name, r);
        player.tag = tag;
        Shoot shoot = player.gameObject.AddComponent<Shoot>();
        shoot.shootPos = LevelNode("shootPos", player);
        PlayerAnimation anim = player.gameObject.AddComponent<PlayerAnimation>();
        anim.controller = controller;
        anim.roleSkeletons = new SkeletonAnimation[5]; // one for each role of the config, in id order
        for (int i = 0; i < 5; i++)
        {
            anim.roleSkeletons[i] = LevelSkeleton("role" + (i + 1), player, "idle", "shoot", "victory", "fail", "appear");
            // Each role skeleton gets an attacher with one default slot-region pair.
            anim.roleSkeletons[i].gameObject.AddComponent<AtlasRegionAttacher>().attachments = new[] { new AtlasRegionAttacher.SlotRegionPair() };
            anim.roleSkeletons[i].gameObject.AddComponent<MeshRenderer>().material.color = Color.white; // a material of its own
        }
        anim.atlasAssets = new AtlasAsset[] { new AtlasAsset() };
        player.gameObject.AddComponent<AudioSource>();
        player.gameObject.AddComponent<PlayerAttribute>();
        PlayerEventRecieve events = player.gameObject.AddComponent<PlayerEventRecieve>();
        // The limit nodes hang off the scene root rather than the player, so the player's movement
        // does not carry them along.
        events.LimitUp = LevelNode("limitUp", r);
        events.LimitDown = LevelNode("limitDown", r);
        if (controller == JoyControl.P1) LevelPart<PlayerMount>("Mounts", player).controller = controller;
    }

    // The level scene: UIControl, GameControl, the player and the ship, built inactive and then woken together.
    public static GameControl Level()
    {
        GameObject root = new GameObject("MainGame");
        // The root stays inactive while it is filled, so no script wakes with fields unset; it is
        // switched on at the end of this method.
        root.SetActive(false);
        Transform r = root.transform;

        UIControl ui = LevelNode("UIControl", r).gameObject.AddComponent<UIControl>();
        ui.tag = "UIControl";
        Transform u = ui.transform;
        LevelNode("Skills", u);
        LevelPart<UISprite>("shoot", u);
        // UIControl's own object also carries a remote control, set up like a LevelPanel but left
        // active.
        ControlUITV tv = ui.gameObject.AddComponent<ControlUITV>();
        tv.XCount = tv.YCount = 1;
        tv.buttons = new TVBtn[0];
        ui.timeLable = LevelPart<UILabel>("time", u);
        ui.coinNumberLabel = LevelPart<UILabel>("coin", u);
        ui.totalPointLabel = LevelPart<UILabel>("point", u);
        LevelPart<UISprite>("icon", ui.totalPointLabel.transform);
        ui.currentLevelLabel = LevelPart<UILabel>("level", u);
        ui.levelProgress = LevelPart<LevelProgress>("progress", u);
        ui.levelProgress.gameObject.AddComponent<UISprite>();
        ui.levelProgress.gameObject.AddComponent<UISlider>();
        ui.levelProgress.bigCounts = new UISprite[4];
        // Four big-count sprites, all named big.
        for (int i = 0; i < 4; i++) ui.levelProgress.bigCounts[i] = LevelPart<UISprite>("big", ui.levelProgress.transform);
        Transform missions = LevelNode("missions", u);
        ui.missionUI2 = LevelMission("mission2", missions);
        ui.missionUI3 = LevelMission("mission3", missions);
        ui.p2Obj = LevelNode("p2", u).gameObject;
        ui.bulletcountLabel1p = LevelPart<UILabel>("bullet1p", u);
        ui.bulletcountLabel2p = LevelPart<UILabel>("bullet2p", u);
        ui.leadfoolish = new GameObject[] { LevelNode("lead", u).gameObject };
        ui.leadfoolish[0].SetActive(false);
        ui.pauseBtn = LevelNode("pause", u).gameObject;
        ui.tween02 = LevelPart<TweenScale>("tween02", u);
        ui.tween02.enabled = false;
        ui.leadWeaponPanel = LevelPanel("leadWeapon", u);
        LevelSkeleton("SkeletonAnimation", ui.leadWeaponPanel.transform, "idle");
        ui.tryrolePanel = LevelPanel("tryrole", u);
        Transform t = ui.tryrolePanel.transform;
        ui.weaponskeletonAnimation = LevelSkeleton("weapon", t, "w1");
        ui.weaponNameLabel = LevelPart<UILabel>("name", t);
        ui.priceTypeSprite = LevelPart<UISprite>("priceType", t);
        ui.priceWeaponLabel = LevelPart<UILabel>("price", t);
        UISprite[] cells = new UISprite[10];
        for (int i = 0; i < 10; i++) cells[i] = LevelPart<UISprite>("cell", t);
        // The three weapon sliders share one array of ten cells for both their lit and next
        // layers, so the same sprites back all six fields.
        ui.weaponsliders = new SliderShowEffectUI[3];
        for (int i = 0; i < 3; i++)
        {
            ui.weaponsliders[i] = LevelPart<SliderShowEffectUI>("slider", t);
            ui.weaponsliders[i].lightgezi = ui.weaponsliders[i].nextlightgezi = cells;
        }
        ui.showP1P2Sprite = LevelNode("p1p2", u).gameObject;
        ui.totalPointLabelP1 = LevelPart<UILabel>("pointP1", u);
        ui.totalPointLabelP2 = LevelPart<UILabel>("pointP2", u);
        ui.PvpLocalPanel = LevelNode("pvpLocal", u).gameObject;
        ui.PvpNetPanel = LevelNode("pvpNet", u).gameObject;
        ui.p2relivePanel = LevelNode("p2relive", u).gameObject;
        ui.singlerelivePanel = LevelPanel("singleRelive", u);
        ui.doublerelivePanel = LevelPanel("doubleRelive", u);
        ui.singleReliveHaveItemPanel = LevelPanel("singleReliveHaveItem", u);
        ui.enterRelivePanel = LevelNode("enterRelive", u).gameObject;
        ui.enterRechargePanel = LevelNode("enterRecharge", u).gameObject;
        ui.loseGamePanel = LevelPanel("lose", u);
        // infiniteGamePanel is a LevelPanel with InfiniteGameOverPanel added and its four labels
        // as children.
        ui.infiniteGamePanel = LevelPanel("infiniteOver", u).AddComponent<InfiniteGameOverPanel>();
        ui.infiniteGamePanel.pointLabel = LevelPart<UILabel>("point", ui.infiniteGamePanel.transform);
        ui.infiniteGamePanel.coinLabel = LevelPart<UILabel>("coin", ui.infiniteGamePanel.transform);
        ui.infiniteGamePanel.roleAddLabel = LevelPart<UILabel>("roleAdd", ui.infiniteGamePanel.transform);
        ui.infiniteGamePanel.historyTotalPointLabel = LevelPart<UILabel>("history", ui.infiniteGamePanel.transform);
        ui.pauseLead = LevelNode("pauseLead", u).gameObject;
        ui.WarningBossCome = LevelNode("bossComing", u).gameObject;
        ui.bossHP = LevelPart<MonsterHp>("bossHp", u);
        ui.bossHP.bossHp = true;
        ui.bossHP.headSprite = LevelPart<UISprite>("head", ui.bossHP.transform);
        ui.bossHP.overlayEffect = LevelPart<UISprite>("effect", ui.bossHP.transform);
        ui.pauseMenu = LevelNode("pauseMenu", u).gameObject;
        ui.pausePVPNetPanel = LevelNode("pausePVPNet", u).gameObject;
        // The pvpNetOver panel holds a nested loseOrDraw panel with lose and draw children, and
        // its again and go-back buttons get box colliders.
        PVPNetGameOverPanel pvp = LevelPanel("pvpNetOver", u).AddComponent<PVPNetGameOverPanel>();
        pvp.integralLabel = LevelPart<UILabel>("integral", pvp.transform);
        pvp.rankLabel = LevelPart<UILabel>("rank", pvp.transform);
        pvp.lianShengLabel = LevelPart<UILabel>("lianSheng", pvp.transform);
        pvp.winInfo = LevelNode("win", pvp.transform).gameObject;
        pvp.loseOrDraw = LevelPanel("loseOrDraw", pvp.transform);
        pvp.loseObj = LevelNode("lose", pvp.loseOrDraw.transform).gameObject;
        pvp.drawObj = LevelNode("draw", pvp.loseOrDraw.transform).gameObject;
        // The role and pet arrays are one shared empty array.
        pvp.roleAnimaArr = pvp.petAnimaArr = new SkeletonAnimation[0];
        pvp.carduiArr = new CardUI[] { Card(pvp.gameObject, "card") };
        pvp.btnagain = LevelNode("again", pvp.transform).gameObject;
        pvp.btnagain.AddComponent<BoxCollider>();
        pvp.btngoback = LevelNode("goback", pvp.transform).gameObject;
        pvp.btngoback.AddComponent<BoxCollider>();
        ui.pveNetGamePanel = pvp;
        Transform labels = LevelNode("labels", r);
        // The floating-label sources sit under an inactive labels node on the root, while the
        // parent for shown labels, PointLabels, is under UIControl.
        labels.gameObject.SetActive(false);
        ui.pointLabelObj = LevelFloating("point", "label", labels);
        ui.coinLabelObj = LevelFloating("coin", "label", labels);
        ui.comboLabelObj = LevelFloating("combo", "Label", labels);
        ui.PointLabelsTrans = LevelNode("PointLabels", u);
        ui.comboPos = LevelNode("comboPos", u);
        ui.winGame = LevelPanel("win", u).AddComponent<winGamePanel>();
        ui.winGame.pointLabel = LevelPart<UILabel>("point", ui.winGame.transform);
        ui.winGame.coinLabel = LevelPart<UILabel>("coin", ui.winGame.transform);
        ui.winGame.missions = new GameMissionUI[3];
        ui.winGame.stars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            ui.winGame.missions[i] = LevelMission("mission", ui.winGame.transform);
            ui.winGame.stars[i] = LevelNode("star", ui.winGame.transform).gameObject;
        }

        GameControl gc = LevelPart<GameControl>("GameControl", r);
        gc.tag = "GameControl";
        gc.initPos = LevelNode("initPos", r);
        gc.initPos.position = new Vector3(10, -2);
        gc.initPosDown = LevelNode("initPosDown", r);
        gc.monsterPoints = new Transform[] { LevelNode("monsterPoint", r) };
        gc.monsterPoints[0].position = new Vector3(0, -2);
        gc.balloonPoints = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            gc.balloonPoints[i] = LevelNode("balloonPoint", r);
            // i * 3 puts the balloon points at x = 0, 3 and 6, all at y = -5; initPos is at (10,
            // -2) and the monster point at (0, -2).
            gc.balloonPoints[i].position = new Vector3(i * 3, -5);
        }
        gc.Scenes = new GameObject[] { LevelNode("scene1", r).gameObject };

        // The ship's children are found by name; none is kept in a field.
        PlayerShip ship = LevelPart<PlayerShip>("playership", r);
        ship.tag = "PlayerShip";
        LevelNode("ship2", ship.transform);
        LevelNode("shootPos", ship.transform);
        LevelNode("head", ship.transform);
        LevelSkeleton("spine", ship.transform, "idle");

        // Both players are built last; only the P1 player gets a mount.
        LevelPlayer("player", "Player", JoyControl.P1, r);
        LevelPlayer("player2p", "Player2P", JoyControl.P2, r);
        // Activating the root wakes UIControl, GameControl, the ship and both players together,
        // with every reference already wired.
        root.SetActive(true);
        // Only GameControl is returned; the other parts carry tags that can be used to find them.
        return gc;
    }
}
