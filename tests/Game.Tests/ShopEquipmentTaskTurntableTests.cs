/*
 * Tests the shop, equipment, task and turntable screens by driving the game with scripted clicks
 * and waits. Each test seeds saved data through Prepared, starts a run with a command script, and
 * then does two things: it checks the text of the panel tree returned by Then, and it checks the
 * MusicPlayerData instance got from Static. The tests read that instance again after later clicks
 * and expect the changed values. After a new run.Start they fetch it once more. Spin and
 * TableAngle follow the wheel frame by frame, Cards and Count turn output into comparable values,
 * and every test ends by asserting no errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    // Issue 7: the shop, equipment, task and turntable screens, each opened from its button.
    public class ShopEquipmentTaskTurntableTests
    {
        private const string Shop = "click MusicMainPanel(Clone)/BtnShop2";
        private const string ShopTip = "show MusicShopPanel2(Clone)/Tip";
        /// <summary>
        /// The notice shown when the board has no free slot, both for a bought card and for an ad
        /// card.
        /// </summary>
        private const string NoSpace = "没有多余空位";

        [Fact]
        public void ShopSellsCardsForGoldAndDiamondsAndPropsThatSetTheirPercent()
        {
            // Cards reads the four slots after the colon; two are empty (0), so exactly two cards
            // fit before the board is full.
            using var run = Prepared(d =>
            {
                d.gold = 5300UL;
                d.diamond = 12UL;
                d.cardGameRoleLevel = 6;
                d.cardGameData = "4|6:1|1|0|0";
            });
            var s = run.Start("wait 6", Shop);
            dynamic data = s.Static("MusicPlayerData", "Instance");
            // 40 card rows and 10 prop rows; once props are open the card list is inactive.
            Assert.Equal(40, Count(s.Then("show ScrollViewCard"), "CardItem(Clone)/TxtLevel"));
            Assert.Equal(10, Count(s.Then("click BtnProp", "show ScrollViewProp"), "PropItem(Clone)/ImageProp"));
            Assert.Contains("no active object", s.Then("show ScrollViewCard"));

            // At car level 6 cards 1 and 2 sell for gold, 3 and 4 for diamonds.
            string card = s.Then("click BtnCard", "click CardItem(Clone)#1/BtnGet", "show CardItem(Clone)#1/BtnGet");
            // Card 1 cost 100 gold, and its shown price then becomes 120, 100 * 1.2.
            Assert.Equal(5200UL, (ulong)data.gold);
            Assert.Equal("0|1|1|1", Cards(data));
            Assert.Contains("Gold/Txt  text=\"120\"", card);
            s.Then("click CardItem(Clone)#3/BtnGet");
            // Card 3 cost 9 diamonds (12 to 3) and put a 3 in the last empty slot, so the board is
            // full.
            Assert.Equal(3UL, (ulong)data.diamond);
            Assert.Equal("1|1|1|3", Cards(data));

            // Card 2 is refused for space and card 4 for its diamond price; neither refusal
            // charges anything.
            Assert.Contains(NoSpace, s.Then("click CardItem(Clone)#2/BtnGet", ShopTip));
            Assert.Contains("钻石不足", s.Then("click CardItem(Clone)#4/BtnGet", ShopTip));
            Assert.Equal(5200UL, (ulong)data.gold);
            Assert.Equal(3UL, (ulong)data.diamond);

            // The cheapest buyable prop sorts first: sale level 1 for 5k.
            s.Then("click BtnProp", "click PropItem(Clone)#1/BtnGet");
            // The sale prop cost 5000 gold (5200 to 200): salePer becomes 5 and roleShopLevel
            // reads 2|1.
            Assert.Equal(5, (int)data.salePer);
            Assert.Equal("2|1", (string)data.roleShopLevel);
            Assert.Equal(200UL, (ulong)data.gold);
            string props = s.Then("show ScrollViewProp");
            // Only the bought prop shows Unlock. The next costs 20k, which 200 gold can't pay, so
            // gold and earningPer stay as they were.
            Assert.Equal(1, Count(props, "BtnGet/Unlock"));
            Assert.Contains("Gold/Txt  text=\"20k\"", props);
            Assert.Contains("金币不足", s.Then("click PropItem(Clone)#1/BtnGet", ShopTip));
            Assert.Equal(200UL, (ulong)data.gold);
            Assert.Equal(0, (int)data.earningPer);

            // 100 * 1.2^1 less 5 %.
            Assert.Contains("Gold/Txt  text=\"114\"", s.Then("click BtnCard", "show CardItem(Clone)#1/BtnGet"));
            Assert.Empty(s.Errors);
        }

        [Fact]
        public void CardPriceAndPropLevelsFollowTheSavedCountsAndAnEarningPropRaisesItsLevel()
        {
            // 40 purchase counts, card 1 bought 3 times; roleShopLevel 3|1 means sale levels 1 and
            // 2 are bought.
            using var run = Prepared(d =>
            {
                d.gold = 10000UL;
                d.cardGameShopDataTimes = "3" + string.Concat(Enumerable.Repeat("|0", 39));
                d.salePer = 10;
                d.roleShopLevel = "3|1";
            });
            var s = run.Start("wait 6", Shop);
            dynamic data = s.Static("MusicPlayerData", "Instance");
            // 100 * 1.2^3 less 10 % = 155.52.
            Assert.Contains("Gold/Txt  text=\"155\"", s.Then("show CardItem(Clone)#1/BtnGet"));

            // Sale 1-2 bought, sale 3 and earning 1 buyable, the rest locked.
            string props = s.Then("click BtnProp", "show ScrollViewProp");
            // Of the 10 props, 2 are bought, 6 are locked and 2 are buyable; row #1 is the earning
            // prop at 10k.
            Assert.Equal(2, Count(props, "BtnGet/Unlock"));
            Assert.Equal(6, Count(props, "BtnGet/Lock"));
            Assert.Contains("PropItem(Clone)/BtnGet/Gold/Txt  text=\"10k\"", s.Then("show PropItem(Clone)#1"));

            s.Then("click PropItem(Clone)#1/BtnGet");
            // Buying it moves only the second field of roleShopLevel, and salePer keeps 10.
            Assert.Equal(120, (int)data.earningPer);
            Assert.Equal(10, (int)data.salePer);
            Assert.Equal("3|2", (string)data.roleShopLevel);
            props = s.Then("show ScrollViewProp");
            // Three bought now, and a 40k price appears.
            Assert.Equal(3, Count(props, "BtnGet/Unlock"));
            Assert.Contains("Gold/Txt  text=\"40k\"", props);
            Assert.Empty(s.Errors);
        }

        [Fact]
        public void AdCardLandsOnTheBoardOrShowsTheFullBoardNotice()
        {
            using var run = Prepared(d =>
            {
                // One empty slot, so only the first ad reply can place a card.
                d.cardGameRoleLevel = 8;
                d.cardGameData = "4|8:1|1|1|0";
            });
            // At car level 8 card 3 is offered for an ad; off a device the ad button reports 1.
            var s = run.Start("wait 6", Shop, "click CardItem(Clone)#3/BtnGet");
            dynamic data = s.Static("MusicPlayerData", "Instance");
            // The first reply puts a 3 in the empty slot. The second finds none, shows the notice
            // and leaves cardGameData unchanged.
            s.Reply("11");
            Assert.Equal("4|8:1|1|1|3", (string)data.cardGameData);
            s.Reply("11");
            Assert.Contains(NoSpace, s.Then(ShopTip));
            Assert.Equal("4|8:1|1|1|3", (string)data.cardGameData);
            Assert.Empty(s.Errors);
        }

        [Fact]
        public void EquipmentTurnsItsCarouselsEquipsAnOwnedCarAndBuysABulletOnce()
        {
            using var run = Prepared(d =>
            {
                d.cardGameRoleLevel = 2;
                d.diamond = 45UL;
            });
            var s = run.Start("wait 6", "click MusicMainPanel(Clone)/BtnStart", "wait 1", "click MusicRunPanel(Clone)/BtnEquipment");
            dynamic data = s.Static("MusicPlayerData", "Instance");
            Assert.Contains("TankTf/Name  text=\"1级车\"", s.Then("show TankTf"));
            // Left steps forward from car 1 to car 2, which is usable at car level 2 and shows
            // progress 0.05.
            string second = s.Then("click TankTf/Left", "show TankTf");
            Assert.Contains("TankTf/Name  text=\"2级车\"", second);
            Assert.Contains("TankTf/Progress  fill=0.05", second);
            Assert.Contains("TankTf/BtnGet/CanUse", second);
            Assert.Contains("TankTf/Name  text=\"1级车\"", s.Then("click TankTf/Right", "show TankTf"));

            // Car 6 is locked at car level 2: a tap does nothing.
            string locked = s.Then("click TankTf/Left", "click TankTf/Left", "click TankTf/Left", "click TankTf/Left", "click TankTf/Left", "click TankTf/BtnGet", "show TankTf");
            // Five Lefts from car 1 reach car 6, whose button shows LockIt; the tap keeps
            // selectRole at 0.
            Assert.Contains("TankTf/Name  text=\"6级车\"", locked);
            Assert.Contains("TankTf/BtnGet/LockIt", locked);
            Assert.Equal(0, (int)data.selectRole);

            // Four Rights return to car 2. Equipping it stores its zero-based index 1 and closes
            // the panel.
            s.Then("click TankTf/Right", "click TankTf/Right", "click TankTf/Right", "click TankTf/Right", "click TankTf/BtnGet");
            Assert.Equal(1, (int)data.selectRole);
            Assert.Contains("no active object", s.Then("show MusicEquipmentPanel(Clone)"));

            string bullet = s.Then("click MusicRunPanel(Clone)/BtnEquipment", "click BtnBullet", "click BulletTf/Left", "show BulletTf");
            Assert.Contains("BulletTf/Name  text=\"爆炸弹\"", bullet);
            Assert.Contains("BulletTf/Diamond/Txt  text=\"20\"", bullet);
            s.Then("click BulletTf/BtnGet");
            // The first tap only buys: 45 to 25 diamonds and the second flag of assistRoleList
            // set, with selectAssist unchanged. The second tap equips without a charge and closes
            // the panel.
            Assert.Equal(25UL, (ulong)data.diamond);
            Assert.Equal("1|1|0|0|0", (string)data.assistRoleList);
            Assert.Equal(0, (int)data.selectAssist);
            s.Then("click BulletTf/BtnGet");
            Assert.Equal(25UL, (ulong)data.diamond);
            Assert.Equal(1, (int)data.selectAssist);
            Assert.Contains("no active object", s.Then("show MusicEquipmentPanel(Clone)"));
            Assert.Empty(s.Errors);
        }

        [Fact]
        public void TasksPayAFinishedDailyTaskAndAReachedAchievementOnce()
        {
            using var run = Prepared(d =>
            {
                // 20 merges finish daily 1, and 1 of 3 ads leaves daily 2 open.
                // cardGameHadDateTimes holds 40 counts, the first of them 5.
                d.mergeCount = 20;
                d.AdCount = 1;
                d.cardGameHadDateTimes = "5" + string.Concat(Enumerable.Repeat("|0", 39));
            });
            var s = run.Start("wait 6", "click MusicMainPanel(Clone)/BtnTask");
            dynamic data = s.Static("MusicPlayerData", "Instance");
            // Rows are picked by #n in list order, so after a claim the same number can name
            // another task.
            const string Day = "ScrollViewDay/Viewport/Content/Item(Clone)";
            const string Achieve = "ScrollViewAchieve/Viewport/Content/Item(Clone)";

            // Daily 1 (20 merges) pays 2000 gold, once; daily 2 (1 of 3 ads) pays nothing.
            string day = s.Then("click " + Day + "#1/BtnGet", "click " + Day + "#1/BtnGet", "click " + Day + "#2/BtnGet", "show ScrollViewDay");
            Assert.Equal(2000UL, (ulong)data.gold);
            Assert.Equal(0UL, (ulong)data.diamond);
            Assert.Contains("Item(Clone)/BtnGet/HadIt", day);
            Assert.Contains("Item(Clone)/ProgressTxt  text=\"(1/3)\"", day);

            // Achievement 1 (five level-1 cars) pays 2 diamonds once and sorts below the rest.
            s.Then("click BtnAchievement", "click " + Achieve + "#1/BtnGet");
            // Claimed achievement 1 drops to #40 and the level-2 car row becomes #1; clicking both
            // again pays nothing.
            Assert.Equal(2UL, (ulong)data.diamond);
            Assert.Contains("Name  text=\"收集2级车\"", s.Then("show " + Achieve + "#1"));
            string last = s.Then("show " + Achieve + "#40");
            Assert.Contains("Name  text=\"收集1级车\"", last);
            Assert.Contains("BtnGet/HadIt", last);
            s.Then("click " + Achieve + "#1/BtnGet", "click " + Achieve + "#40/BtnGet");
            Assert.Equal(2UL, (ulong)data.diamond);

            // Daily 2 set to pay 5 gold and now finished: its own claim is marked, so it pays once.
            s.Static("EnvUIAssistResource", "UiTaskEveryDayItem")["2"].Gold = "5";
            data.AdCount = 3;
            s.Then("click MusicTaskPanel(Clone)/BtnClose", "click MusicMainPanel(Clone)/BtnTask", "click " + Day + "#2/BtnGet", "click " + Day + "#2/BtnGet");
            // 2000 + 5: the second click pays nothing, and AdGet 1 marks daily 2 as claimed.
            Assert.Equal(2005UL, (ulong)data.gold);
            Assert.Equal(1, (int)data.AdGet);
            Assert.Empty(s.Errors);
        }

        [Fact]
        public void TurntableSpinTakesFiveDiamondsAndItsRewardPaysTheSlotItStopsOn()
        {
            using var run = Prepared(d =>
            {
                // 4 diamonds is one short of a spin's 5.
                d.diamond = 4UL;
                d.turntable = 0;
                d.turntableTime = DateTime.Now.AddDays(-2).ToString();
            });
            const string Spin = "click MusicTurntablePanel(Clone)/BtnGet";
            var s = run.Start("wait 6", "click MusicMainPanel(Clone)/BtnRotary");
            dynamic data = s.Static("MusicPlayerData", "Instance");
            // A day after the last reset the main panel gives the free spins back.
            Assert.Contains("TxtFreeCount  text=\"6 / 6\"", s.Then("show MusicTurntablePanel(Clone)/Free"));
            // The free count shows 6 / 6, yet the spin is refused and no diamonds are taken.
            Assert.Contains("钻石不足", s.Then(Spin, "show MusicTurntablePanel(Clone)/Tip"));
            Assert.Equal(4UL, (ulong)data.diamond);
            data.diamond = 9UL;
            data.Save();

            // A new start reads the saved 9 diamonds, and the spin takes 5, leaving 4.
            s = run.Start("wait 6", "click MusicMainPanel(Clone)/BtnRotary", Spin, "wait 3", "show MusicTurntableRewardPanel(Clone)");
            data = s.Static("MusicPlayerData", "Instance");
            Assert.Equal(4UL, (ulong)data.diamond);
            Assert.Contains("MusicTurntableRewardPanel(Clone)/BtnGet", s.Output);
            // The wheel rests on a multiple of 60° across six slots; for example 240° is slot 4.
            float angle = TableAngle(s);
            int slot = (int)Math.Round(angle / 60f);
            Assert.Equal(slot * 60f, angle);

            // These values are read after the spin's charge, so the differences below hold only
            // the reward.
            ulong gold = data.gold;
            ulong diamond = data.diamond;
            int output5 = data.output5Time;
            int output2 = data.output2Time;
            ulong output = data.cardGameOutput;
            s.Then("click MusicTurntableRewardPanel(Clone)/BtnGet");
            // paid[k] is the change slot k would cause, and only the entry for the slot the wheel
            // stopped on is compared. For example, at 120° slot 2 must add output * 86400 gold,
            // and at 0° output5Time must rise by 180.
            var paid = new[]
            {
                (ulong)((int)data.output5Time - output5),
                (ulong)data.diamond - diamond,
                (ulong)data.gold - gold,
                (ulong)((int)data.output2Time - output2),
                (ulong)data.diamond - diamond,
                (ulong)data.gold - gold,
            };
            var expected = new[] { 180UL, 10UL, output * 86400, 180UL, 30UL, output * 14400 };
            Assert.Equal(expected[slot], paid[slot]);
            Assert.Contains("no active object", s.Then("show MusicTurntableRewardPanel(Clone)"));
            Assert.Empty(s.Errors);
        }

        [Fact]
        public void EverySpinInOneOpeningStopsOnItsSlotWithoutAJump()
        {
            // 200 diamonds pay for up to 40 spins: at most 20 in the loop plus the measured one.
            using var run = Prepared(d => d.diamond = 200UL);
            var s = run.Start("wait 6", "click MusicMainPanel(Clone)/BtnRotary");
            // Spin until the wheel rests off slot 0, so the next spin starts from a turned wheel.
            for (int i = 0; i < 20 && TableAngle(s) == 0f; i++)
            {
                Spin(s);
            }
            Assert.NotEqual(0f, TableAngle(s));

            List<float> angles = Spin(s);
            float biggest = 0f;
            for (int i = 1; i < angles.Count; i++)
            {
                // The difference is wrapped into -180..180 before abs, so crossing 0° counts as a
                // small step: 350 then 10 gives (-340 % 360 + 540) % 360 - 180 = 20.
                float step = Math.Abs(((angles[i] - angles[i - 1]) % 360f + 540f) % 360f - 180f);
                biggest = Math.Max(biggest, step);
            }
            // A frame turns the wheel at most (1800 + 300) / 120 degrees.
            Assert.InRange(biggest, 1f, 18f);
            // The measured spin also stops on a slot boundary.
            Assert.Equal(0f, angles[^1] % 60f);
            Assert.Empty(s.Errors);
        }

        // Spins once, frame by frame, collecting the wheel's angle, then takes the reward.
        private static List<float> Spin(Started s)
        {
            // Starts with the resting angle so the first step is measured too; 150 frames of
            // 0.0167 s cover about 2.5 s and give 151 angles.
            var angles = new List<float> { TableAngle(s) };
            s.Then("click MusicTurntablePanel(Clone)/BtnGet");
            for (int frame = 0; frame < 150; frame++)
            {
                angles.Add(TableAngle(s));
                s.Then("wait 0.0167");
            }
            // Claiming closes the reward panel, as the turntable reward test checks, so the next
            // Spin can click the wheel's button again.
            s.Then("click MusicTurntableRewardPanel(Clone)/BtnGet");
            return angles;
        }

        private static float TableAngle(Started s)
        {
            // Unity's localEulerAngles.z is in degrees, 0 up to 360.
            dynamic panel = s.Static("UIManagerCtl", "Instance").GetPanel("MusicTurntablePanel");
            return panel.transform.Find("Node/TableImg").localEulerAngles.z;
        }

        // A first start for the data folder, then the test's data (guide done, no income so that
        // gold moves only by what the test does), saved for the next start.
        private static GameRun Prepared(Action<dynamic> set)
        {
            // The caller disposes the run, as every test does with using.
            var run = new GameRun();
            run.Prepare(data =>
            {
                // earningPer is zeroed before the test's setter runs, so a test can still set its
                // own value.
                data.earningPer = 0;
                set(data);
            });
            return run;
        }

        // The board's slots in ascending order (a card lands in a random free slot).
        private static string Cards(dynamic data)
        {
            // Keeps the slots after the colon and sorts them as numbers: "4|6:1|1|1|0" gives
            // "0|1|1|1".
            string slots = ((string)data.cardGameData).Split(':')[1];
            return string.Join("|", slots.Split('|').OrderBy(int.Parse));
        }

        private static int Count(string output, string text)
        {
            // Escaped so that "(Clone)" matches literally; counts non-overlapping occurrences.
            return Regex.Matches(output, Regex.Escape(text)).Count;
        }
    }
}
