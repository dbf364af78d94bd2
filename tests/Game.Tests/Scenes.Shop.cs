using UnityEngine;

// MainMenu's shop, recharge, lucky-draw and achievement objects as the scene holds them: the
// inspector fields their code reads and the children it finds by name. All is built under the
// inactive MainMenu root; the test wakes it with SetActive(true).
static partial class Scenes
{
    static GameObject ShopObj(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    static T ShopPart<T>(Transform parent, string name) where T : Component
    {
        return ShopObj(parent, name).AddComponent<T>();
    }

    static T[] ShopParts<T>(Transform parent, string name, int n) where T : Component
    {
        T[] parts = new T[n];
        for (int i = 0; i < n; i++) parts[i] = ShopPart<T>(parent, name + i);
        return parts;
    }

    // A panel that the remote moves over, x by y buttons.
    static ControlUITV ShopTV(GameObject go, int x, int y)
    {
        ControlUITV tv = go.AddComponent<ControlUITV>();
        tv.buttons = new TVBtn[x * y];
        tv.XCount = x;
        tv.YCount = y;
        return tv;
    }

    static TVBtn ShopTVBtn(GameObject go)
    {
        ShopPart<UISprite>(go.transform, "choose");
        return go.AddComponent<TVBtn>();
    }

    static UIButton ShopButton(Transform parent, string name, MonoBehaviour target, string method)
    {
        UIButton b = ShopPart<UIButton>(parent, name);
        b.gameObject.AddComponent<BoxCollider>();
        b.onClick.Add(new EventDelegate(target, method));
        return b;
    }

    static SliderShowEffectUI ShopSlider(Transform parent, string name)
    {
        SliderShowEffectUI s = ShopPart<SliderShowEffectUI>(parent, name);
        s.lightgezi = ShopParts<UISprite>(s.transform, "cell", 10);
        s.nextlightgezi = ShopParts<UISprite>(s.transform, "next", 10);
        return s;
    }

    static SliderShowEffectUI[] ShopSliders(Transform parent, string name)
    {
        return new SliderShowEffectUI[] { ShopSlider(parent, name + 0), ShopSlider(parent, name + 1), ShopSlider(parent, name + 2) };
    }

    // The MainMenu root with what its Awake, Start and Update read, its notice prefab and its two
    // recharge panels (the plain one and the one that opens for a missing price).
    public static MainMenu ShopMenu()
    {
        GameObject holder = new GameObject("prefabs");
        holder.SetActive(false);
        Notice note = ShopPart<Notice>(holder.transform, "Note");
        note.gameObject.AddComponent<TweenPosition>();
        note.note = note.gameObject.AddComponent<UILabel>();
        Resources.SetAsset("Prefabs/UI/Note", note.gameObject);

        GameObject root = new GameObject("MainMenu");
        root.SetActive(false);
        Transform t = root.transform;
        ShopTV(root, 1, 1);
        MainMenu menu = root.AddComponent<MainMenu>();
        menu.levelBtns = new levelButton[0];
        menu.AchieveList = ShopTV(ShopObj(t, "AchieveList"), 1, 1).transform;
        menu.MissionList = ShopTV(ShopObj(t, "MissionList"), 1, 1).transform;
        menu.prompt = ShopPart<UISprite>(t, "prompt");
        menu.missionFinishLabel = ShopPart<UILabel>(t, "missionFinishLabel");
        menu.achievementFinish = ShopPart<UILabel>(t, "achievementFinish");
        menu.achievementFinishLabel = ShopPart<UILabel>(t, "achievementFinishLabel");
        menu.cardGrid = ShopTV(ShopObj(t, "cardGrid"), 1, 1).gameObject;
        menu.musicObj = ShopObj(holder.transform, "Music");
        menu.pvpHeadIcon = ShopPart<UISprite>(t, "pvpHeadIcon");
        menu.HeadIconMySelf = ShopPart<UISprite>(t, "HeadIconMySelf");
        menu.startPriceLabel = ShopPart<UILabel>(t, "startPriceLabel");
        ShopObj(menu.startPriceLabel.transform, "jewelSprite");
        menu.freePlayObj = ShopPart<UISprite>(t, "freePlayObj");
        menu.luckyDrawBtnRedPoint = ShopObj(t, "luckyDrawBtnRedPoint");
        menu.code = ShopObj(t, "code");
        menu.infiniteCount = ShopPart<UILabel>(t, "infiniteCount");
        menu.infiniteCount2p = ShopPart<UILabel>(t, "infiniteCount2p");
        menu.pvpnetCount = ShopPart<UILabel>(t, "pvpnetCount");
        menu.itemNumLabel = ShopPart<UILabel>(t, "itemNumLabel");
        menu.itemNumLabel03 = ShopPart<UILabel>(t, "itemNumLabel03");
        menu.mySortLabel = ShopPart<UILabel>(t, "mySortLabel");
        menu.leadfoolish_0Panel = ShopObj(t, "leadfoolish-0");
        menu.rechargeui = ShopRecharge(t, "RechargePanel", false);
        ShopButton(menu.rechargeui.transform, "Buy1RMB", menu.rechargeui, "Buy1RMB");
        menu.enterRechargePanel = ShopTV(ShopObj(t, "EnterRechargePanel"), 2, 1).gameObject;
        menu.enterRechargePanel.SetActive(false);
        ShopButton(menu.enterRechargePanel.transform, "okBtn", menu.rechargeui, "OnPayRalriMex");
        menu.SelectRechargePanel = ShopRecharge(t, "SelectRechargePanel", true).gameObject;
        return menu;
    }

    static RechargeUI ShopRecharge(Transform parent, string name, bool autoSelect)
    {
        GameObject go = ShopObj(parent, name);
        go.SetActive(false);
        ShopTV(go, 2, 1);
        RechargeUI r = go.AddComponent<RechargeUI>();
        r.autoSelectRecharge = autoSelect;
        r.myJewelNumber = ShopPart<UILabel>(go.transform, "myJewelNumber");
        r.priceLabels = ShopParts<UILabel>(go.transform, "price", 6);
        r.showBuyMessageLabel = ShopPart<UILabel>(go.transform, "showBuyMessageLabel");
        r.noteLabel = ShopPart<UILabel>(go.transform, "noteLabel");
        r.buyBtn = ShopButton(go.transform, "buyBtn", r, "Buy1RMB");
        r.checkOrderBtn = ShopObj(go.transform, "checkOrderBtn");
        return r;
    }

    // The weapon page of the shop, as ShopManager's weapon path reads it.
    public static ShopManager ShopWeapons(MainMenu menu)
    {
        Transform t = ShopObj(menu.transform, "ShopPanel").transform;
        ShopManager s = t.gameObject.AddComponent<ShopManager>();
        menu.shopmanager = s;
        s.rechargeui = menu.rechargeui;
        s.equipwindow = ShopPart<EquipWindow>(menu.transform, "EquipWindow");
        s.equipwindow.gameObject.SetActive(false);
        s.leadfoolish_2 = ShopObj(t, "leadfoolish-2");
        s.leadfoolish_3 = ShopObj(t, "leadfoolish-3");
        s.leadfoolish_4 = ShopObj(t, "leadfoolish-4");
        s.goBackToMainMenuBtn = ShopObj(t, "goBackToMainMenuBtn");
        s.weaponUpCloseBtn = ShopButton(t, "weaponUpCloseBtn", s, "CloseWeaponLevelUpPanel");
        s.maxlevelLabel = ShopPart<UILabel>(t, "maxlevelLabel");
        s.shipLevelLabel = ShopParts<UILabel>(t, "shipLevel", 3);
        s.shipNextLevelLabel = ShopParts<UILabel>(t, "shipNextLevel", 3);
        s.shipCurrentValueArr = ShopParts<UILabel>(t, "shipValue", 3);
        s.shipUpPriceArr = ShopParts<UILabel>(t, "shipUpPrice", 3);
        s.shipUptypeSpriteArr = ShopParts<UISprite>(t, "shipUptype", 3);
        s.shipLevelMaxObjArr = new GameObject[3];
        for (int i = 0; i < 3; i++) s.shipLevelMaxObjArr[i] = ShopObj(t, "shipMax" + i);
        s.playerShipSliderArr = ShopSliders(t, "shipSlider");
        s.weaponsliders = ShopSliders(t, "weaponSlider");
        s.levelUpweaponsliders = ShopSliders(t, "levelUpSlider");
        s.weaponNameLabel = ShopPart<UILabel>(t, "weaponNameLabel");
        s.weaponname = ShopPart<UILabel>(t, "weaponname");
        s.weaponTypeLabel = ShopPart<UILabel>(t, "weaponTypeLabel");
        s.weaponnowlevelLabel = ShopPart<UILabel>(ShopObj(t, "nowlevel").transform, "weaponnowlevelLabel");
        s.weaponLevel = ShopPart<UILabel>(t, "weaponLevel");
        s.weaponNextLevel = ShopPart<UILabel>(t, "weaponNextLevel");
        s.upgradepricelabel = ShopPart<UILabel>(t, "upgradepricelabel");
        s.quickupgradepricelabel = ShopPart<UILabel>(t, "quickupgradepricelabel");
        s.weaponjewelCoinBtnSprtie = ShopPart<UISprite>(t, "weaponjewelCoinBtnSprtie");
        s.weaponBuytypeSprite = ShopPart<UISprite>(t, "weaponBuytypeSprite");
        s.weaponBuyprice = ShopPart<UILabel>(t, "weaponBuyprice");
        s.unlockWeaponNote = ShopPart<UILabel>(t, "unlockWeaponNote");
        s.addbulletNumberLabel = ShopPart<UILabel>(t, "addbulletNumberLabel");
        s.bulletPriceLabel = ShopPart<UILabel>(t, "bulletPriceLabel");
        s.currentBulletNum = ShopPart<UILabel>(t, "currentBulletNum");
        s.wuxianzidan = ShopPart<UILabel>(t, "wuxianzidan");
        s.weaponLVMax = ShopObj(t, "weaponLVMax");
        s.weaponupdatepanel = ShopObj(t, "weaponupdatepanel");
        s.weaponupdatepanel.SetActive(false);
        s.buyBtn = ShopButton(t, "buyBtn", s, "Buy");
        s.weaponUnlockBtn = ShopButton(t, "weaponUnlockBtn", s, "Buy");
        s.weaponDisplayBtn = ShopButton(t, "weaponDisplayBtn", s, "OpenWeaponDisplayPanel");
        s.UpdateBtn = ShopButton(t, "UpdateBtn", s, "UpdateLevel");
        s.QuickUpdateBtn = ShopButton(t, "QuickUpdateBtn", s, "QuickUpdateLevel");
        s.weaponUpBtn = ShopButton(t, "weaponUpBtn", s, "OpenWeaponLevelUpPanel");
        s.EquipBtn = ShopButton(t, "EquipBtn", s, "Equip");
        s.buyBulletBtn = ShopButton(t, "buyBulletBtn", s, "BuyBullet");
        s.weaponListControlTv = ShopTV(ShopObj(t, "WeaponList"), 1, 1);
        s.weaponbuycontrolTv = ShopTV(ShopObj(t, "weaponbuy"), 2, 1);
        s.weaponUpdateOrEquipControlTv = ShopTV(ShopObj(t, "weaponUpdateOrEquip"), 2, 2);
        s.weaponUpdateOrEquipControl = s.weaponUpdateOrEquipControlTv.gameObject;
        return s;
    }

    // The achievement row prefab that MainMenu's Awake makes one row of per achievement.
    public static void ShopAchievements(MainMenu menu)
    {
        GameObject holder = new GameObject("prefabs");
        holder.SetActive(false);
        AchievementUI row = ShopPart<AchievementUI>(holder.transform, "AchieveObj");
        row.gameObject.AddComponent<TweenScale>();
        Transform t = row.transform;
        row.takeBtn = ShopPart<TVBtn>(t, "takeBtn");
        row.takeBtn.gameObject.AddComponent<UISprite>();
        row.takeBtn.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(row, "takeReward"));
        ShopPart<UISprite>(row.takeBtn.transform, "choose");
        ShopPart<UILabel>(row.takeBtn.transform, "stateLabel");
        row.titleLabel = ShopPart<UILabel>(t, "titleLabel");
        row.noteLabel = ShopPart<UILabel>(t, "noteLabel");
        row.btnSateLabel = ShopPart<UILabel>(t, "btnSateLabel");
        row.progressLabel = ShopPart<UILabel>(t, "progressLabel");
        row.rewardCount = ShopPart<UILabel>(t, "rewardCount");
        row.coinJewelSprite = ShopPart<UISprite>(t, "coinJewelSprite");
        row.takeRewardSprite = ShopObj(t, "takeRewardSprite");
        row.progressSlider = ShopSlider(t, "progressSlider");
        menu.AchieveObj = row.gameObject;
    }

