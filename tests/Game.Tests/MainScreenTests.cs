using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    // Issue 5: the main screen and the car board. Slots sit 220 apart from (-220, 620), row by row;
    // the recycle bin is at (0, 0). A drag's source is an active card by path (DgItem(Clone) is
    // the first in the board's order), its target a card's path or a point.
    public class MainScreenTests
    {
        private const string Main = "MusicMainPanel(Clone)";
        private const string Card = "DgItem(Clone)";

        [Fact]
        public void MainScreenShowsGoldDiamondsOutputAndLevelAndPaysTheOutputEveryTwoSeconds()
        {
            using var run = new GameRun();
            var started = run.StartMain(d =>
            {
                d.gold = 500UL;
                d.diamond = 7UL;
                d.gameLevel = 2;
                d.exp = 20UL;
                d.expLevel = 2;
                d.cardGameData = "4|3:3|2|1|0";
            }, "show " + Main);
            dynamic data = started.Static("MusicPlayerData", "Instance");
            ulong gold = data.gold;
            Assert.Equal(gold.ToString(), Text(started.Output, "GoldNode/Txt"));
            Assert.Equal("7", Text(started.Output, "DiamondNode/Txt"));
            // Cars 3, 2 and 1 make 5 + 3 + 2 a second.
            Assert.Equal("10", Text(started.Output, "TxtOutput"));
            Assert.Equal("100%", Text(started.Output, "TxtOutputPer"));
            Assert.Equal("关卡2", Text(started.Output, "BtnStart/Level"));
            Assert.Equal("2", Text(started.Output, "ExpNode/TxtExpLevel"));

            string later = started.Then("wait 2.1", "show " + Main + "/GoldNode");
            Assert.Equal(gold + 20, (ulong)data.gold);
            Assert.Equal((gold + 20).ToString(), Text(later, "GoldNode/Txt"));
            Assert.Empty(started.Errors);
        }

        [Fact]
        public void QuickBuyPlacesACarForItsPriceAndAFullBoardShowsTheNotice()
        {
            using var run = new GameRun();
            var started = run.StartMain(d =>
            {
                d.gold = 1000UL;
                NoIncome(d);
                // Four level-1 cars owned; the fifth reaches the first achievement.
                d.cardGameHadDateTimes = "4" + string.Concat(Enumerable.Repeat("|0", 39));
            }, "show " + Main + "/BtnTask");
            dynamic data = started.Static("MusicPlayerData", "Instance");
            Assert.DoesNotContain("BtnTask/Img", started.Output);

            string bought = started.Then("click " + Main + "/AddBtn", "show " + Main);
            Assert.Equal(900UL, (ulong)data.gold);
            Assert.Equal(3, Cars(data));
            Assert.Equal("120", Text(bought, "AddBtn/GoldTxt"));
            Assert.Contains("BtnTask/Img", bought);

            started.Then("click " + Main + "/AddBtn");
            Assert.Equal(780UL, (ulong)data.gold);
            Assert.Equal("1|1|1|1", Slots(data));

            string full = started.Then("click " + Main + "/AddBtn", "show " + Main + "/Tip");
            Assert.Equal("没有多余空位", Text(full, "MusicTipGadget(Clone)/Txt"));
            Assert.Equal(780UL, (ulong)data.gold);
            Assert.Equal("1|1|1|1", Slots(data));
            Assert.Empty(started.Errors);

            // Where numbers are written with a decimal comma, the table's "1.2" still raises the price by a fifth.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using var commaRun = new GameRun();
                var comma = commaRun.StartMain(d => d.gold = 1000UL, "click " + Main + "/AddBtn", "show " + Main + "/AddBtn");
                Assert.Equal("120", Text(comma.Output, "AddBtn/GoldTxt"));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void DraggedCarMergesOntoAnEqualCarSwapsWithAnotherMovesToAnEmptySlotAndIsSoldInTheBin()
        {
            using var run = new GameRun();
            var started = run.StartMain(d =>
            {
                NoIncome(d);
                d.cardGameData = "4|3:1|1|3|0";
            });
            dynamic data = started.Static("MusicPlayerData", "Instance");

            // The first level-1 car onto the second: a level-2 car after the merge effect.
            started.Then("drag " + Card + " " + Card + "#2", "wait 0.6");
            Assert.Equal("0|2|3|0", Slots(data));
            Assert.Equal(1, (int)data.mergeCount);
            Assert.Equal(4UL, (ulong)data.exp);

            // The level-2 car onto the level-3 one: they swap.
            started.Then("drag " + Card + " 220 620");
            Assert.Equal("0|3|2|0", Slots(data));

            // The level-2 car, now in slot 3, to the empty slot 1.
            started.Then("drag " + Card + " -220 620");
            Assert.Equal("2|3|0|0", Slots(data));

            // The level-3 car into the bin.
            ulong gold = data.gold;
            started.Then("drag " + Card + " 0 0");
            Assert.Equal("2|0|0|0", Slots(data));
            Assert.Equal(gold + 140, (ulong)data.gold);
            Assert.Equal(1, (int)data.mergeCount);
            Assert.Empty(started.Errors);
        }

        [Fact]
        public void CarMovedToAnEmptySlotMergesInTheSameRun()
        {
            using var run = new GameRun();
            var started = run.StartMain(d =>
            {
                NoIncome(d);
                d.cardGameData = "4|1:1|1|0|0";
            }, "drag DgNode/DgItem(Clone)#1 BgNode/BgItem(Clone)#3", "wait 2");
            dynamic data = started.Static("MusicPlayerData", "Instance");
            Assert.Equal("0|1|1|0", Slots(data));

            // Dropped on a slot, the car is asked of what lies under it: a slot holds no car.
            started.Then("drag DgNode/DgItem(Clone)#1 DgNode/DgItem(Clone)#2", "wait 2");
            Assert.Equal("0|0|2|0", Slots(data));
            Assert.Empty(started.Errors);
        }

        [Fact]
        public void GiftBoxDropsEveryTwentySecondsOnceALevelTwoCarExistsAndOpensIntoACarOnClick()
        {
            using var run = new GameRun();
            // Two level-1 cars: no box.
            var started = run.StartMain(null, "wait 21");
            dynamic data = started.Static("MusicPlayerData", "Instance");
            Assert.Equal(2, Count(started.Then("show DgNode"), Card));

            // They merge into a level-2 car; 20 s later a box lands on an empty slot.
            started.Then("drag " + Card + " " + Card + "#2", "wait 19");
            Assert.Equal(1, Count(started.Then("show DgNode"), Card));
            started.Then("wait 2");
            Assert.Equal(2, Count(started.Then("show DgNode"), Card));

            // Below a top car of level 2 the box opens into a level-1 car.
            started.Then("click " + Card + "#2", "wait 0.1");
            string slots = Slots(data);
            Assert.Equal(new[] { "0", "0", "1", "2" }, slots.Split('|').OrderBy(s => s));
            Assert.StartsWith("1|1|", (string)data.cardGameHadDateTimes);
            Assert.Empty(started.Errors);
        }

        [Fact]
        public void NewTopCarOpensTheUnlockPanelAndAnExpLevelOpensRewardsWhoseGetGrowsTheBoard()
        {
            using var run = new GameRun();
            var started = run.StartMain(d => d.exp = 16UL, "drag " + Card + " " + Card + "#2", "wait 1",
                "show MusicUnLockCardPanel(Clone)", "show MusicExpRewardsPanel(Clone)");
            dynamic data = started.Static("MusicPlayerData", "Instance");
            Assert.Equal("Lv.2", Text(started.Output, "MusicUnLockCardPanel(Clone)/TxtLevel"));
            Assert.Equal("3", Text(started.Output, "MusicUnLockCardPanel(Clone)/TxtDiamond"));
            Assert.Equal(2, (int)data.cardGameRoleLevel);
            // 16 + 4 for the level-2 car: exp level 2, whose reward is a slot.
            Assert.Equal("2", Text(started.Output, "MusicExpRewardsPanel(Clone)/TxtLevel"));
            Assert.Equal("1", Text(started.Output, "MusicExpRewardsPanel(Clone)/TxtCount"));

            started.Then("click MusicUnLockCardPanel(Clone)/BtnGet");
            Assert.Equal(3UL, (ulong)data.diamond);
            started.Then("click MusicExpRewardsPanel(Clone)/BtnGet");
            string after = started.Then("show");
            Assert.Equal("5|2:0|2|0|0|0", (string)data.cardGameData);
            Assert.Equal(5, Count(after, "BgItem(Clone)"));
            Assert.DoesNotContain("MusicUnLockCardPanel(Clone)", after);
            Assert.DoesNotContain("MusicExpRewardsPanel(Clone)", after);
            Assert.Empty(started.Errors);
        }

        [Fact]
        public void ShortGoldOpensTheGoldPanelAndABoostCostsThreeDiamonds()
        {
            using var run = new GameRun();
            var started = run.StartMain(d => d.diamond = 3UL, "click " + Main + "/AddBtn",
                "show MusicMainGoldPanel(Clone)");
            dynamic data = started.Static("MusicPlayerData", "Instance");
            // Ads count as available off a device, so short gold offers the gift: output 4 × 7200.
            Assert.Equal("28.8k", Text(started.Output, "BtnGet/TxtGold"));
            Assert.Equal("1|1|0|0", Slots(data));
            Assert.Contains("no active object", started.Then("click MusicMainGoldPanel(Clone)/BtnClose", "show MusicMainGoldPanel(Clone)"));

            string boost = started.Then("click " + Main + "/BtnAccelerate", "click MusicAcceleratePanel(Clone)/BtnGet",
                "show MusicAcceleratePanel(Clone)", "show " + Main + "/TxtOutputPer");
            Assert.Equal(0UL, (ulong)data.diamond);
            Assert.Equal(150, (int)data.outputAccTime);
            Assert.Equal("02:30", Text(boost, "TxtTime"));
            Assert.Equal("200%", Text(boost, "TxtOutputPer"));

            string tip = started.Then("click MusicAcceleratePanel(Clone)/BtnGet", "show MusicAcceleratePanel(Clone)/Tip");
            Assert.Equal("钻石不足", Text(tip, "MusicTipGadget(Clone)/Txt"));
            Assert.Equal(0UL, (ulong)data.diamond);
            Assert.Empty(started.Errors);
        }

        [Fact]
        public void StartAfterTimeAwayOffersTheOfflineIncomeAndGetPaysIt()
        {
            using var run = new GameRun();
            // Two hours away at 4 a second: capped at one hour.
            var started = run.StartMain(d => d.saveTime = DateTime.Now.AddHours(-2).ToString(), "show MusicOfflinePanel(Clone)");
            dynamic data = started.Static("MusicPlayerData", "Instance");
            Assert.Equal("14.4k", Text(started.Output, "MusicOfflinePanel(Clone)/GoldTxt"));

            ulong gold = data.gold;
            Assert.Contains("no active object", started.Then("click MusicOfflinePanel(Clone)/BtnGet", "show MusicOfflinePanel(Clone)"));
            Assert.Equal(gold + 14400, (ulong)data.gold);
            Assert.Empty(started.Errors);

            // A saved time a day ahead (the clock set back), with a level-2 car: no boost time is won.
            started = run.StartMain(d =>
            {
                d.saveTime = DateTime.Now.AddDays(1).ToString();
                d.cardGameRoleLevel = 2;
            });
            Assert.Equal(0, (int)started.Static("MusicPlayerData", "Instance").output5Time);
        }

        [Fact]
        public void MusicButtonSwitchesMusicAndTheChoiceIsSavedAndEscapeAsksBeforeQuitting()
        {
            using var run = new GameRun();
            var started = run.StartMain(null);
            Assert.True(MusicPlays(started));
            started.Then("click " + Main + "/BtnMusic");
            Assert.Equal(0, (int)started.Static("MusicPlayerData", "Instance").music);
            Assert.False(MusicPlays(started));

            var again = run.Start("wait 6");
            Assert.False(MusicPlays(again));
            again.Then("click " + Main + "/BtnMusic");
            Assert.Equal(1, (int)again.Static("MusicPlayerData", "Instance").music);
            Assert.True(MusicPlays(again));

            Assert.Contains("MusicExitPanel(Clone)/BtnCancel", again.Then("key Escape", "show MusicExitPanel(Clone)"));
            again.Then("click MusicExitPanel(Clone)/BtnCancel");
            string after = again.Then("show");
            Assert.DoesNotContain("MusicExitPanel(Clone)", after);
            Assert.Contains(Main, after);
            Assert.Empty(again.Errors);
        }

        [Fact]
        public void RolePreviewHoldsTheTopCarsModel()
        {
            using var run = new GameRun();
            var started = run.StartMain(d =>
            {
                d.cardGameRoleLevel = 4;
                d.cardGameData = "4|4:4|4|0|0";
            });
            Assert.Equal(new[] { "Prefabs/UI/Role/Car04/UIRoleCtl" }, RoleModels(started));

            // A new top car (level 5): its model replaces the old one, and it becomes the car in use.
            string after = started.Then("drag " + Card + " " + Card + "#2", "wait 1", "show UIRenderTextureRoot");
            Assert.Equal("Prefabs/UI/Role/Car05/UIRoleCtl", RoleModels(started).Last());
            Assert.Equal(1, Count(after, "Idles/UIRoleCtl(Clone)"));
            Assert.Equal(4, (int)started.Static("MusicPlayerData", "Instance").selectRole);
            Assert.Empty(started.Errors);
        }

        [Fact]
        public void CarsStayWhenDroppedOnTopLevelOrGiftSlotsOrBetweenSlotsAndGiftsDoNotMove()
        {
            using var run = new GameRun();
            var started = run.StartMain(d =>
            {
                NoIncome(d);
                d.cardGameData = "9|40:40|40|99|1|0|0|0|0|0";
            });
            dynamic data = started.Static("MusicPlayerData", "Instance");
            const string board = "40|40|99|1|0|0|0|0|0";

            // Two top-level cars do not merge; a car does not swap onto a gift box.
            started.Then("drag " + Card + " " + Card + "#2", "wait 0.6");
            Assert.Equal(board, Slots(data));
            started.Then("drag " + Card + " 220 620");
            Assert.Equal(board, Slots(data));

            // The gift box is now first: it cannot be dragged.
            started.Then("drag " + Card + " 220 400");
            Assert.Equal(board, Slots(data));

            // The level-1 car onto a top-level car, then (last in order now) between two empty slots.
            started.Then("drag " + Card + "#2 -220 620", "drag " + Card + "#4 110 400");
            Assert.Equal(board, Slots(data));
            Assert.Equal(0, (int)data.mergeCount);
            Assert.Empty(started.Errors);
        }

        [Fact]
        public void CarDroppedOverTheBinAndASlotOfAnotherLevelIsOnlySold()
        {
            using var run = new GameRun();
            var started = run.StartMain(d =>
            {
                NoIncome(d);
                d.cardGameData = "9|3:1|2|0|0|0|0|0|3|0";
            });
            dynamic data = started.Static("MusicPlayerData", "Instance");
            ulong gold = data.gold;

            // At (0, 90) the level-1 car touches the bin and the level-3 car's slot above it.
            started.Then("drag " + Card + " 0 90");
            Assert.Equal("0|2|0|0|0|0|0|3|0", Slots(data));
            Assert.Equal(gold + 50, (ulong)data.gold);
            Assert.Empty(started.Errors);
        }

        // Income is scaled by earningPer: at 0 gold moves only by what a test does.
        private static void NoIncome(dynamic data)
        {
            data.earningPer = 0;
        }

        private static string Slots(dynamic data)
        {
            return ((string)data.cardGameData).Split(':')[1];
        }

        private static int Cars(dynamic data)
        {
            string slots = Slots(data);
            return slots.Split('|').Count(s => s != "0");
        }

        // The text shown on the line whose path ends with pathEnd.
        private static string Text(string output, string pathEnd)
        {
            Match match = Regex.Match(output, Regex.Escape(pathEnd) + "  text=\"([^\"]*)\"");
            Assert.True(match.Success, "no text at " + pathEnd);
            return match.Groups[1].Value;
        }

        private static int Count(string output, string pathEnd)
        {
            return output.Split('\n').Count(line => line.TrimEnd().EndsWith("/" + pathEnd, StringComparison.Ordinal));
        }

        private static bool MusicPlays(Started started)
        {
            object audio = started.Static("AudioManager", "Instance");
            var units = (IDictionary)audio.GetType().GetField("audioUnitDic", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(audio);
            return units.Contains("backgound") && ((dynamic)units["backgound"]).pAudioSource.isPlaying;
        }

        // The role prefabs the preview has loaded, in order.
        private static string[] RoleModels(Started started)
        {
            var loaded = (IDictionary)started.GameType("UIRoleObjResource").GetField("ResourceDic", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            return loaded.Keys.Cast<string>().ToArray();
        }
    }
}
