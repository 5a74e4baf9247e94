// Stand-in for UnityEngine.Application: frame rate setting, quit request and the persistent data folder.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private const string DataDirVariable = "GAME_DATA_DIR";

        // Set by Quit; the player ends when it sees it.
        public static bool QuitRequested;

        public static int targetFrameRate { get; set; } = -1;

        // GAME_DATA_DIR when set, else ~/.local/share/MergeCars; made if missing.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(DataDirVariable);
                if (string.IsNullOrEmpty(path))
                {
                    string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    path = Path.Combine(home, ".local", "share", "MergeCars");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void Quit()
        {
            QuitRequested = true;
        }
    }
}
