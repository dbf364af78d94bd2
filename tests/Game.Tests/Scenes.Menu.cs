using UnityEngine;

// Scenes Loading and MainMenu as their scripts find them. In MainMenu the level panel comes before the
// menu, so the level buttons wake first, as MainMenu.Awake locks them; other panels start hidden.
static partial class Scenes
{
    static GameObject MenuChild(GameObject parent, string name, bool active)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static UILabel MenuLabel(GameObject parent, string name)
    {
        return MenuChild(parent, name, true).AddComponent<UILabel>();
    }

    public static Loading MenuLoading()
    {
        GameObject root = new GameObject("Loading");
        root.SetActive(false);
        Loading loading = root.AddComponent<Loading>();
        GameObject bar = MenuChild(root, "progress2", true);
        loading.progressSlider = bar.AddComponent<UISlider>();
        MenuChild(bar, "SpriteLoading", true).AddComponent<UISprite>();
        SkeletonAnimation wolf = MenuChild(MenuChild(root, "player", true), "wolf", true).AddComponent<SkeletonAnimation>();
        wolf.skeletonDataAsset = new SkeletonDataAsset();
        root.SetActive(true);
        return loading;
    }

    // A remote-key button of the menu's TV control that calls the menu's method on click.
    static TVBtn MenuButton(MainMenu menu, string name, string method)
    {
        GameObject go = MenuChild(menu.gameObject, name, true);
        MenuChild(go, "choose", true);
        go.AddComponent<BoxCollider>();
        go.AddComponent<UIButton>().onClick.Add(new EventDelegate(menu, method));
        return go.AddComponent<TVBtn>();
    }

    public static MainMenu MainMenuScene()
    {
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        GameObject note = MenuChild(prefabs, "Note", true);
        note.AddComponent<Notice>().note = MenuLabel(note, "Label");
        Resources.SetAsset("Prefabs/UI/Note", note);

        GameObject ui = new GameObject("UI Root");
        ui.SetActive(false);
        GameObject levels = MenuChild(ui, "ChooseLevelPanel", true);
        GameObject go = MenuChild(ui, "MainMenu", true);
        MainMenu m = go.AddComponent<MainMenu>();
        m.ChooselevelPanel = levels;
        m.levelBtns = new levelButton[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject b = MenuChild(levels, (i + 1).ToString(), true);
            MenuChild(b, "lockSprite", true).AddComponent<UISprite>();
            b.AddComponent<BoxCollider>();
            b.AddComponent<UIButton>();
            m.levelBtns[i] = b.AddComponent<levelButton>();
            m.levelBtns[i].label = MenuLabel(b, "Label");
            m.levelBtns[i].stars = new UISprite[0];
            m.levelBtns[i].main = m;
        }

        m.musicObj = MenuChild(prefabs, "Music", true);
        m.musicObj.tag = "Music";
        m.musicObj.AddComponent<AudioSource>();
        m.musicObj.AddComponent<Music>();
        m.opencloseMusic = MenuLabel(go, "MusicLabel");

        GameObject account = MenuChild(ui, "Account", true);
        AccountUI bar = account.AddComponent<AccountUI>();
        bar.coinLabel = MenuLabel(account, "Coin");
        bar.rLabel = MenuLabel(account, "Jewel");

        ControlUITV tv = go.AddComponent<ControlUITV>();
        tv.buttons = new TVBtn[] { MenuButton(m, "normalBtn", "OpenChooseChapter"), MenuButton(m, "cdkeyBtn", "OpenCdKeyPanel") };
        tv.XCount = 2;
        tv.YCount = 1;

        m.AchieveList = MenuChild(ui, "AchieveList", false).transform;
        m.AchieveList.gameObject.AddComponent<ControlUITV>();
        m.MissionList = MenuChild(ui, "MissionList", false).transform;
        m.MissionList.gameObject.AddComponent<ControlUITV>();
        m.prompt = MenuChild(go, "prompt", true).AddComponent<UISprite>();
        m.missionFinishLabel = MenuLabel(go, "missionFinish");
        m.achievementFinish = MenuLabel(go, "achievementFinish");
        m.achievementFinishLabel = MenuLabel(go, "achievementFinishLabel");
        m.infiniteCount = MenuLabel(go, "infiniteCount");
        m.infiniteCount2p = MenuLabel(go, "infiniteCount2p");
        m.pvpnetCount = MenuLabel(go, "pvpnetCount");
        m.itemNumLabel = MenuLabel(go, "itemNum");
        m.itemNumLabel03 = MenuLabel(go, "itemNum03");
        m.mySortLabel = MenuLabel(go, "mySort");
        m.pvpHeadIcon = MenuChild(go, "pvpHead", true).AddComponent<UISprite>();
        m.HeadIconMySelf = MenuChild(go, "myHead", true).AddComponent<UISprite>();
        m.code = MenuChild(go, "code", true);
        m.cardGrid = MenuChild(ui, "CardGrid", false);
        m.startPriceLabel = MenuLabel(m.cardGrid, "startPrice");
        MenuChild(m.startPriceLabel.gameObject, "jewelSprite", true);
        m.freePlayObj = MenuChild(m.cardGrid, "freePlay", true).AddComponent<UISprite>();
        m.luckyDrawBtnRedPoint = MenuChild(go, "luckyRedPoint", true);
        GameObject recharge = MenuChild(ui, "RechargePanel", false);
        recharge.AddComponent<ControlUITV>().buttons = new TVBtn[0];
        m.rechargeui = recharge.AddComponent<RechargeUI>();
        m.rechargeui.priceLabels = new UILabel[0];
        m.rechargeui.checkOrderBtn = MenuChild(recharge, "checkOrderBtn", true);
        for (int i = 0; i < 9; i++)
            typeof(MainMenu).GetField("leadfoolish_" + i + "Panel").SetValue(m, MenuChild(ui, "leadfoolish_" + i, false));

        m.creatNamePanel = MenuChild(ui, "CreatNamePanel", false);
        m.userNameInput = m.creatNamePanel.AddComponent<UIInput>();
        m.limitMessageLabel = MenuLabel(m.creatNamePanel, "limitMessage");
        m.CdkeyPanel = MenuChild(ui, "CdkeyPanel", false);
        m.cdkeyInput = m.CdkeyPanel.AddComponent<UIInput>();
        m.callbacknoteLabel = MenuLabel(m.CdkeyPanel, "callbacknote");

        m.readyPanel = MenuChild(ui, "ReadyPanel", false);
        m.levelLabel = MenuLabel(m.readyPanel, "levelLabel");
        m.mission2note = MenuLabel(m.readyPanel, "mission2");
        m.mission3note = MenuLabel(m.readyPanel, "mission3");
        m.levelstars = new UISprite[0];
        m.weaponNameLabel = MenuLabel(m.readyPanel, "weaponName");
        m.weaponskeletonAnimation = MenuChild(m.readyPanel, "weapon", true).AddComponent<SkeletonAnimation>();
        m.readyWeaponPanel = MenuChild(m.readyPanel, "readyWeapon", true);
        m.readymissionsPanel = MenuChild(m.readyPanel, "readymissions", true);
        m.buyRoleBtnInReadyPanel = MenuChild(m.readyPanel, "buyRole", true);
        m.buyRoleBtnInReadyPanel.AddComponent<BoxCollider>();
        m.playersSortPanel = MenuChild(ui, "PlayersSortPanel", false);
        m.tween02 = go.AddComponent<TweenScale>();
        m.tween02.enabled = false;

        ui.SetActive(true);
        return m;
    }
}