    // The lucky-draw panel with two cards in MainMenu's card grid; each card's tweens report their
    // end to it as the scene wires them.
    public static void ShopCards(MainMenu menu)
    {
        GameObject panel = ShopObj(menu.transform, "LuckyDrawPanel");
        panel.SetActive(false);
        Transform t = panel.transform;
        menu.LuckyDrawPanel = panel;
        menu.startBtn = ShopButton(t, "startBtn", menu, "StartLuckyDrawGameBtn");
        menu.startBtn.gameObject.AddComponent<UISprite>();
        ShopTV(panel, 1, 1).buttons[0] = ShopTVBtn(menu.startBtn.gameObject);
        menu.shuffleBtn = ShopButton(t, "shuffleBtn", menu, "ShuffleBtn");
        menu.shuffleBtn.gameObject.AddComponent<UISprite>();
        menu.shufflePriceLabel = ShopPart<UILabel>(t, "shufflePriceLabel");
        ShopObj(menu.shufflePriceLabel.transform, "coinSprite");
        menu.freeShuffeObj = ShopPart<UISprite>(t, "freeShuffeObj");
        menu.takeNumLabel = ShopPart<UILabel>(t, "takeNumLabel");
        menu.luckynotelabel = ShopPart<UILabel>(t, "luckynotelabel");
        menu.startPlayBtn = ShopTV(ShopObj(t, "startPlayBtn"), 2, 2).gameObject;
        menu.startPlayBtn.SetActive(false);
        menu.leadfoolish_1Panel = ShopObj(t, "leadfoolish-1");
        menu.leadfoolish_2Panel = ShopObj(t, "leadfoolish-2");
        menu.leadfoolish_3Panel = ShopObj(t, "leadfoolish-3");
        menu.leadfoolish_4Panel = ShopObj(t, "leadfoolish-4");
        menu.leadfoolish_5Panel = ShopObj(t, "leadfoolish-5");
        menu.leadfoolish_6Panel = ShopObj(t, "leadfoolish-6");
        menu.leadfoolish_7Panel = ShopObj(t, "leadfoolish-7");
        menu.leadfoolish_8Panel = ShopObj(t, "leadfoolish-8");
        menu.cardGrid.transform.parent = t;
        for (int i = 0; i < 2; i++)
        {
            CardUI card = ShopPart<CardUI>(menu.cardGrid.transform, "card" + i);
            Transform c = card.transform;
            c.gameObject.AddComponent<BoxCollider>();
            c.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(card, "OnClickTakeReward"));
            card.iconSpirte = ShopPart<UISprite>(c, "iconSpirte");
            card.backSprite = ShopPart<UISprite>(c, "backSprite");
            card.rectBackground = ShopPart<UISprite>(c, "rectBackground");
            card.getEffectSprite = ShopPart<UISprite>(c, "getEffectSprite");
            card.lockSprite = ShopObj(c, "lockSprite");
            card.effect = ShopObj(c, "effect");
            card.valueLabel = ShopPart<UILabel>(c, "valueLabel");
            card.infoTrans = ShopObj(c, "info").transform;
            card.weaponSpineAnima = ShopPart<SkeletonAnimation>(c, "weapon");
            card.robotSpineAnima = ShopPart<SkeletonAnimation>(c, "robot");
            card.playersSpineAnimaArr = new SkeletonAnimation[0];
            card.petsSpineAnimaArr = new SkeletonAnimation[0];
            card.tweenrotation = card.infoTrans.gameObject.AddComponent<TweenRotation>();
            card.tweenrotation.duration = 0.3f;
            card.tweenrotation.enabled = false;
            card.tweenrotation.onFinished.Add(new EventDelegate(card, "RefreshStateWhenRotationFinish"));
            card.tweenposition = c.gameObject.AddComponent<TweenPosition>();
            card.tweenposition.duration = 0.3f;
            card.tweenposition.enabled = false;
            card.tweenposition.onFinished.Add(new EventDelegate(card, "Finish"));
        }
    }
}
