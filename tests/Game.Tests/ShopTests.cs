/*
 * Each test gets a fresh save directory from NewProcess.Start in a field initializer and hands it
 * back in Dispose. A test builds the menu, clicks with SendMessage("OnClick") as a player would,
 * runs frames, and calls NewProcess.Load before its asserts.
 */
using System;
using GSDKUnityLib.Pay;
using UnityEngine;
using Xunit;

// The main menu's shops, paid packs, achievements and lucky draw, clicked as a player would.
public class ShopTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so no two tests share a directory.
    /// </summary>
    string dir = NewProcess.Start();

    public void Dispose()
    {
        NewProcess.End(dir);
    }

    [Fact]
    public void BoughtWeaponIsPaidAndKeptAndOneTooDearIsRefused()
    {
        NewProcess.NamedPlayer();
        Global.savedata.InputScore(4, 100, 3); // weapons up to level 5's are open
        MainMenu menu = Scenes.Wake(Scenes.MenuShop(Scenes.Menu()));
        ShopManager shop = menu.shopmanager;
        Engine.Frame();

        shop.SetWeapon(Global.foodielocation.getWeaponInfo(2)); // the weapon list's entry click
        shop.buyBtn.SendMessage("OnClick");
        shop.SetWeapon(Global.foodielocation.getWeaponInfo(5));
        shop.buyBtn.SendMessage("OnClick");
        // The second purchase is refused and the recharge panel with auto-select opens instead.
        Assert.True(menu.SelectRechargePanel.activeSelf);

        NewProcess.Load();
        // Coins are 2000 - 800 = 1200, so only weapon 2 was paid for. A weapon id of 0 means
        // weapon 5 is not owned.
        Assert.Equal(2000 - 800, Global.savedata.account.coin);
        Assert.Equal(2, Global.savedata.getWeapon(2).id);
        Assert.Equal(0, Global.savedata.getWeapon(5).id);
    }

    [Fact]
    public void DiamondPackGrantsNothingUnpaidAndItsDiamondsWhenPaid()
    {
        NewProcess.NamedPlayer();
        MainMenu menu = Scenes.Wake(Scenes.Menu());
        Engine.Frame();
        menu.OpenRechargePanel();
        GameObject pack = menu.rechargeui.transform.FindChild("Buy1RMB").gameObject;
        GameObject ok = menu.enterRechargePanel.transform.FindChild("okBtn").gameObject;
        int rmb = Global.savedata.account.rmb;

        pack.SendMessage("OnClick");
        ok.SendMessage("OnClick");
        Engine.Frames(2); // the channel answers on a later frame: unpaid
        Assert.False(menu.enterRechargePanel.activeSelf);
        Assert.Equal(rmb, Global.savedata.account.rmb);

        // This second round has a successful pay answer, and it must add 40 diamonds.
        GSDKUnityLib.GSDK.Instance.SetPayAnswer(EPayResultStatus.SUCCESS);
        pack.SendMessage("OnClick");
        ok.SendMessage("OnClick");
        Engine.Frames(2);
        NewProcess.Load();
        Assert.Equal(rmb + 40, Global.savedata.account.rmb);
    }

    [Fact]
    public void FinishedAchievementPaysOnceAndAnUnfinishedOneIsRefused()
    {
        NewProcess.NamedPlayer();
        Global.savedata.InputScore(5, 100, 3); // five levels cleared: "Explorer" (5) is done, "Wolf hunter" (1) not
        MainMenu menu = Scenes.Wake(Scenes.MenuAchievements(Scenes.Menu()));
        Engine.Frame();
        GameObject explorer = null, wolves = null;
        foreach (AchievementUI a in menu.AchieveList.GetComponentsInChildren<AchievementUI>())
        {
            if (a.achieveInfo.id == 5) explorer = a.takeBtn.gameObject;
            if (a.achieveInfo.id == 1) wolves = a.takeBtn.gameObject;
        }
        int coin = Global.savedata.account.coin, rmb = Global.savedata.account.rmb;

        explorer.SendMessage("OnClick");
        Engine.Frames(60);
        // A second click after 60 frames must not pay again, and the unfinished one pays nothing.
        // So diamonds rise by 30 once and coins stay the same.
        explorer.SendMessage("OnClick");
        wolves.SendMessage("OnClick");
        NewProcess.Load();
        Assert.Equal(rmb + 30, Global.savedata.account.rmb);
        Assert.Equal(coin, Global.savedata.account.coin);
    }

    [Fact]
    public void FreeDrawAddsItsRewardsAndTheNextDrawThatDayIsCharged()
    {
        NewProcess.NamedPlayer();
        Global.savedata.SetAccountRandomRewardIdList("1,2"); // a pool of 7500 and 20000 coins
        MainMenu menu = Scenes.Wake(Scenes.MenuCards(Scenes.Menu()));
        Engine.Frame();
        GameObject card0 = menu.cardsList[0].gameObject, card1 = menu.cardsList[1].gameObject;

        menu.OpenLuckyDrawPanel();
        menu.startBtn.SendMessage("OnClick");
        Engine.Frames(180); // the cards turn, gather and deal out
        card0.SendMessage("OnClick");
        card1.SendMessage("OnClick");
        Engine.Frames(60);
        // 2000 + 7500 + 20000 = 29500 coins. Diamonds are still 10, so the first draw of the day
        // was free.
        Assert.Equal(2000 + 7500 + 20000, Global.savedata.account.coin);
        Assert.Equal(10, Global.savedata.account.rmb);

        card0.SendMessage("OnClick"); // the round is over: back to the start button
        menu.startBtn.SendMessage("OnClick");
        Engine.Frames(180);
        card0.SendMessage("OnClick");
        NewProcess.Load();
        // The second draw cost 5 diamonds (10 to 5), and its card added coins above 29500.
        Assert.Equal(5, Global.savedata.account.rmb);
        Assert.True(Global.savedata.account.coin > 29500);
    }
}
