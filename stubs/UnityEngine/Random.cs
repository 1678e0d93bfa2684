// Stand-in for Unity's Random - not the real engine. Seeded by EngineHost.Reset, so runs repeat.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random(0);

        // The integer form excludes max, as in the engine.
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }

        internal static void Reset() { rng = new System.Random(0); }
    }
}
