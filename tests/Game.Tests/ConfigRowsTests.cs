/*
 * Drives the daily reward, the pet upgrade and the chapter star box through MainMenu's own panels
 * on a fresh persistent folder, then restarts to check what the save kept. Menu builds and wakes
 * the scene, and Restart drops the scene and Global's loaded data so that the next Menu reads the
 * save from disk again. Click and LastNotice stand in for a button press and for reading the
 * newest notice.
 */
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Jobs that the config and save rows (StreamingAssets) let a new player reach, run from the main
    // menu's own scripts.
    public class ConfigRowsTests : IDisposable
    {
        /// <summary>
        /// A field initializer runs for every test, since xUnit builds a new instance for each
        /// fact; Start also deletes the folder a previous test left.
        /// </summary>
        string dir = NewProcess.Start();

        public void Dispose()
        {
            // Restart clears Global before the folder is deleted, so no later test sees this
            // test's save.
            NewProcess.End(dir);
        }

        // The menu with its reward panels, and a pet's shop entry if petId > 0. The jobs start from
        // the panels the test opens, so MainMenu stays disabled: only its Awake runs, on waking.
        static MainMenu Menu(int petId)
        {
            MainMenu menu = Scenes.MenuRewards(Scenes.Menu());
            if (petId > 0) Scenes.MenuPet(menu, petId);
            menu.enabled = false;
            return Scenes.Wake(menu);
        }

        // A restart: the scene is gone and Global reads the save again when the menu wakes.
        static MainMenu Restart()
        {
            NewProcess.Restart();
            return Menu(0);
        }

        static void Click(GameObject panel)
        {
            // SendMessage calls OnClick by name on the button's components, the way a UI click
            // reaches it.
            panel.transform.FindChild("Btn_takeReward").SendMessage("OnClick");
        }

        static string LastNotice(MainMenu menu)
        {
            Notice[] notes = menu.GetComponentsInChildren<Notice>();
            // Takes the last Notice under the menu as the newest one; with no notice shown, the
            // index is -1 and this throws.
            return notes[notes.Length - 1].note.text;
        }

        [Fact]
        public void NewPlayerClaimsDayOneAndASecondClaimThatDayIsRefused()
        {
            NewProcess.NamedPlayer();
            MainMenu menu = Menu(0);
            menu.OpenDailyRewardPanel();
            Engine.Frames(10);
            Assert.Equal("签到", menu.dailyRewardPanel.transform.FindChild("Btn_takeReward").FindChild("Label").GetComponent<UILabel>().text);

            Click(menu.dailyRewardPanel);
            // The panel closes some time after the click; after 70 frames it must be hidden.
            Engine.Frames(70);
            Assert.False(menu.dailyRewardPanel.activeSelf);

            menu = Restart();
            // These values are read back from disk after the restart, so the first claim was
            // saved: 2500 coins and the counter moved on to 2.
            Assert.Equal(2500, Global.savedata.account.coin);
            Assert.Equal(2, Global.savedata.account.dailyreward);
            menu.OpenDailyRewardPanel();
            Engine.Frames(10);
            Click(menu.dailyRewardPanel);
            // A second claim on the same day only shows a refusal notice and leaves the coins at
            // 2500.
            Assert.Equal("今日已领取奖励", LastNotice(menu));
            Assert.Equal(2500, Global.savedata.account.coin);
        }

        [Fact]
        public void PetUpgradeChargesItsCostAndRaisesTheLevelAndIsRefusedWithTooFewCoins()
        {
            NewProcess.NamedPlayer();
            Global.savedata.buyPet(1);
            // Together with the later checks, this leaves 500 coins, fewer than the 1000 the
            // upgrade costs: 500 + 1000 added - 1000 charged = 500 after the restart.
            Global.savedata.updateMoney(-1500, 0);
            MainMenu menu = Menu(1);
            ShopManager shop = menu.shopmanager;
            Engine.Frame();
            shop.GetComponentInChildren<RoleShop>().OnClick();
            shop.OpenRoleLevelUpPanel();
            Assert.Equal("1000", shop.petupCostArr[0].text);

            shop.UpdatePetLevel(shop.petUpdateBtnObj[0]);
            // With too few coins the recharge panel opens, asking for the 1000-coin price, and the
            // pet stays at level 1.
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
            NewProcess.NamedPlayer();
            // Seven levels at three stars each give 21 stars, past the 20-star box; the label
            // shows them out of chapter 1's 40.
            for (int id = 1; id <= 7; id++) Global.savedata.InputScore(id, 1000, 3);
            MainMenu menu = Menu(0);
            menu.OpenStarBoxRewardPanel(new GameObject("1"));
            Engine.Frame();
            Assert.Equal("21/40", menu.currentLabel.text);

            Click(menu.starboxrewardpanel);
            // The second click on the same box is refused with a notice, so the box pays only
            // once: 2000 + 5000 coins after the restart.
            Click(menu.starboxrewardpanel);
            Assert.Equal("未获得指定星星数，无法领取！", LastNotice(menu));
            Restart();
            Assert.Equal(2000 + 5000, Global.savedata.account.coin);
            Assert.True(Global.savedata.isHaveTakenStarReward(1, 20));
        }
    }
}
