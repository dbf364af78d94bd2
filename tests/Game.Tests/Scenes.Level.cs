using System.Collections.Generic;
using UnityEngine;

// The level scene (normal01 and the fight scenes) as its scripts read it, and the prefabs that the
// game loads from Resources: monsters, balloons and bullets, whose skeletons play named animations of 1 s.
static partial class Scenes
{
    // Stands for physics: the bullet last fired, so that a test can send it the hit.
    public class Fired : MonoBehaviour
    {
        public static GameObject last;
        void OnEnable() { last = gameObject; }
    }

    static Transform Node(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        return go.transform;
    }

    static T Part<T>(string name, Transform parent) where T : Component
    {
        return Node(name, parent).gameObject.AddComponent<T>();
    }

    // A panel that takes the remote's control when it opens.
    static GameObject Panel(string name, Transform parent)
    {
        ControlUITV tv = Part<ControlUITV>(name, parent);
        tv.XCount = tv.YCount = 1;
        tv.buttons = new TVBtn[0];
        tv.gameObject.SetActive(false);
        return tv.gameObject;
    }

    static GameMissionUI Mission(string name, Transform parent)
    {
        GameMissionUI m = Part<GameMissionUI>(name, parent);
        m.note = Part<UILabel>("note", m.transform);
        m.progress = Part<UILabel>("progress", m.transform);
        m.icon = Part<UISprite>("icon", m.transform);
        return m;
    }

    // A floating label prefab (points, coins, combo) with its label child.
    static GameObject Floating(string name, string label, Transform holder)
    {
        Transform t = Node(name, holder);
        Part<UILabel>(label, t);
        return t.gameObject;
    }

    // A skeleton whose data holds each named animation, 1 s long.
    static SkeletonAnimation Skeleton(string name, Transform parent, params string[] animations)
    {
        SkeletonAnimation sa = Part<SkeletonAnimation>(name, parent);
        sa.skeletonDataAsset = new SkeletonDataAsset();
        foreach (string a in animations)
            sa.skeletonDataAsset.GetSkeletonData().animations.Add(new Spine.Animation(a, new List<Spine.Timeline>(), 1));
        sa.AnimationName = animations[0];
        sa.Reset();
        return sa;
    }

    // Hands over the monster, balloon and bullet prefabs that a level loads, before Global reads its tables.
    public static void LevelPrefabs(params string[] monsters)
    {
        Transform holder = new GameObject("prefabs").transform;
        holder.gameObject.SetActive(false);
        foreach (string name in monsters)
        {
            NormalMonster m = Part<NormalMonster>(name, holder);
            m.monstername = (MonsterName)System.Enum.Parse(typeof(MonsterName), name);
            m.gameObject.AddComponent<Rigidbody2D>();
            m.gameObject.AddComponent<Collider2D>();
            m.skeletonAnimation = Skeleton("spine", m.transform, "idle", "run", "hurt", "hurt_front", "attack", "balloon_dead01", "dead_fall");
            Node("head", m.transform);
            m.groundcheck = Node("groundcheck", m.transform);
            m.balloonPos = Node("balloonPos", m.transform);
            m.pointInitTrans = Node("point", m.transform);
            m.shadow = Part<SpriteRenderer>("shadow", m.transform);
            Resources.SetAsset("Prefabs/" + name, m.gameObject);
        }
        foreach (string name in new[] { "Balloon_red", "Balloon_blue", "Balloon_purple", "Balloon_bomb01" })
        {
            Balloon b = Part<Balloon>(name, holder);
            b.gameObject.AddComponent<Rigidbody2D>();
            b.gameObject.AddComponent<Collider2D>();
            b.tag = "Balloon";
            Resources.SetAsset("Prefabs/" + name, b.gameObject);
        }
        foreach (string name in new[] { "MonsterHp", "ShipHp", "BalloonHp" })
        {
            MonsterHp hp = Part<MonsterHp>(name, holder);
            hp.isplayer = JoyControl.P1;
            hp.gameObject.AddComponent<UISlider>();
            Resources.SetAsset("Prefabs/" + name, hp.gameObject);
        }
        Resources.SetAsset("Prefabs/CoinObj", Node("CoinObj", holder).gameObject);
        Readygo go = Part<Readygo>("readygo", holder);
        go.gameObject.AddComponent<AudioSource>();
        go.scale = new TweenScale[] { go.gameObject.AddComponent<TweenScale>() };
        go.scale[0].enabled = false;
        go.scale[0].onFinished.Add(new EventDelegate(go, "Go"));
        go.alpha = new TweenAlpha[0];
        Resources.SetAsset("Prefabs/UI/readygo", go.gameObject);
        WeaponInit bullet = Part<WeaponInit>("shoot", holder);
        bullet.gameObject.AddComponent<Collider2D>();
        bullet.gameObject.AddComponent<Fired>();
        Resources.SetAsset("Prefabs/Bullet/shoot", bullet.gameObject);
    }

