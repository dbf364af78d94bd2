/*
 * Builds test scenes by hand out of GameObjects and components, so scripts run against just the
 * fields and named children they use. The small helpers each make one named child under a parent
 * and may attach a component, close it, or give it a remote control; the larger builders combine
 * them. Menu() returns a MainMenu under an inactive "UI Root". MenuShop, MenuPet,
 * MenuAchievements, MenuCards and MenuRewards add to that menu and return it, so calls nest, and
 * Wake goes outermost so every add-on is in place before anything wakes. MenuLoading is separate
 * and wakes its own root.
 */
using System;
using System.Reflection;
using UnityEngine;

// Scenes Loading and MainMenu as their scripts find them: the inspector fields their code reads and
// the children it finds by name. Menu() builds MainMenu asleep; a page adds one job's panel, and
// Wake() wakes the scene. The level panel comes before the menu, so its buttons wake first, as
// MainMenu.Awake locks them; other panels start hidden.
static partial class Scenes
{
    /// <summary>
    /// A new object is active by default, but it only runs while every parent is active, so
    /// children of an inactive root wait for it.
    /// </summary>
    static GameObject MenuObj(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Each part gets its own child object, so a script can find it by the name given here.
    /// </summary>
    static T MenuPart<T>(GameObject parent, string name) where T : Component
    {
        return MenuObj(parent, name).AddComponent<T>();
    }

    static UILabel MenuLabel(GameObject parent, string name)
    {
        return MenuPart<UILabel>(parent, name);
    }

    /// <summary>
    /// Names are suffixed by index, e.g. name "light" with n 10 gives "light0" to "light9"; n 0
    /// gives an empty array.
    /// </summary>
    static T[] MenuParts<T>(GameObject parent, string name, int n) where T : Component
    {
        T[] parts = new T[n];
        for (int i = 0; i < n; i++) parts[i] = MenuPart<T>(parent, name + i);
        return parts;
    }

    /// <summary>
    /// The object closes itself, not just its parent, so it stays hidden after Wake until a script
    /// opens it.
    /// </summary>
    static GameObject MenuClosed(GameObject parent, string name)
    {
        GameObject go = MenuObj(parent, name);
        go.SetActive(false);
        return go;
    }

    // A control that the remote moves over, x by y buttons.
    static ControlUITV MenuTV(GameObject go, int x, int y)
    {
        // The array has x * y slots and all of them start null, e.g. 2 by 1 gives two empty slots;
        // callers fill the ones they need.
        ControlUITV tv = go.AddComponent<ControlUITV>();
        tv.buttons = new TVBtn[x * y];
        tv.XCount = x;
        tv.YCount = y;
        return tv;
    }

    /// <summary>
    /// The control sits on the closed panel object itself.
    /// </summary>
    static GameObject MenuPanel(GameObject parent, string name, int x, int y)
    {
        return MenuTV(MenuClosed(parent, name), x, y).gameObject;
    }

    /// <summary>
    /// The click handler is named by string, so the target must have a method of that name.
    /// </summary>
    static UIButton MenuButton(GameObject parent, string name, MonoBehaviour target, string method)
    {
        UIButton b = MenuPart<UIButton>(parent, name);
        b.gameObject.AddComponent<BoxCollider>();
        b.onClick.Add(new EventDelegate(target, method));
        return b;
    }

    // A button that the remote can choose.
    static TVBtn MenuTVBtn(GameObject go)
    {
        MenuPart<UISprite>(go, "choose");
        return go.AddComponent<TVBtn>();
    }

    static SliderShowEffectUI MenuSlider(GameObject parent, string name)
    {
        // The name label sits on the slider's own object; the two rows get ten sprites each,
        // "light0" to "light9" and "next0" to "next9".
        SliderShowEffectUI s = MenuPart<SliderShowEffectUI>(parent, name);
        s.sliderNameLabel = s.gameObject.AddComponent<UILabel>();
        s.lightgezi = MenuParts<UISprite>(s.gameObject, "light", 10);
        s.nextlightgezi = MenuParts<UISprite>(s.gameObject, "next", 10);
        return s;
    }

    public static Loading MenuLoading()
    {
        // The root stays inactive while fields are set and wakes only on the last step, so
        // Loading's script finds them all filled.
        GameObject root = new GameObject("Loading");
        root.SetActive(false);
        Loading loading = root.AddComponent<Loading>();
        loading.progressSlider = MenuPart<UISlider>(root, "progress2");
        MenuPart<UISprite>(loading.progressSlider.gameObject, "SpriteLoading");
        // The skeleton sits at "player/wolf" and gets an empty data asset, so no real Spine data
        // is needed.
        MenuPart<SkeletonAnimation>(MenuObj(root, "player"), "wolf").skeletonDataAsset = new SkeletonDataAsset();
        root.SetActive(true);
        return loading;
    }

    // A reward card as the lucky draw and the fight's result panel hold it.
    static CardUI Card(GameObject parent, string name)
    {
        // A card is a button calling OnClickTakeReward, plus sprites, labels and skeletons on
        // named children.
        CardUI card = MenuPart<CardUI>(parent, name);
        GameObject c = card.gameObject;
        c.AddComponent<BoxCollider>();
        c.AddComponent<UIButton>().onClick.Add(new EventDelegate(card, "OnClickTakeReward"));
        card.iconSpirte = MenuPart<UISprite>(c, "iconSpirte");
        card.backSprite = MenuPart<UISprite>(c, "backSprite");
        card.rectBackground = MenuPart<UISprite>(c, "rectBackground");
        card.getEffectSprite = MenuPart<UISprite>(c, "getEffectSprite");
        card.lockSprite = MenuObj(c, "lockSprite");
        card.effect = MenuObj(c, "effect");
        card.valueLabel = MenuLabel(c, "valueLabel");
        card.infoTrans = MenuObj(c, "info").transform;
        card.weaponSpineAnima = MenuPart<SkeletonAnimation>(c, "weapon");
        card.robotSpineAnima = MenuPart<SkeletonAnimation>(c, "robot");
        // The player and pet skeleton arrays are empty, not null.
        card.playersSpineAnimaArr = new SkeletonAnimation[0];
        card.petsSpineAnimaArr = new SkeletonAnimation[0];
        // Both tweens last 0.3 s and start disabled, so nothing moves until the card's code starts
        // them. The rotation tween on the info child ends in RefreshStateWhenRotationFinish, and
        // the position tween on the card ends in Finish.
        card.tweenrotation = card.infoTrans.gameObject.AddComponent<TweenRotation>();
        card.tweenrotation.duration = 0.3f;
        card.tweenrotation.enabled = false;
        card.tweenrotation.onFinished.Add(new EventDelegate(card, "RefreshStateWhenRotationFinish"));
        card.tweenposition = c.AddComponent<TweenPosition>();
        card.tweenposition.duration = 0.3f;
        card.tweenposition.enabled = false;
        card.tweenposition.onFinished.Add(new EventDelegate(card, "Finish"));
        return card;
    }

    /// <summary>
    /// Only the menu's parent is switched on, so this expects a menu made by Menu(), whose parent
    /// is the "UI Root"; the Prefabs holder stays inactive.
    /// </summary>
    public static MainMenu Wake(MainMenu menu)
    {
        menu.transform.parent.gameObject.SetActive(true);
        return menu;
    }

    // MainMenu with what its Awake, Start and Update read, its Note and Music prefabs, and its recharge
    // panels: the plain one, the one that asks before paying, and the one that opens for a missing price.
    public static MainMenu Menu()
    {
        // The holder stays inactive for good, so the Note and Music templates never run their own
        // scripts. The Note template is registered with Resources under "Prefabs/UI/Note".
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        GameObject note = MenuObj(prefabs, "Note");
        note.AddComponent<TweenPosition>();
        note.AddComponent<Notice>().note = note.AddComponent<UILabel>();
        Resources.SetAsset("Prefabs/UI/Note", note);

        // Nothing under the root runs until Wake.
        GameObject ui = new GameObject("UI Root");
        ui.SetActive(false);
        GameObject levels = MenuObj(ui, "ChooseLevelPanel");
        GameObject go = MenuObj(ui, "MainMenu");
        MainMenu m = go.AddComponent<MainMenu>();
        m.ChooselevelPanel = levels;
        // Two level buttons named "1" and "2", each with a lock sprite and a "Label" child and a
        // link back to the menu.
        m.levelBtns = new levelButton[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject b = MenuObj(levels, (i + 1).ToString());
            MenuPart<UISprite>(b, "lockSprite");
            b.AddComponent<BoxCollider>();
            b.AddComponent<UIButton>();
            m.levelBtns[i] = b.AddComponent<levelButton>();
            m.levelBtns[i].label = MenuLabel(b, "Label");
            m.levelBtns[i].stars = new UISprite[0];
            m.levelBtns[i].main = m;
        }

        // The Music template carries the "Music" tag.
        m.musicObj = MenuObj(prefabs, "Music");
        m.musicObj.tag = "Music";
        m.musicObj.AddComponent<AudioSource>();
        m.musicObj.AddComponent<Music>();
        m.opencloseMusic = MenuLabel(go, "MusicLabel");

        GameObject account = MenuObj(go, "Account");
        AccountUI bar = account.AddComponent<AccountUI>();
        bar.coinLabel = MenuLabel(account, "Coin");
        bar.rLabel = MenuLabel(account, "Jewel");

        // The menu's own remote grid is 2 by 1, matching its two buttons: normalBtn opens the
        // chapter chooser and cdkeyBtn the cdkey panel.
        ControlUITV tv = go.AddComponent<ControlUITV>();
        tv.buttons = new TVBtn[] { MenuTVBtn(MenuButton(go, "normalBtn", m, "OpenChooseChapter").gameObject),
            MenuTVBtn(MenuButton(go, "cdkeyBtn", m, "OpenCdKeyPanel").gameObject) };
        tv.XCount = 2;
        tv.YCount = 1;

        m.AchieveList = MenuPanel(go, "AchieveList", 1, 1).transform;
        m.MissionList = MenuPanel(go, "MissionList", 1, 1).transform;
        m.prompt = MenuPart<UISprite>(go, "prompt");
        m.missionFinishLabel = MenuLabel(go, "missionFinish");
        m.achievementFinish = MenuLabel(go, "achievementFinish");
        m.achievementFinishLabel = MenuLabel(go, "achievementFinishLabel");
        m.infiniteCount = MenuLabel(go, "infiniteCount");
        m.infiniteCount2p = MenuLabel(go, "infiniteCount2p");
        m.pvpnetCount = MenuLabel(go, "pvpnetCount");
        m.itemNumLabel = MenuLabel(go, "itemNum");
        m.itemNumLabel03 = MenuLabel(go, "itemNum03");
        m.mySortLabel = MenuLabel(go, "mySort");
        m.pvpHeadIcon = MenuPart<UISprite>(go, "pvpHead");
        m.HeadIconMySelf = MenuPart<UISprite>(go, "myHead");
        m.code = MenuObj(go, "code");
        m.cardGrid = MenuPanel(go, "CardGrid", 1, 1);
        m.startPriceLabel = MenuLabel(go, "startPrice");
        MenuObj(m.startPriceLabel.gameObject, "jewelSprite");
        m.freePlayObj = MenuPart<UISprite>(go, "freePlay");
        m.luckyDrawBtnRedPoint = MenuObj(go, "luckyRedPoint");
        // Reflection fills the fields leadfoolish_0Panel to leadfoolish_8Panel, each with a closed
        // object. GetField(string) only finds public fields; if one is missing it returns null and
        // SetValue throws.
        for (int i = 0; i < 9; i++)
            typeof(MainMenu).GetField("leadfoolish_" + i + "Panel").SetValue(m, MenuClosed(go, "leadfoolish_" + i));

        // The plain panel has autoSelect false. Its extra "Buy1RMB" child is a separate button
        // that calls Buy1RMB on the same RechargeUI.
        m.rechargeui = MenuRecharge(go, "RechargePanel", false);
        MenuButton(m.rechargeui.gameObject, "Buy1RMB", m.rechargeui, "Buy1RMB");
        // The ask-first panel's okBtn pays through the plain panel's OnPayRalriMex.
        m.enterRechargePanel = MenuPanel(go, "EnterRechargePanel", 2, 1);
        MenuButton(m.enterRechargePanel, "okBtn", m.rechargeui, "OnPayRalriMex");
        // Only the GameObject is kept for the auto-select panel.
        m.SelectRechargePanel = MenuRecharge(go, "SelectRechargePanel", true).gameObject;

        // The input sits on each closed panel's own object.
        m.creatNamePanel = MenuClosed(go, "CreatNamePanel");
        m.userNameInput = m.creatNamePanel.AddComponent<UIInput>();
        m.limitMessageLabel = MenuLabel(m.creatNamePanel, "limitMessage");
        m.CdkeyPanel = MenuClosed(go, "CdkeyPanel");
        m.cdkeyInput = m.CdkeyPanel.AddComponent<UIInput>();
        m.callbacknoteLabel = MenuLabel(m.CdkeyPanel, "callbacknote");

        m.readyPanel = MenuClosed(go, "ReadyPanel");
        m.levelLabel = MenuLabel(m.readyPanel, "levelLabel");
        m.mission2note = MenuLabel(m.readyPanel, "mission2");
        m.mission3note = MenuLabel(m.readyPanel, "mission3");
        m.levelstars = new UISprite[0];
        m.weaponNameLabel = MenuLabel(m.readyPanel, "weaponName");
        m.weaponskeletonAnimation = MenuPart<SkeletonAnimation>(m.readyPanel, "weapon");
        m.readyWeaponPanel = MenuObj(m.readyPanel, "readyWeapon");
        m.readymissionsPanel = MenuObj(m.readyPanel, "readymissions");
        m.buyRoleBtnInReadyPanel = MenuObj(m.readyPanel, "buyRole");
        m.buyRoleBtnInReadyPanel.AddComponent<BoxCollider>();
        m.playersSortPanel = MenuClosed(go, "PlayersSortPanel");
        // The tween starts disabled, so it does not play at wake.
        m.tween02 = go.AddComponent<TweenScale>();
        m.tween02.enabled = false;
        return m;
    }

    static RechargeUI MenuRecharge(GameObject parent, string name, bool autoSelect)
    {
        // A closed 2 by 1 remote panel with six price labels, "price0" to "price5", and a buy
        // button that calls Buy1RMB on this RechargeUI.
        GameObject go = MenuPanel(parent, name, 2, 1);
        RechargeUI r = go.AddComponent<RechargeUI>();
        r.autoSelectRecharge = autoSelect;
        r.myJewelNumber = MenuLabel(go, "myJewelNumber");
        r.priceLabels = MenuParts<UILabel>(go, "price", 6);
        r.showBuyMessageLabel = MenuLabel(go, "showBuyMessageLabel");
        r.noteLabel = MenuLabel(go, "noteLabel");
        r.buyBtn = MenuButton(go, "buyBtn", r, "Buy1RMB");
        r.checkOrderBtn = MenuObj(go, "checkOrderBtn");
        return r;
    }

    // The shop with every part its inspector wires (labels, sprites, buttons, objects, sliders, TV
    // controls; arrays of ten, other arrays such as the skeletons empty), objects closed until the
    // shop shows them.
    public static MainMenu MenuShop(MainMenu menu)
    {
        GameObject go = MenuObj(menu.gameObject, "ShopPanel");
        ShopManager shop = menu.shopmanager = go.AddComponent<ShopManager>();
        // Walks ShopManager's public fields and fills them by type, so new fields of the listed
        // types get parts with no change here.
        foreach (FieldInfo f in typeof(ShopManager).GetFields())
        {
            // For arrays the element type decides, e.g. UILabel[] counts as UILabel.
            Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            bool wired = t == typeof(UILabel) || t == typeof(UISprite) || t == typeof(UIButton) || t == typeof(GameObject)
                || t == typeof(Transform) || t == typeof(SliderShowEffectUI) || t == typeof(ControlUITV);
            if (!f.FieldType.IsArray)
            {
                // Plain fields of other types are left as they are.
                if (wired) f.SetValue(shop, MenuShopPart(go, f.Name, t));
                continue;
            }
            // Every array field is replaced. Wired element types get ten parts named field plus
            // index, e.g. a UILabel[] field f gets "f0" to "f9"; any other element type gets an
            // empty array.
            Array parts = Array.CreateInstance(t, wired ? 10 : 0);
            for (int i = 0; i < parts.Length; i++) parts.SetValue(MenuShopPart(go, f.Name + i, t), i);
            f.SetValue(shop, parts);
        }
        // MenuObj runs inside the loop, so each of the two labels gets its own "nowlevel" parent.
        foreach (UILabel level in new[] { shop.weaponnowlevelLabel, shop.rolenowlevelLabel })
            level.transform.parent = MenuObj(go, "nowlevel").transform; // a line the shop shows or hides whole
        // This relies on weaponUpCloseBtn and buyBtn being UIButton fields, so the loop above has
        // already filled them.
        shop.weaponUpCloseBtn.onClick.Add(new EventDelegate(shop, "CloseWeaponLevelUpPanel"));
        shop.buyBtn.onClick.Add(new EventDelegate(shop, "Buy"));
        // The shop shares the menu's plain recharge panel.
        shop.rechargeui = menu.rechargeui;
        // The equip window is closed and sits under the menu, not the shop panel.
        shop.equipwindow = MenuClosed(menu.gameObject, "EquipWindow").AddComponent<EquipWindow>();
        return menu;
    }

    static object MenuShopPart(GameObject shop, string name, Type t)
    {
        // The order of these checks matters. Sliders build their own object first. Transforms,
        // labels and sprites return before a collider is added. Buttons and TV controls get a
        // collider and stay open. Anything else is a plain GameObject and is closed.
        if (t == typeof(SliderShowEffectUI)) return MenuSlider(shop, name);
        GameObject go = MenuObj(shop, name);
        if (t == typeof(Transform)) return go.transform;
        if (t == typeof(UILabel)) return go.AddComponent<UILabel>();
        if (t == typeof(UISprite)) return go.AddComponent<UISprite>();
        go.AddComponent<BoxCollider>();
        if (t == typeof(UIButton)) return go.AddComponent<UIButton>();
        if (t == typeof(ControlUITV)) return MenuTV(go, 1, 1);
        go.SetActive(false);
        return go;
    }

    // The pet entry of the shop's role list, which opens a pet's page.
    public static MainMenu MenuPet(MainMenu menu, int petId)
    {
        // This calls MenuShop itself, so nesting MenuShop as well would add a second ShopPanel and
        // overwrite menu.shopmanager.
        ShopManager shop = MenuShop(menu).shopmanager;
        RoleShop entry = MenuPart<RoleShop>(shop.gameObject, "pet" + petId);
        entry.gameObject.AddComponent<TweenScale>();
        entry.infoType = UiInfoType.PET;
        // The pet's data comes from Global.foodielocation, which must be loaded before this runs.
        entry.petinfo = Global.foodielocation.getPetInfo(petId);
        entry.shopmanager = shop;
        entry.icon = MenuPart<UISprite>(entry.gameObject, "icon");
        entry.choose = MenuPart<UISprite>(entry.gameObject, "choose");
        entry.equip = MenuPart<UISprite>(entry.gameObject, "equip");
        return menu;
    }

    // The achievement row prefab that MainMenu's Awake makes one row of per achievement, in an open list.
    public static MainMenu MenuAchievements(MainMenu menu)
    {
        GameObject holder = new GameObject("prefabs");
        // The holder stays inactive, so the row template never wakes on its own.
        holder.SetActive(false);
        AchievementUI row = MenuPart<AchievementUI>(holder, "AchieveObj");
        GameObject go = row.gameObject;
        go.AddComponent<TweenScale>();
        row.takeBtn = MenuPart<TVBtn>(go, "takeBtn");
        row.takeBtn.gameObject.AddComponent<UISprite>();
        row.takeBtn.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(row, "takeReward"));
        MenuPart<UISprite>(row.takeBtn.gameObject, "choose");
        MenuLabel(row.takeBtn.gameObject, "stateLabel");
        row.titleLabel = MenuLabel(go, "titleLabel");
        row.noteLabel = MenuLabel(go, "noteLabel");
        row.btnSateLabel = MenuLabel(go, "btnSateLabel");
        row.progressLabel = MenuLabel(go, "progressLabel");
        row.rewardCount = MenuLabel(go, "rewardCount");
        row.coinJewelSprite = MenuPart<UISprite>(go, "coinJewelSprite");
        row.takeRewardSprite = MenuObj(go, "takeRewardSprite");
        row.progressSlider = MenuSlider(go, "progressSlider");
        menu.AchieveObj = go;
        // Menu() made AchieveList closed. Opening it here keeps the rows that are made under it
        // active once the root wakes.
        menu.AchieveList.gameObject.SetActive(true);
        return menu;
    }

