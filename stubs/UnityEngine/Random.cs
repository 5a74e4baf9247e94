// Stand-in for UnityEngine.Random: a System.Random that InitState reseeds.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random _random = new System.Random();

        public static void InitState(int seed) { _random = new System.Random(seed); }

        // The int overload excludes max, as in Unity.
        public static int Range(int min, int max) { return _random.Next(min, max); }
    }
}
