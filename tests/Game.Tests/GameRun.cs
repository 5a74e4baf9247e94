using System;
using System.Collections;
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
