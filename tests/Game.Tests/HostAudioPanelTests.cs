using System;
using System.Reflection;
using Xunit;

namespace Game.Tests
{
    public class HostAudioPanelTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        private static dynamic Panel(Started started, string name)
        {
            return started.Static("UIManagerCtl", "Instance").GetPanel(name);
        }

        private static string[] Slots(dynamic data)
        {
            return ((string)data.cardGameData).Split(':')[1].Split('|');
        }

        // The AudioSource the manager keeps for a clip name, or null when none was made.
        internal static dynamic Source(Started started, string name)
        {
            object manager = started.Static("AudioManager", "Instance");
            dynamic units = manager.GetType().GetField("audioUnitDic", Any).GetValue(manager);
            return units.ContainsKey(name) ? units[name].pAudioSource : null;
        }

        internal static bool Playing(Started started, string name)
        {
            dynamic source = Source(started, name);
            return source != null && source.isPlaying;
        }

        private static void SetField(Type type, object target, string name, object value)
        {
            type.GetField(name, Any).SetValue(target, value);
        }

        [Fact]
        public void EachPaidReplyPaysItsPanelAndCountsAnAdWhileUnpaidChangesNothing()
        {
            using var run = new GameRun();
            // Two hours away: the offline panel offers one hour of the board's output (4 a second).
            var started = run.StartMain(d => d.saveTime = DateTime.Now.AddHours(-2).ToString());
            dynamic data = started.Static("MusicPlayerData", "Instance");
            Assert.Contains("MusicOfflinePanel(Clone)/GoldTxt  text=\"14.4k\"", started.Then("show MusicOfflinePanel(Clone)"));

            // 9: too little gold for a car opens the gold gift, output × 7200.
            started.Then("click MusicMainPanel(Clone)/AddBtn");
            ulong gold = data.gold;
            started.Reply("90");
            Assert.Equal(gold, (ulong)data.gold);
            Assert.Equal(0, (int)data.AdCount);
            started.Reply("91");
            Assert.Equal(gold + 4UL * 7200, (ulong)data.gold);
            Assert.Equal(1, (int)data.AdCount);

            // 5: offline gold doubled.
            gold = data.gold;
            started.Reply("50");
            Assert.Equal(gold, (ulong)data.gold);
            started.Reply("51");
            Assert.Equal(gold + 2 * 14400UL, (ulong)data.gold);
            Assert.Equal(2, (int)data.AdCount);
            Assert.Contains("no active object", started.Then("show MusicOfflinePanel(Clone)"));

            // 7: boost +150 s, through a panel never shown (GetPanel makes it).
            int boost = data.outputAccTime;
            started.Reply("70");
            Assert.Equal(boost, (int)data.outputAccTime);
            started.Reply("71");
            Assert.Equal(boost + 150, (int)data.outputAccTime);
            Assert.Equal(3, (int)data.AdCount);

            // 6: a free spin is used and the wheel turns to its reward.
            started.Then("click MusicMainPanel(Clone)/BtnRotary");
            started.Reply("60");
            Assert.Equal(6, (int)data.turntable);
            started.Reply("61");
            Assert.Equal(5, (int)data.turntable);
            Assert.Equal(4, (int)data.AdCount);
            Assert.Contains("MusicTurntableRewardPanel(Clone)", started.Then("wait 5", "show"));

            // 1: the shop's ad card (here level 2, as its click would set) goes on the board.
            started.Then("click MusicMainPanel(Clone)/BtnShop2");
            dynamic shop = Panel(started, "MusicShopPanel2");
            SetField(shop.GetType(), shop, "adIndex", 2);
            started.Reply("10");
            started.Then("wait 0.5");
            Assert.DoesNotContain("2", Slots(data));
            started.Reply("11");
            started.Then("wait 0.5");
            Assert.Contains("2", Slots(data));
            Assert.Equal(5, (int)data.AdCount);

            // 10 and 11: the unlock card and exp rewards pay their diamonds twice.
            dynamic unlock = Panel(started, "MusicUnLockCardPanel");
            unlock.ShowIt();
            unlock.SetData("3");
            dynamic rewards = Panel(started, "MusicExpRewardsPanel");
            rewards.ShowIt();
            rewards.SetData("8");
            ulong diamond = data.diamond;
            started.Reply("100");
            started.Reply("110");
            Assert.Equal(diamond, (ulong)data.diamond);
            started.Reply("101");
            Assert.Equal(diamond + 2 * 4UL, (ulong)data.diamond);
            started.Reply("111");
            Assert.Equal(diamond + 2 * 4UL + 2 * 8UL, (ulong)data.diamond);
            Assert.Equal(7, (int)data.AdCount);

            // 3 and 4: a car and a bullet tried for an ad (the indexes their clicks set).
            var shareData = started.GameType("MusicPlayerRunControllerShareData");
            var equipment = started.GameType("MusicEquipmentPanel");
            Panel(started, "MusicEquipmentPanel").ShowIt();
            SetField(equipment, null, "selectCardIndex", 3);
            SetField(equipment, null, "selectBulletIndex", 2);
            started.Reply("30");
            started.Reply("40");
            Assert.Equal(-1, (int)shareData.GetMethod("GetSelectId").Invoke(null, null));
            Assert.Equal(-1, (int)shareData.GetMethod("GetSelectAssistId").Invoke(null, null));
            started.Reply("31");
            started.Reply("41");
            Assert.Equal(3, (int)shareData.GetMethod("GetSelectId").Invoke(null, null));
            Assert.Equal(2, (int)shareData.GetMethod("GetSelectAssistId").Invoke(null, null));
            Assert.Equal(9, (int)data.AdCount);

            // 8 is a notice: no ad counted.
            started.Reply("81");
            Assert.Equal(9, (int)data.AdCount);

            // 13: in a run, the trick is armed.
            started.Then("click MusicMainPanel(Clone)/BtnStart", "wait 1");
            started.Reply("130");
            Assert.DoesNotContain("TrickActivity", started.Then("show MusicRunPanel(Clone)/BtnTrick"));
            started.Reply("131");
            Assert.Contains("BtnTrick/TrickActivity", started.Then("show MusicRunPanel(Clone)/BtnTrick"));
            Assert.Equal(10, (int)data.AdCount);

            // 2: out of bullets, the reborn panel; a revive refills the section's bullets.
            dynamic level = started.GameType("UICtlShareData").GetMethod("GetInstance").Invoke(null, null);
            int bullets = level.curBullet;
            level.curBullet = 0;
            started.GameType("EnvSectionAssist").GetMethod("GameBankrupt").Invoke(null, null);
            started.Reply("20");
            Assert.Equal(0, (int)level.curBullet);
            started.Reply("21");
            Assert.Equal(bullets, (int)level.curBullet);
            Assert.Contains("no active object", started.Then("show MusicRebornPanel(Clone)"));
            Assert.Equal(11, (int)data.AdCount);

            // 12: the finish panel's diamonds become the start + 6.
            Panel(started, "MusicFinishPanel").ShowIt();
            diamond = data.diamond;
            started.Reply("120");
            Assert.Equal(diamond, (ulong)data.diamond);
            started.Reply("121");
            Assert.Equal(diamond + 6, (ulong)data.diamond);
            Assert.Equal(12, (int)data.AdCount);
            Assert.Empty(started.Errors);
        }

