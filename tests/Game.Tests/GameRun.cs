using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Starts the game as the player does, each start in a fresh load of the engine stand-in and the
    /// game, so it begins with new static state; the data folder stays between starts.
    /// </summary>
    public sealed class GameRun : IDisposable
    {
        public string DataDir { get; } = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

        public Started Start(params string[] commands)
        {
            Directory.CreateDirectory(DataDir);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
            var context = new FreshContext();
            var player = context.LoadFromAssemblyName(new AssemblyName("Player"));
            var output = new StringWriter();
            player.GetType("Player.Program").GetMethod("Run").Invoke(null, new object[] { new StringReader(string.Join("\n", commands)), output });
            return new Started(context, output.ToString());
        }

        // Saved data for the next start, written after a first start: the guides done, then the test's own.
        public void Prepare(Action<dynamic> set)
        {
            dynamic data = Start().Static("MusicPlayerData", "Instance");
            data.guildList = "1|1|1|1";
            set?.Invoke(data);
            data.Save();
        }

        // A start past the guides to the main panel, then the commands.
        public Started StartMain(Action<dynamic> set, params string[] commands)
        {
            Prepare(set);
            var all = new List<string> { "wait 6" };
            all.AddRange(commands);
            return Start(all.ToArray());
        }

        public void Dispose()
        {
            if (Directory.Exists(DataDir))
            {
                Directory.Delete(DataDir, true);
            }
        }

        private sealed class FreshContext : AssemblyLoadContext
        {
            protected override Assembly Load(AssemblyName name)
            {
                bool own = name.Name == "UnityEngine" || name.Name == "Game" || name.Name == "Player";
                return own ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
            }
        }
    }

    public sealed class Started
    {
        private readonly AssemblyLoadContext _context;

        public Started(AssemblyLoadContext context, string output)
        {
            _context = context;
            Output = output;
        }

        public string Output { get; }

        public Type GameType(string name)
        {
            return _context.LoadFromAssemblyName(new AssemblyName("Game")).GetType(name, true);
        }

        public dynamic Static(string typeName, string member)
        {
            Type type = GameType(typeName);
            var property = type.GetProperty(member);
            return property != null ? property.GetValue(null) : type.GetField(member).GetValue(null);
        }

        // Runs more of the player's commands in this run (e.g. after a test called into the game); returns what they print.
        public string Then(params string[] commands)
        {
            var player = _context.LoadFromAssemblyName(new AssemblyName("Player"));
            var output = new StringWriter();
            var type = player.GetType("Player.Commands");
            object runner = Activator.CreateInstance(type, output);
            foreach (string line in commands)
            {
                type.GetMethod("Run").Invoke(runner, new object[] { line });
            }
            return output.ToString();
        }

        // What the host does: a message to the live "Communication" object.
        public void Reply(string message)
        {
            dynamic com = GameType("EnvComCaller").GetMethod("GetCom").Invoke(null, null);
            com.OnMessageCall(message);
        }

        // The exceptions the game's messages threw during the run.
        public IList Errors
        {
            get
            {
                var engine = _context.LoadFromAssemblyName(new AssemblyName("UnityEngine"));
                return (IList)engine.GetType("UnityEngine.PlayerLoop").GetField("Errors").GetValue(null);
            }
        }
    }
}
