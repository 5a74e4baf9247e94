using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    public class RunTests
    {
        private const string Area = "ShootBulletEventSystem(Clone)";
        // A tap high on the screen aims into the sky, where no box is.
        private const string SkyTap = "click " + Area + " 540 1900";
        // A cleared section is seen within a second, and the next one comes 2 s later.
        private const string NextSection = "wait 3.5";

        [Fact]
        public void LevelIsWonSectionBySectionAndPaid()
        {
            using var run = new GameRun();
            Preset(run, level: 1, tricks: 0);
            var started = run.Start("wait 6", "click MusicMainPanel(Clone)/BtnStart", "wait 0.5");
            string atStart = started.Then("show MusicRunPanel(Clone)");
            Assert.Contains("BulletNode/TxtBulletCount  text=\"10\"", atStart);
            Assert.Contains("GoldNode/Txt  text=\"" + started.Static("MusicPlayerData", "Instance").gold + "\"", atStart);
            Assert.Equal(3, Regex.Matches(atStart, @"SectionListNode/Image\(Clone\)  ").Count);
            Assert.Contains("LevelLeft/Text  text=\"1\"", atStart);
            Assert.Contains("LevelRight/Text  text=\"2\"", atStart);

            // A tap on the left box turns the car to it and fires a bullet; the count drops.
            string[] section0 = ClearSection(1, 0);
            string shot = started.Then(section0[0], "wait 0.05", "show BulletNode", "show EnvSection");
            Assert.Contains("TxtBulletCount  text=\"9\"", shot);
            Assert.Contains("\nEnvSection/0/Node\n", shot);
            dynamic model = started.GameType("MusicPlayerRun").GetMethod("GetChildTf").Invoke(null, null);
            Assert.InRange((float)model.forward.x, -0.3f, -0.1f);

            // Cleared: the next section's boxes and its bullets (BulletList 10|9|8).
            string next = started.Then(section0.Skip(1).Append(NextSection).Append("show BulletNode").Append("show EnvSection").ToArray());
            Assert.Contains("TxtBulletCount  text=\"9\"", next);
            Assert.Equal(4, Regex.Matches(next, "\nEnvSection/2001\n").Count);
            next = started.Then(ClearSection(1, 1).Append(NextSection).Append("show BulletNode").ToArray());
            Assert.Contains("TxtBulletCount  text=\"8\"", next);

            // The last section won: the finish panel counts the diamonds up by 2; Continue comes after 2 s.
            string finish = started.Then(ClearSection(1, 2).Append("wait 2.5").Append("show MusicFinishPanel(Clone)").ToArray());
            Assert.Contains("LevelTxt  text=\"关卡 1\"", finish);
            Assert.DoesNotContain("BtnContinue", finish);
            finish = started.Then("wait 3", "show MusicFinishPanel(Clone)");
            Assert.Contains("DiamondNode/Txt  text=\"7\"", finish);
            Assert.Contains("MusicFinishPanel(Clone)/BtnContinue", finish);

            started.Then("click BtnContinue", "wait 0.5");
            string main = started.Then("show");
            Assert.Contains("MusicMainPanel(Clone)/BtnStart/Level  text=\"关卡2\"", main);
            Assert.Contains("MusicMainPanel(Clone)/DiamondNode/Txt  text=\"7\"", main);
            Assert.DoesNotContain("MusicRunPanel(Clone)", main);
            dynamic data = started.Static("MusicPlayerData", "Instance");
            Assert.Equal(2, data.gameLevel);
            Assert.Equal(7UL, (ulong)data.diamond);
            Assert.Empty(started.Errors);
        }

        [Fact]
        public void BankruptOpensRebornWhoseRestartGoesBackToMain()
        {
            using var run = new GameRun();
            Preset(run, level: 1, tricks: 0);
            var started = run.Start("wait 6", "click MusicMainPanel(Clone)/BtnStart", "wait 0.5");
            started.Then(ClearSection(1, 0).Append(NextSection).Concat(ClearSection(1, 1)).Append(NextSection).ToArray());

            // The last of section 2's 8 bullets gone with boxes left: reborn is offered, restart
            // only after 5 s.
            string reborn = started.Then(Enumerable.Repeat(SkyTap, 8).Append("wait 0.1").Append("show MusicRebornPanel(Clone)").ToArray());
            Assert.Contains("BtnGroup/BtnReborn\n", reborn);
            Assert.DoesNotContain("BtnRestart", reborn);
            Assert.Contains("Progress/Txt  text=\"66\"", reborn);
            Assert.DoesNotContain("BtnRestart", started.Then("wait 4.5", "show MusicRebornPanel(Clone)"));
            Assert.Contains("BtnGroup/BtnRestart\n", started.Then("wait 0.6", "show MusicRebornPanel(Clone)"));

            started.Then("click BtnRestart", "wait 0.5");
            string main = started.Then("show");
            Assert.Contains("MusicMainPanel(Clone)/BtnStart/Level  text=\"关卡1\"", main);
            Assert.DoesNotContain("MusicRunPanel(Clone)", main);
            Assert.DoesNotContain("MusicRebornPanel(Clone)", main);
            Assert.Equal(3, Regex.Matches(main, "\nEnvSection/2001\n").Count);

            // Bankrupt before section 2: no reborn, restart at once.
            reborn = started.Then(new[] { "click MusicMainPanel(Clone)/BtnStart", "wait 0.5" }.Concat(Enumerable.Repeat(SkyTap, 10))
                .Append("wait 0.1").Append("show MusicRebornPanel(Clone)").ToArray());
            Assert.Contains("BtnGroup/BtnRestart\n", reborn);
            Assert.DoesNotContain("BtnReborn", reborn);
            Assert.Contains("Progress/Txt  text=\"0\"", reborn);
            Assert.Equal(1, started.Static("MusicPlayerData", "Instance").gameLevel);
            Assert.Empty(started.Errors);
        }

        [Fact]
        public void TrickArmsAfterFiveClearedSectionsFiresOnceAndResets()
        {
            using var run = new GameRun();
            Preset(run, level: 1, tricks: 4);
            var started = run.Start("wait 6", "click MusicMainPanel(Clone)/BtnStart", "wait 0.5");
            string trick = started.Then("show BtnTrick");
            Assert.Contains("BtnTrick/AdBg  fill=0.8", trick);
            Assert.Contains("BtnTrick/AdImg", trick);

            // The fifth cleared section charges it; armed before the sixth clears, it stays armed.
            trick = started.Then(ClearSection(1, 0).Append(NextSection).Append("show BtnTrick").ToArray());
            Assert.DoesNotContain("AdBg", trick);
            Assert.DoesNotContain("AdImg", trick);
            trick = started.Then(ClearSection(1, 1).Append("click BtnTrick").Append(NextSection).Append("show BtnTrick").ToArray());
            Assert.DoesNotContain("AdBg", trick);
            Assert.Contains("BtnTrick/TrickActivity", trick);
            Assert.Equal(6, started.Static("MusicPlayerData", "Instance").tricks);
            string[] section2 = ClearSection(1, 2);
            string shot = started.Then(section2[0], "wait 0.05", "show EnvSection", "show BtnTrick");
            Assert.Contains("\nEnvSection/5/Node\n", shot);
            Assert.Contains("BtnTrick/AdBg  fill=0", shot);
            Assert.DoesNotContain("TrickActivity", shot);
            Assert.Equal(0, started.Static("MusicPlayerData", "Instance").tricks);

            // The shot after it is a plain bullet again.
            shot = started.Then("wait 1", section2[2], "wait 0.05", "show EnvSection");
            Assert.Contains("\nEnvSection/0/Node\n", shot);
            Assert.DoesNotContain("\nEnvSection/5/Node\n", shot);
            Assert.Empty(started.Errors);
        }

        [Fact]
        public void GuideLeadsTheFirstPlayAndIsSkippedOnTheNext()
        {
            using var run = new GameRun();
            var first = run.Start("wait 6");
            Assert.Contains("MusicGuidePanel2(Clone)/Guild1/BtnStart/Level  text=\"关卡0\"", first.Then("show MusicGuidePanel2(Clone)"));

            string guide = first.Then("click Guild1/BtnStart", "wait 0.5", "show");
            Assert.Contains("MusicGuidePanel2(Clone)/Guild2/BulletNode/TxtBulletCount  text=\"10\"", guide);
            Assert.Contains("MusicRunPanel(Clone)/BulletNode", guide);
            Assert.DoesNotContain("MusicMainPanel(Clone)", guide);
            Assert.Equal("1|0|0|0", first.Static("MusicPlayerData", "Instance").guildList);
            first.Then("click Guild2/BtnNext");
            Assert.Equal("1|1|0|0", first.Static("MusicPlayerData", "Instance").guildList);

            // The last section brings step 3 with the trick filled to show its use.
            guide = first.Then(ClearSection(0, 0).Append(NextSection).Append("show").ToArray());
            Assert.Contains("MusicGuidePanel2(Clone)/Guild3/BtnNext", guide);
            Assert.DoesNotContain("BtnTrick/AdBg", guide);
            first.Then("click Guild3/BtnNext");
            Assert.Equal("1|1|1|0", first.Static("MusicPlayerData", "Instance").guildList);
            Assert.Empty(first.Errors);

            // A second play: the main panel shows only step 4 (the board), the run no step.
            var second = run.Start("wait 6");
            guide = second.Then("show MusicGuidePanel2(Clone)");
            Assert.Contains("Guild4/BtnNext", guide);
            Assert.DoesNotContain("Guild1", guide);
            second.Then("click Guild4/BtnNext");
            Assert.Equal("1|1|1|1", second.Static("MusicPlayerData", "Instance").guildList);
            string play = second.Then(new[] { "click MusicMainPanel(Clone)/BtnStart", "wait 0.5", "show" }
                .Concat(ClearSection(0, 0)).Append(NextSection).Append("show").ToArray());
            Assert.Contains("MusicRunPanel(Clone)/BulletNode", play);
            Assert.DoesNotContain("MusicGuidePanel2(Clone)", play);
            Assert.Empty(second.Errors);
        }

        [Fact]
        public void TwinBulletGroupCarriesTwoBulletsThatKnockBoxesOffAndClearASection()
        {
            using var run = new GameRun();
            run.Prepare(data =>
            {
                data.gameLevel = 1;
                data.selectAssist = 3;
                data.selectRole = 39;
            });
            var started = run.Start("wait 6", "click MusicMainPanel(Clone)/BtnStart", "wait 0.5");

            // Aimed between the middle and the right box: the group flies out with a bullet on each hook.
            string shot = started.Then(Tap(0.75f, 0.5f, 1.5f), "wait 0.05", "show EnvSection");
            Assert.Contains("\nEnvSection/3/Rotation/LeftHook/9912\n", shot);
            Assert.Contains("\nEnvSection/3/Rotation/RightHook/9912\n", shot);
            // The top car's full power doubles the group's speed of 20 (at most 2 in 0.1 s).
            dynamic group = WorldChild(started, "3").transform;
            dynamic from = group.position;
            started.Then("wait 0.1");
            Assert.InRange((float)(group.position - from).magnitude, 3f, 4.2f);

            // Each bullet leaves the group at its box, and both boxes go off the road.
            string knocked = started.Then("wait 2", "show EnvSection");
            Assert.DoesNotContain("Hook/9912", knocked);
            Assert.Single(Regex.Matches(knocked, "\nEnvSection/2001\n"));

            // One more at the left box clears the section: the next one's four boxes come.
            string next = started.Then(Tap(-0.75f, 0.5f, 1.5f), NextSection, "show EnvSection", "show BulletNode");
            Assert.Equal(4, Regex.Matches(next, "\nEnvSection/2001\n").Count);
            Assert.Contains("TxtBulletCount  text=\"9\"", next);
            Assert.Empty(started.Errors);
        }

        [Fact]
        public void RedBoxExplodesIntoItsNeighboursChainTakesOnlyTheHitKindAndTranslucentSoundsItsOwn()
        {
            using var run = new GameRun();
            run.Prepare(data =>
            {
                data.gameLevel = 2;
                data.selectAssist = 4;
            });
            var started = run.Start("wait 6", "click MusicMainPanel(Clone)/BtnStart", "wait 0.5");
            started.Then(ClearSection(2, 0).Append(NextSection).ToArray());

            // Section 1: a shot at a red box sets off all three reds, each once (effect 9916 three
            // times), and knocks the whites off.
            string blast = started.Then(Tap(-0.75f, 0.5f, 3.5f), "wait 0.3", "show");
            Assert.Equal(3, blast.Split('\n').Count(line => line == "9916"));
            Assert.DoesNotContain("\nEnvSection/2002\n", blast);
            Assert.True(HostAudioPanelTests.Playing(started, "tank4"));
            string section2 = started.Then(NextSection, "show EnvSection");
            Assert.Equal(3, Regex.Matches(section2, "\nEnvSection/2003\n").Count);

            // Section 2, with the chain: blue hit beside blue takes it along; blue hit beside white leaves the white.
            started.Then(Tap(-0.8f, 0.5f, 1.5f), "wait 0.4", Tap(1.2f, 0.5f, 1.5f), "wait 3.5");
            string chained = started.Then("show EnvSection");
            Assert.DoesNotContain("\nEnvSection/2003\n", chained);
            Assert.Single(Regex.Matches(chained, "\nEnvSection/2001\n"));

            // Section 3: the translucent box sounds its own hit.
            started.Then(Tap(0.5f, 0.5f, 1.5f), NextSection);
            Assert.False(HostAudioPanelTests.Playing(started, "tank3"));
            started.Then(Tap(0f, 0.5f, 1.5f), "wait 0.3");
            Assert.True(HostAudioPanelTests.Playing(started, "tank3"));
            Assert.Empty(started.Errors);
        }

        // The active object of this name under the world's root.
        private static dynamic WorldChild(Started started, string name)
        {
            var engine = AssemblyLoadContext.GetLoadContext(started.GameType("EnvSection").Assembly).LoadFromAssemblyName(new AssemblyName("UnityEngine"));
            var roots = (IEnumerable<dynamic>)engine.GetType("UnityEngine.PlayerLoop").GetProperty("RootObjects").GetValue(null);
            dynamic root = roots.First(go => go.name == "EnvSection").transform;
            for (int i = 0; i < root.childCount; i++)
            {
                if (root.GetChild(i).name == name && root.GetChild(i).gameObject.activeSelf)
                {
                    return root.GetChild(i).gameObject;
                }
            }
            throw new ArgumentException(name);
        }

        // Saved data for a run past the guide: its steps done, at level, with tricks.
        private static void Preset(GameRun run, int level, int tricks)
        {
            run.Prepare(data =>
            {
                data.gameLevel = level;
                data.tricks = tricks;
                data.diamond = 5UL;
            });
        }

        // One tap on each box of a section in the layout table, nearest first.
        private static string[] ClearSection(int level, int section)
        {
            JsonData table = JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "EnvSectionLayout.json")));
            for (int i = 0; i < table[0].Count; i++)
            {
                JsonData row = table[0][i]["Data"];
                if (row["Level"].ToString() != level.ToString() || row["Section"].ToString() != section.ToString())
                {
                    continue;
                }
                string[] ids = row["PropList"].ToString().Split('|');
                string[] positions = row["PosList"].ToString().Split('|');
                var boxes = new List<float[]>();
                for (int j = 0; j < ids.Length; j++)
                {
                    if (ids[j] == "2001")
                    {
                        boxes.Add(positions[j].Split('*').Select(float.Parse).ToArray());
                    }
                }
                return boxes.OrderBy(b => b[2]).SelectMany(b => new[] { Tap(b[0], b[1], b[2]), "wait 0.4" }).ToArray();
            }
            throw new ArgumentException(level + "*" + section);
        }

        // A tap on the run's area at the screen point where the aim camera sees (x, y, z): it sits at
        // the player's offset (0, 0.4, -6.9) looking ahead, 60° high, on the stand-in's 1080x1920 screen.
        private static string Tap(float x, float y, float z)
        {
            double tan = Math.Tan(Math.PI / 6);
            double depth = z + 6.9;
            double sx = 540 + (x / depth) / (tan * 1080 / 1920) * 540;
            double sy = 960 + ((y - 0.4) / depth) / tan * 960;
            return "click " + Area + " " + Math.Round(sx) + " " + Math.Round(sy);
        }
    }
}
