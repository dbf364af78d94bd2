/*
 * Tests game logic that needs no server: MainMenu's weighted reward draw, Savedata's reshuffle of
 * the account's reward ids, and the progress bar of a mission row. Each test puts its own small
 * catalogue or progress entry into the shared Global tables and restores the originals in a
 * finally block, so a failed assertion does not leave test data behind for later tests. Objects
 * are built inactive and wired field by field before any of their scripts run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class OwnCodeTests
    {
        /// <summary>
        /// Builds a reward with only the fields a test passes; the others keep their defaults.
        /// </summary>
        static RandomReward Reward(int id, RandomRewardType type, int weight = 0, int infoId = 0, int weaponId = 0, int coinCount = 0)
        {
            RandomReward r = new RandomReward();
            r.id = id; r.type = type; r.weight = weight; r.infoId = infoId; r.weaponId = weaponId; r.coinCount = coinCount;
            return r;
        }

        [Fact]
        public void WeightedDrawFollowsTheWeightsAndRemovesWhatItDrew()
        {
            Engine.Reset();
            List<RandomReward> catalogue = Global.foodielocation.randomRewardList;
            string ids = Global.savedata.account.randomrewardlistid;
            // Weights 1, 2, 3 and 0 total 6, so a draw picks 901, 902 or 903 with chances 1/6, 2/6
            // and 3/6, and never 904.
            Global.foodielocation.randomRewardList = new List<RandomReward> {
                Reward(901, RandomRewardType.COIN, 1), Reward(902, RandomRewardType.COIN, 2),
                Reward(903, RandomRewardType.COIN, 3), Reward(904, RandomRewardType.COIN, 0) };
            Global.savedata.account.randomrewardlistid = "901,902,903,904";
            try
            {
                GameObject go = new GameObject("MainMenu");
                // Kept inactive so MainMenu's Awake does not run; only the two draw methods are
                // called.
                go.SetActive(false);
                MainMenu menu = go.AddComponent<MainMenu>();
                Dictionary<int, int> drawn = new Dictionary<int, int> { { 901, 0 }, { 902, 0 }, { 903, 0 }, { 904, 0 } };
                for (int i = 0; i < 6000; i++)
                {
                    // RandomListValue runs before every draw to refill the list, since a draw
                    // removes what it picked; each of the 6000 draws therefore chooses from all
                    // four.
                    menu.RandomListValue();
                    drawn[menu.GetRandomRewardByWeight().id]++;
                }
                // Expected counts are 6000 times 1/6, 2/6 and 3/6, that is 1000, 2000 and 3000,
                // each allowed 200 either way.
                Assert.InRange(drawn[901], 800, 1200);
                Assert.InRange(drawn[902], 1800, 2200);
                Assert.InRange(drawn[903], 2800, 3200);
                Assert.Equal(0, drawn[904]);

                menu.RandomListValue();
                // After one refill, three draws return 901, 902 and 903 once each, because each
                // draw removes its pick.
                HashSet<int> once = new HashSet<int> { menu.GetRandomRewardByWeight().id, menu.GetRandomRewardByWeight().id, menu.GetRandomRewardByWeight().id };
                Assert.Equal(new HashSet<int> { 901, 902, 903 }, once);
                // With only the zero-weight reward left, the draw returns a reward whose id is 0
                // rather than 904.
                Assert.Equal(0, menu.GetRandomRewardByWeight().id);
            }
            finally
            {
                Global.foodielocation.randomRewardList = catalogue;
                Global.savedata.account.randomrewardlistid = ids;
            }
        }

        [Fact]
        public void ShuffleSwapsInTheRewardsOfUnownedWeaponsAndPetsAndTheFallbackWhenAllRolesAreOwned()
        {
            NewProcess.Start();
            Global.CheckInfo();
            FoodieLocation fl = Global.foodielocation;
            Savedata sd = Global.savedata;
            // Every object the test replaces, kept in this order; the finally block reads them
            // back by index.
            object[] kept = { fl.weapons, fl.roles, fl.pets, fl.randomRewardList, sd.weapons, sd.roles, sd.pets, sd.account.randomrewardlistid };
            try
            {
                weaponInfo w1 = new weaponInfo(), w2 = new weaponInfo();
                w1.id = 1; w2.id = 2;
                Role r1 = new Role();
                r1.id = 1;
                Pet p1 = new Pet(), p2 = new Pet();
                p1.id = 1; p2.id = 2;
                petBag owned = new petBag();
                owned.id = 2;
                roleBag role = new roleBag();
                role.id = 1;
                fl.weapons = new List<weaponInfo> { w1, w2 };
                fl.roles = new List<Role> { r1 };
                fl.pets = new List<Pet> { p1, p2 };
                // The save owns weapon 1, role 1 and pet 2, so rewards 1, 2 and 3 in the account's
                // list all point at owned things.
                sd.weapons = new List<weaponBag> { new weaponBag(1, 1, 10) };
                sd.roles = new List<roleBag> { role };
                sd.pets = new List<petBag> { owned };
                // Rewards 4 (weapon 2) and 6 (pet 1) name unowned items, and reward 5 gives coins.
                fl.randomRewardList = new List<RandomReward> {
                    Reward(1, RandomRewardType.WEAPON, weaponId: 1), Reward(2, RandomRewardType.ROLE, infoId: 1),
                    Reward(3, RandomRewardType.PET, infoId: 2), Reward(4, RandomRewardType.WEAPON, weaponId: 2),
                    Reward(5, RandomRewardType.COIN, coinCount: 150000), Reward(6, RandomRewardType.PET, infoId: 1) };
                sd.account.randomrewardlistid = "1,2,3";

                sd.ShuffleRandomRewardIdToAccountListID();

                // Every owned reward is replaced: the weapon and pet rewards by rewards for
                // unowned items, and the role reward, with the only role owned, by the coin
                // reward, leaving 4,5,6.
                Assert.Equal("4,5,6", sd.account.randomrewardlistid);
            }
            finally
            {
                fl.weapons = (List<weaponInfo>)kept[0]; fl.roles = (List<Role>)kept[1]; fl.pets = (List<Pet>)kept[2];
                fl.randomRewardList = (List<RandomReward>)kept[3]; sd.weapons = (List<weaponBag>)kept[4];
                sd.roles = (List<roleBag>)kept[5]; sd.pets = (List<petBag>)kept[6];
                sd.SetAccountRandomRewardIdList((string)kept[7]);
            }
        }

        [Fact]
        public void MissionRowFillsItsBarToTheRecordedShareOfTheTarget()
        {
            Engine.Reset();
            Achieveprogress progress = new Achieveprogress();
            progress.name = "own-code mission"; progress.targetID = "7"; progress.count = 3;
            // Its name and target id equal those of the Achievement below, and its count of 3 is
            // what the row should show.
            Global.savedata.dailyprogress.Add(progress);
            try
            {
                GameObject row = new GameObject("row");
                row.SetActive(false);
                // The row stays inactive until every field is set, and is switched on only before
                // the frames run.
                MissionUI mission = row.AddComponent<MissionUI>();
                GameObject btn = new GameObject("takeBtn");
                btn.transform.SetParent(row.transform);
                btn.AddComponent<UISprite>();
                GameObject state = new GameObject("stateLabel");
                state.transform.SetParent(btn.transform);
                state.AddComponent<UILabel>();
                mission.takeBtn = btn.AddComponent<TVBtn>();
                mission.coinJewelSprite = row.AddComponent<UISprite>();
                mission.btnSateLabel = new GameObject("state").AddComponent<UILabel>();
                mission.sliderValueLabel = new GameObject("value").AddComponent<UILabel>();
                SliderShowEffectUI bar = new GameObject("bar").AddComponent<SliderShowEffectUI>();
                // Ten cells each for the lit layer and the next layer.
                bar.lightgezi = new UISprite[10];
                bar.nextlightgezi = new UISprite[10];
                for (int i = 0; i < 10; i++)
                {
                    bar.lightgezi[i] = new GameObject("cell").AddComponent<UISprite>();
                    bar.nextlightgezi[i] = new GameObject("next").AddComponent<UISprite>();
                }
                mission.progressSlider = bar;
                Achievement info = new Achievement();
                info.id = 9001; info.name = "own-code mission"; info.targetid = "7"; info.targetcount = 5; info.rewardid = -1;
                mission.achieveInfo = info;

                row.SetActive(true);
                // 90 frames give the bar's fill time to settle.
                Engine.Frames(90);

                // A count of 3 out of targetcount 5 fills 3/5 of 10 cells, so cells 0 to 5 are
                // full and cells 6 to 9 empty.
                Assert.Equal("3/5", mission.sliderValueLabel.text);
                for (int i = 0; i < 10; i++)
                    Assert.Equal(i < 6 ? 1f : 0f, Math.Min(bar.lightgezi[i].fillAmount, 1f), 3);
                Assert.Equal(0f, bar.nextlightgezi[0].fillAmount);
            }
            finally
            {
                // Removes the added entry so the shared progress list is as it was for later
                // tests.
                Global.savedata.dailyprogress.Remove(progress);
            }
        }
    }
}