    // The lucky-draw panel with two cards in MainMenu's card grid; each card's tweens report their
    // end to it as the scene wires them.
    public static MainMenu MenuCards(MainMenu menu)
    {
        GameObject panel = MenuPanel(menu.gameObject, "LuckyDrawPanel", 1, 1);
        menu.LuckyDrawPanel = panel;
        menu.startBtn = MenuButton(panel, "startBtn", menu, "StartLuckyDrawGameBtn");
        menu.startBtn.gameObject.AddComponent<UISprite>();
        // The panel's 1 by 1 grid has one slot, and the start button fills it.
        panel.GetComponent<ControlUITV>().buttons[0] = MenuTVBtn(menu.startBtn.gameObject);
        menu.shuffleBtn = MenuButton(panel, "shuffleBtn", menu, "ShuffleBtn");
        menu.shuffleBtn.gameObject.AddComponent<UISprite>();
        menu.shufflePriceLabel = MenuLabel(panel, "shufflePriceLabel");
        MenuObj(menu.shufflePriceLabel.gameObject, "coinSprite");
        menu.freeShuffeObj = MenuPart<UISprite>(panel, "freeShuffeObj");
        menu.takeNumLabel = MenuLabel(panel, "takeNumLabel");
        menu.luckynotelabel = MenuLabel(panel, "luckynotelabel");
        // The 2 by 2 panel's four slots are left empty.
        menu.startPlayBtn = MenuPanel(panel, "startPlayBtn", 2, 2);
        // The card grid was made closed under the menu. It moves into this panel and opens, and
        // gets two cards, "card0" and "card1".
        menu.cardGrid.transform.parent = panel.transform;
        menu.cardGrid.SetActive(true);
        for (int i = 0; i < 2; i++)
            Card(menu.cardGrid, "card" + i);
        return menu;
    }

