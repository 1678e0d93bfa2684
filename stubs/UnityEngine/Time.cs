// Stand-in for Unity's Time - not the real engine. Simulated time, advanced by EngineHost.Frame.
namespace UnityEngine
{
    public static class Time
    {
        internal static double timeD, unscaledTimeD, fixedTimeD;
        internal static float deltaTimeF, unscaledDeltaTimeF;
        internal static bool inFixed;
        static float scale = 1f;
        static int frames;

        public static float timeScale
        {
            get { return scale; }
            set { if (value < 0f) Debug.LogError("Time.timeScale is out of range. Must be greater than or equal to 0."); else scale = value; }
        }
        // Inside FixedUpdate, as in the engine: the fixed step and the fixed time.
        public static float deltaTime { get { return inFixed ? EngineHost.FixedDeltaTime : deltaTimeF; } }
        public static float time { get { return (float)(inFixed ? fixedTimeD : timeD); } }
        public static float unscaledDeltaTime { get { return unscaledDeltaTimeF; } }
        public static float unscaledTime { get { return (float)unscaledTimeD; } }
        public static int frameCount { get { return frames; } }

        internal static void BeginFrame(float dt)
        {
            // The frame's dt is used in full in this stub, while Unity caps deltaTime at
            // Time.maximumDeltaTime, a third of a second by default.
            frames++;
            unscaledDeltaTimeF = dt;
            unscaledTimeD += dt;
            deltaTimeF = dt * scale;
            timeD += deltaTimeF;
        }

        internal static void Reset()
        {
            timeD = unscaledTimeD = fixedTimeD = 0;
            deltaTimeF = unscaledDeltaTimeF = 0f;
            inFixed = false;
            scale = 1f;
            frames = 0;
        }
    }
}
