using System;
using System.Reflection;
using UnityEngine;

// The main menu's panels that the config and save rows feed: the daily reward, the pet shop and the
// chapter star boxes, with the Note prefab handed over.
static partial class Scenes
{
    static GameObject RowsPart(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    static T RowsPart<T>(GameObject parent, string name) where T : Component
    {
        return RowsPart(parent, name).AddComponent<T>();
    }

    // A panel as the scene holds it: closed, with its TV control (one cell, no buttons yet).
    static GameObject RowsPanel(GameObject parent, string name)
    {
        GameObject go = RowsPart(parent, name);
        go.SetActive(false);
        ControlUITV tv = go.AddComponent<ControlUITV>();
        tv.XCount = tv.YCount = 1;
        tv.buttons = new TVBtn[0];
        return go;
    }

    static UIButton RowsButton(GameObject parent, string name, MonoBehaviour target, string method)
    {
        UIButton btn = RowsPart<UIButton>(parent, name);
        btn.onClick.Add(new EventDelegate(target, method));
        return btn;
    }

    // MainMenu with what its Awake and these panels read. Its Start and Update fill the menu's other
    // panels, so the component stays disabled; its Awake runs when it wakes, as in Unity.
    public static MainMenu RowsMenu()
    {
        GameObject prefabs = new GameObject("prefabs");
        prefabs.SetActive(false);
        GameObject note = RowsPart(prefabs, "Note");
        note.AddComponent<TweenPosition>();
        note.AddComponent<Notice>().note = note.AddComponent<UILabel>();
        Resources.SetAsset("Prefabs/UI/Note", note);

        GameObject go = new GameObject("MainMenu");
        go.SetActive(false);
        MainMenu menu = go.AddComponent<MainMenu>();
        menu.enabled = false;
        ControlUITV tv = go.AddComponent<ControlUITV>();
        tv.XCount = tv.YCount = 1;
        tv.buttons = new TVBtn[0];
        menu.levelBtns = new levelButton[0];
        menu.chapterbtnArr = new ChapterBtn[0];
        menu.AchieveList = RowsPanel(go, "AchieveList").transform;
        menu.MissionList = RowsPanel(go, "MissionList").transform;
        menu.prompt = RowsPart<UISprite>(go, "prompt");
        menu.missionFinishLabel = RowsPart<UILabel>(go, "missionFinishLabel");
        menu.achievementFinish = RowsPart<UILabel>(go, "achievementFinish");
        menu.achievementFinishLabel = RowsPart<UILabel>(go, "achievementFinishLabel");
        menu.readyPanel = RowsPanel(go, "readyPanel");
        menu.ChooselevelPanel = RowsPanel(go, "ChooselevelPanel");
        for (int i = 0; i <= 8; i++)
            typeof(MainMenu).GetField("leadfoolish_" + i + "Panel").SetValue(menu, RowsPanel(go, "leadfoolish_" + i + "Panel"));

        menu.dailyRewardPanel = RowsPanel(go, "dailyRewardPanel");
        RowsButton(menu.dailyRewardPanel, "Btn_takeReward", menu, "TakeDailyReward").gameObject.AddComponent<UISprite>();
        RowsPart<UILabel>(menu.dailyRewardPanel.transform.FindChild("Btn_takeReward").gameObject, "Label");
        menu.dailyrewardArr = new DailyRewardUI[7];
        for (int d = 0; d < 7; d++)
        {
            GameObject day = RowsPart(menu.dailyRewardPanel, "Day" + (d + 1));
            RowsPart<UISprite>(RowsPart(day, "backgrounds"), "jewelSprite");
            DailyRewardUI ui = menu.dailyrewardArr[d] = day.AddComponent<DailyRewardUI>();
            ui.haveTakeReward = RowsPart(day, "haveTakeReward");
            ui.jewelNumberLabel = RowsPart<UILabel>(day, "jewelNumberLabel");
            ui.lockObj = RowsPart(day, "lock");
        }

        menu.starboxrewardpanel = RowsPanel(go, "starboxrewardpanel");
        RowsButton(menu.starboxrewardpanel, "Btn_takeReward", menu, "TakeStarBoxReward").gameObject.AddComponent<UISprite>();
        RowsPart<UILabel>(menu.starboxrewardpanel.transform.FindChild("Btn_takeReward").gameObject, "btnLabel");
        RowsPart<UISprite>(menu.starboxrewardpanel, "bigBox");
        menu._20StarLabel = RowsPart<UILabel>(menu.starboxrewardpanel, "20");
        menu._40StarLabel = RowsPart<UILabel>(menu.starboxrewardpanel, "40");
        menu._60StarLabel = RowsPart<UILabel>(menu.starboxrewardpanel, "60");
        menu.currentLabel = RowsPart<UILabel>(menu.starboxrewardpanel, "current");
        menu.starewardSlider = RowsPart<UISlider>(menu.starboxrewardpanel, "slider");
        menu.starboxArr = new StarBoxUI[3];
        for (int i = 0; i < 3; i++)
        {
            StarBoxUI box = menu.starboxArr[i] = RowsPart<StarBoxUI>(menu.starboxrewardpanel, "box" + i);
            box.targetStarCount = 20 * (i + 1);
            box.rewardObj = RowsPart(box.gameObject, "reward");
            box.countlabel = RowsPart<UILabel>(box.gameObject, "count");
            box.boxSprite = RowsPart<UISprite>(box.gameObject, "box");
            box.boxSprite.gameObject.AddComponent<TweenRotation>();
        }

        menu.SelectRechargePanel = RowsPanel(go, "SelectRechargePanel");
        RechargeUI recharge = menu.SelectRechargePanel.AddComponent<RechargeUI>();
        recharge.noteLabel = RowsPart<UILabel>(menu.SelectRechargePanel, "note");
        recharge.myJewelNumber = RowsPart<UILabel>(menu.SelectRechargePanel, "jewels");
        recharge.checkOrderBtn = RowsPart(menu.SelectRechargePanel, "checkOrderBtn");
        recharge.priceLabels = new UILabel[0];

        go.SetActive(true);
        return menu;
    }

    // The shop with every part its inspector wires (labels, sprites, buttons, objects, sliders, TV
    // controls; arrays of ten, other arrays such as the skeletons empty), objects closed until the
    // shop shows them, and the pet entry of the role list that opens a pet's page.
    public static RoleShop PetShopEntry(int petId)
    {
        GameObject go = new GameObject("ShopManager");
        go.SetActive(false);
        ShopManager shop = go.AddComponent<ShopManager>();
        foreach (FieldInfo f in typeof(ShopManager).GetFields())
        {
            Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            bool wired = t == typeof(UILabel) || t == typeof(UISprite) || t == typeof(UIButton) || t == typeof(GameObject)
                || t == typeof(Transform) || t == typeof(SliderShowEffectUI) || t == typeof(ControlUITV);
            if (!f.FieldType.IsArray)
            {
                if (wired) f.SetValue(shop, RowsShopPart(go, f.Name, t));
                continue;
            }
            Array parts = Array.CreateInstance(t, wired ? 10 : 0);
            for (int i = 0; i < parts.Length; i++) parts.SetValue(RowsShopPart(go, f.Name + i, t), i);
            f.SetValue(shop, parts);
        }
        shop.weaponUpCloseBtn.onClick.Add(new EventDelegate(shop, "CloseWeaponLevelUpPanel"));

        RoleShop entry = RowsPart<RoleShop>(go, "pet" + petId);
        entry.gameObject.AddComponent<TweenScale>();
        entry.infoType = UiInfoType.PET;
        entry.petinfo = Global.foodielocation.getPetInfo(petId);
        entry.shopmanager = shop;
        entry.icon = RowsPart<UISprite>(entry.gameObject, "icon");
        entry.choose = RowsPart<UISprite>(entry.gameObject, "choose");
        entry.equip = RowsPart<UISprite>(entry.gameObject, "equip");
        go.SetActive(true);
        return entry;
    }

    static object RowsShopPart(GameObject shop, string name, Type t)
    {
        GameObject go = RowsPart(shop, name);
        if (t == typeof(Transform)) return go.transform;
        if (t == typeof(UILabel)) return go.AddComponent<UILabel>();
        if (t == typeof(UISprite)) return go.AddComponent<UISprite>();
        go.AddComponent<BoxCollider>();
        if (t == typeof(UIButton)) return go.AddComponent<UIButton>();
        if (t == typeof(GameObject))
        {
            go.SetActive(false);
            return go;
        }
        if (t == typeof(ControlUITV))
        {
            ControlUITV tv = go.AddComponent<ControlUITV>();
            tv.XCount = tv.YCount = 1;
            tv.buttons = new TVBtn[0];
            return tv;
        }
        SliderShowEffectUI slider = go.AddComponent<SliderShowEffectUI>();
        slider.sliderNameLabel = go.AddComponent<UILabel>();
        slider.lightgezi = new UISprite[10];
        slider.nextlightgezi = new UISprite[10];
        for (int i = 0; i < 10; i++)
        {
            slider.lightgezi[i] = RowsPart<UISprite>(go, "light" + i);
            slider.nextlightgezi[i] = RowsPart<UISprite>(go, "next" + i);
        }
        return slider;
    }
}
