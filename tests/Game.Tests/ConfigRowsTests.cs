using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Jobs that the config and save rows (StreamingAssets) let a new player reach, run from the main
    // menu's own scripts.
    public class ConfigRowsTests : IDisposable
    {
        string dir = NewProcess.Start();

        public void Dispose()
        {
            NewProcess.Forget();
            Directory.Delete(dir, true);
        }

        // A restart: the scene is gone and Global reads the save again when the menu wakes.
        static MainMenu Restart()
        {
            Engine.Reset();
            NewProcess.Forget();
            return Scenes.RowsMenu();
        }

        // A player who has named himself, as the menu asks before anything else.
        static void NamedPlayer()
        {
            Global.CheckInfo();
            Global.savedata.inPutNickName("Piggy");
        }

        static void Click(GameObject panel)
        {
            panel.transform.FindChild("Btn_takeReward").SendMessage("OnClick");
        }

        static string LastNotice(MainMenu menu)
        {
            Notice[] notes = menu.GetComponentsInChildren<Notice>();
            return notes[notes.Length - 1].note.text;
        }

        [Fact]
        public void NewPlayerClaimsDayOneAndASecondClaimThatDayIsRefused()
        {
            NamedPlayer();
            MainMenu menu = Scenes.RowsMenu();
            menu.OpenDailyRewardPanel();
            Engine.Frames(10);
            Assert.Equal("签到", menu.dailyRewardPanel.transform.FindChild("Btn_takeReward").FindChild("Label").GetComponent<UILabel>().text);

            Click(menu.dailyRewardPanel);
            Engine.Frames(70);
            Assert.False(menu.dailyRewardPanel.activeSelf);

            menu = Restart();
            Assert.Equal(2500, Global.savedata.account.coin);
            Assert.Equal(2, Global.savedata.account.dailyreward);
            menu.OpenDailyRewardPanel();
            Engine.Frames(10);
            Click(menu.dailyRewardPanel);
            Assert.Equal("今日已领取奖励", LastNotice(menu));
            Assert.Equal(2500, Global.savedata.account.coin);
        }

        [Fact]
        public void PetUpgradeChargesItsCostAndRaisesTheLevelAndIsRefusedWithTooFewCoins()
        {
            NamedPlayer();
            Global.savedata.buyPet(1);
            Global.savedata.updateMoney(-1500, 0);
            MainMenu menu = Scenes.RowsMenu();
            RoleShop entry = Scenes.PetShopEntry(1);
            ShopManager shop = entry.shopmanager;
            Engine.Frame();
            entry.OnClick();
            shop.OpenRoleLevelUpPanel();
            Assert.Equal("1000", shop.petupCostArr[0].text);

            shop.UpdatePetLevel(shop.petUpdateBtnObj[0]);
            Assert.True(menu.SelectRechargePanel.activeSelf);
            Assert.Equal(1000, menu.SelectRechargePanel.GetComponent<RechargeUI>().payCOINPrice);
            Assert.Equal(1, Global.savedata.getPet(1).attlevel);

            Global.savedata.updateMoney(1000, 0);
            shop.UpdatePetLevel(shop.petUpdateBtnObj[0]);
            Assert.Equal("Lv2", shop.petCurretLevelLabel[0].text);
            Restart();
            Assert.Equal(500, Global.savedata.account.coin);
            Assert.Equal(2, Global.savedata.getPet(1).attlevel);
        }

        [Fact]
        public void SevenThreeStarLevelsPayTheChapterTwentyStarBoxOnce()
        {
            NamedPlayer();
            for (int id = 1; id <= 7; id++) Global.savedata.InputScore(id, 1000, 3);
            MainMenu menu = Scenes.RowsMenu();
            menu.OpenStarBoxRewardPanel(new GameObject("1"));
            Engine.Frame();
            Assert.Equal("21/40", menu.currentLabel.text);

            Click(menu.starboxrewardpanel);
            Click(menu.starboxrewardpanel);
            Assert.Equal("未获得指定星星数，无法领取！", LastNotice(menu));
            Restart();
            Assert.Equal(2000 + 5000, Global.savedata.account.coin);
            Assert.True(Global.savedata.isHaveTakenStarReward(1, 20));
        }
    }
}
