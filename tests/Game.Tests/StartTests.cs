/*
 * Starts the game through GameRun with scripted wait and show commands and checks which panels the
 * dumped output shows over time. It then checks the player data defaults on a first start, and
 * that values saved through the data instance are read back when the same run starts again.
 */
using System;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void SplashThenLoadingThenMainPanel()
        {
            using var run = new GameRun();
            var started = run.Start("wait 1", "show", "wait 1.5", "show", "wait 4", "show");
            // The segment after each wait marker holds the dump from the show that follows it, so
            // indexes 1, 2 and 3 are the screens after waits totalling 1, 2.5 and 6.5 seconds.
            string[] shows = started.Output.Split("waited");
            Assert.Contains("MusicFirstPanel(Clone)", shows[1]);
            Assert.DoesNotContain("MusicLoadingPanel", shows[1]);
            Assert.Contains("MusicLoadingPanel(Clone)/Progress/Txt  text=\"加载中...", shows[2]);
            Assert.DoesNotContain("MusicFirstPanel", shows[2]);
            Assert.Contains("MusicMainPanel(Clone)", shows[3]);
            Assert.DoesNotContain("MusicLoadingPanel", shows[3]);
            Assert.Empty(started.Errors);
        }

        [Fact]
        public void PlayerDataHasFirstRunDefaultsAndIsReadBackByTheNextStart()
        {
            using var run = new GameRun();
            var first = run.Start("wait 0.5");
            dynamic data = first.Static("MusicPlayerData", "Instance");
            Assert.Equal(1, data.music);
            Assert.Equal(1, data.expLevel);
            Assert.Equal(1, data.cardGameRoleLevel);
            Assert.Equal(100, data.earningPer);
            Assert.Equal("4|1:1|1|0|0", data.cardGameData);
            // A value near the top of the ulong range shows whether gold survives the save and
            // reload at full width.
            data.gold = ulong.MaxValue - 7;
            data.music = 0;
            data.guildList = "1|0|1|0";
            data.Save();

            dynamic again = run.Start("wait 0.5").Static("MusicPlayerData", "Instance");
            Assert.Equal(ulong.MaxValue - 7, (ulong)again.gold);
            Assert.Equal(0, again.music);
            Assert.Equal("1|0|1|0", again.guildList);
        }
    }
}