    // The daily reward panel (seven days) and a chapter's star box panel (boxes of 20, 40 and 60 stars),
    // each with its take button.
    public static MainMenu MenuRewards(MainMenu menu)
    {
        GameObject daily = menu.dailyRewardPanel = MenuPanel(menu.gameObject, "dailyRewardPanel", 1, 1);
        UIButton take = MenuButton(daily, "Btn_takeReward", menu, "TakeDailyReward");
        take.gameObject.AddComponent<UISprite>();
        MenuLabel(take.gameObject, "Label");
        menu.dailyrewardArr = new DailyRewardUI[7];
        for (int d = 0; d < 7; d++)
        {
            // The days are named Day1 to Day7, so index d holds day d + 1.
            DailyRewardUI day = menu.dailyrewardArr[d] = MenuPart<DailyRewardUI>(daily, "Day" + (d + 1));
            MenuPart<UISprite>(MenuObj(day.gameObject, "backgrounds"), "jewelSprite");
            day.haveTakeReward = MenuObj(day.gameObject, "haveTakeReward");
            day.jewelNumberLabel = MenuLabel(day.gameObject, "jewelNumberLabel");
            day.lockObj = MenuObj(day.gameObject, "lock");
        }

        GameObject stars = menu.starboxrewardpanel = MenuPanel(menu.gameObject, "starboxrewardpanel", 1, 1);
        take = MenuButton(stars, "Btn_takeReward", menu, "TakeStarBoxReward");
        take.gameObject.AddComponent<UISprite>();
        MenuLabel(take.gameObject, "btnLabel");
        MenuPart<UISprite>(stars, "bigBox");
        menu._20StarLabel = MenuLabel(stars, "20");
        menu._40StarLabel = MenuLabel(stars, "40");
        menu._60StarLabel = MenuLabel(stars, "60");
        menu.currentLabel = MenuLabel(stars, "current");
        menu.starewardSlider = MenuPart<UISlider>(stars, "slider");
        menu.starboxArr = MenuParts<StarBoxUI>(stars, "box", 3);
        for (int i = 0; i < 3; i++)
        {
            StarBoxUI box = menu.starboxArr[i];
            // Targets go 20, 40 and 60 for boxes 0, 1 and 2.
            box.targetStarCount = 20 * (i + 1);
            box.rewardObj = MenuObj(box.gameObject, "reward");
            box.countlabel = MenuLabel(box.gameObject, "count");
            box.boxSprite = MenuPart<UISprite>(box.gameObject, "box");
            box.boxSprite.gameObject.AddComponent<TweenRotation>();
        }
        // The chapter button array is empty, not null.
        menu.chapterbtnArr = new ChapterBtn[0];
        return menu;
    }
}
