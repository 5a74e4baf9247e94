// The host's part (stand-in for the Unity player): creates the first scene's start object, runs frames and reads commands.
using System;
using System.IO;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        public static int Main()
        {
            return Run(Console.In, Console.Out);
        }

        public static int Run(TextReader input, TextWriter output)
        {
            Resources.PlaceholderMade = PrefabParts.Fill;
            var start = new GameObject("MusicGameStart");
            start.AddComponent<MusicGameStart>();
            PlayerLoop.Step();
            var commands = new Commands(output);
            string line;
            while (!Application.QuitRequested && (line = input.ReadLine()) != null)
            {
                if (!commands.Run(line))
                {
                    break;
                }
            }
            return 0;
        }
    }
}