        [Fact]
        public void MusicAndEffectsFollowTheSwitchesAndPauseSilencesAll()
        {
            using var run = new GameRun();
            var started = run.StartMain(d => d.music = 0, "click MusicMainPanel(Clone)/BtnShop2", "click MusicShopPanel2(Clone)/BtnClose");
            Assert.False(Playing(started, "backgound"));
            Assert.False(Playing(started, "button1"));

            // The main panel's music button: on plays the main music, off stops it.
            started.Then("click MusicMainPanel(Clone)/BtnMusic");
            Assert.True(Playing(started, "backgound"));
            Assert.True((bool)Source(started, "backgound").loop);
            started.Then("click MusicMainPanel(Clone)/BtnMusic");
            Assert.False(Playing(started, "backgound"));
            started.Then("click MusicMainPanel(Clone)/BtnMusic", "click MusicMainPanel(Clone)/BtnShop2");
            Assert.True(Playing(started, "button1"));
            Assert.False((bool)Source(started, "button1").loop);

            // A run switches to its own music.
            started.Then("click MusicShopPanel2(Clone)/BtnClose", "click MusicMainPanel(Clone)/BtnStart");
            Assert.False(Playing(started, "backgound"));
            Assert.True(Playing(started, "backgound2"));

            // The host's pause switches the listener off, and with it every sound.
            dynamic com = started.GameType("EnvComCaller").GetMethod("GetCom").Invoke(null, null);
            com.GamePause("");
            Assert.False(Playing(started, "backgound2"));
            Assert.DoesNotContain("AudioManager(Clone)", started.Then("show"));
            com.GameContinue("");
            Assert.True(Playing(started, "backgound2"));
            Assert.Empty(started.Errors);
        }
    }
}
