// Stand-in for UnityEngine.Input: a key pressed by the player is down for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> Pending = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> Down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return Down.Contains(key);
        }

        internal static void Press(KeyCode key)
        {
            Pending.Add(key);
        }

        internal static void BeginFrame()
        {
            Down.Clear();
            Down.UnionWith(Pending);
            Pending.Clear();
        }
    }
}