    // The level scene: UIControl, GameControl, the player and the ship, built inactive and then woken together.
    public static GameControl Level()
    {
        GameObject root = new GameObject("MainGame");
        root.SetActive(false);
        Transform r = root.transform;

        UIControl ui = Node("UIControl", r).gameObject.AddComponent<UIControl>();
        ui.tag = "UIControl";
        Transform u = ui.transform;
        Node("Skills", u);
        Part<UISprite>("shoot", u);
        ControlUITV tv = ui.gameObject.AddComponent<ControlUITV>();
        tv.XCount = tv.YCount = 1;
        tv.buttons = new TVBtn[0];
        ui.timeLable = Part<UILabel>("time", u);
        ui.coinNumberLabel = Part<UILabel>("coin", u);
        ui.totalPointLabel = Part<UILabel>("point", u);
        Part<UISprite>("icon", ui.totalPointLabel.transform);
        ui.currentLevelLabel = Part<UILabel>("level", u);
        ui.levelProgress = Part<LevelProgress>("progress", u);
        ui.levelProgress.gameObject.AddComponent<UISprite>();
        ui.levelProgress.gameObject.AddComponent<UISlider>();
        ui.levelProgress.bigCounts = new UISprite[] { Part<UISprite>("big", ui.levelProgress.transform) };
        Transform missions = Node("missions", u);
        ui.missionUI2 = Mission("mission2", missions);
        ui.missionUI3 = Mission("mission3", missions);
        ui.p2Obj = Node("p2", u).gameObject;
        ui.bulletcountLabel1p = Part<UILabel>("bullet1p", u);
        ui.bulletcountLabel2p = Part<UILabel>("bullet2p", u);
        ui.leadfoolish = new GameObject[] { Node("lead", u).gameObject };
        ui.leadfoolish[0].SetActive(false);
        ui.pauseBtn = Node("pause", u).gameObject;
        ui.tryrolePanel = Panel("tryrole", u);
        Transform labels = Node("labels", r);
        labels.gameObject.SetActive(false);
        ui.pointLabelObj = Floating("point", "label", labels);
        ui.coinLabelObj = Floating("coin", "label", labels);
        ui.comboLabelObj = Floating("combo", "Label", labels);
        ui.PointLabelsTrans = Node("PointLabels", u);
        ui.comboPos = Node("comboPos", u);
        ui.winGame = Panel("win", u).AddComponent<winGamePanel>();
        ui.winGame.pointLabel = Part<UILabel>("point", ui.winGame.transform);
        ui.winGame.coinLabel = Part<UILabel>("coin", ui.winGame.transform);
        ui.winGame.missions = new GameMissionUI[3];
        ui.winGame.stars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            ui.winGame.missions[i] = Mission("mission", ui.winGame.transform);
            ui.winGame.stars[i] = Node("star", ui.winGame.transform).gameObject;
        }

        GameControl gc = Part<GameControl>("GameControl", r);
        gc.tag = "GameControl";
        gc.initPos = Node("initPos", r);
        gc.initPos.position = new Vector3(10, -2);
        gc.initPosDown = Node("initPosDown", r);
        gc.monsterPoints = new Transform[] { Node("monsterPoint", r) };
        gc.monsterPoints[0].position = new Vector3(0, -2);
        gc.balloonPoints = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            gc.balloonPoints[i] = Node("balloonPoint", r);
            gc.balloonPoints[i].position = new Vector3(i * 3, -5);
        }
        gc.Scenes = new GameObject[] { Node("scene1", r).gameObject };

        PlayerShip ship = Part<PlayerShip>("playership", r);
        ship.tag = "PlayerShip";
        Node("ship2", ship.transform);
        Node("shootPos", ship.transform);
        Node("head", ship.transform);
        Skeleton("spine", ship.transform, "idle");

        Transform player = Node("player", r);
        player.tag = "Player";
        Shoot shoot = player.gameObject.AddComponent<Shoot>();
        shoot.shootPos = Node("shootPos", player);
        PlayerAnimation anim = player.gameObject.AddComponent<PlayerAnimation>();
        anim.controller = JoyControl.P1;
        anim.roleSkeletons = new SkeletonAnimation[] { Skeleton("role1", player, "idle", "shoot", "victory", "fail") };
        anim.atlasAssets = new AtlasAsset[] { new AtlasAsset() };
        anim.roleSkeletons[0].gameObject.AddComponent<AtlasRegionAttacher>().attachments = new[] { new AtlasRegionAttacher.SlotRegionPair() };
        anim.roleSkeletons[0].gameObject.AddComponent<MeshRenderer>().material.color = Color.white; // a material of its own
        player.gameObject.AddComponent<AudioSource>();
        player.gameObject.AddComponent<PlayerAttribute>();
        PlayerEventRecieve events = player.gameObject.AddComponent<PlayerEventRecieve>();
        events.LimitUp = Node("limitUp", r);
        events.LimitDown = Node("limitDown", r);
        Part<PlayerMount>("Mounts", player).controller = JoyControl.P1;

        root.SetActive(true);
        return gc;
    }
}
