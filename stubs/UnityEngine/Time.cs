// Stand-in for Unity's UnityEngine.Time: called members only.
// Simulated: each Engine.Step advances the clocks by a fixed frame time (scaled by timeScale for time/deltaTime).
// The clocks add up in double and are handed out as float: a float sum of 1/60 s steps drifts past some hours and stops at 2^19 s.
namespace UnityEngine
{
    public static class Time
    {
        private static double sTime;
        private static float sDeltaTime;
        private static double sUnscaledTime;
        private static float sUnscaledDeltaTime;
        private static double sRealtime;
        private static double sLevelLoadTime;
        private static int sFrameCount;
        private static float sTimeScale = 1f;

        public static float time { get { return (float)sTime; } }
        public static float deltaTime { get { return sDeltaTime; } }
        public static float smoothDeltaTime { get { return sDeltaTime; } }
        public static float unscaledTime { get { return (float)sUnscaledTime; } }
        public static float unscaledDeltaTime { get { return sUnscaledDeltaTime; } }
        public static float realtimeSinceStartup { get { return (float)sRealtime; } }
        public static float timeSinceLevelLoad { get { return (float)(sTime - sLevelLoadTime); } }
        public static int frameCount { get { return sFrameCount; } }
        public static float fixedTime { get { return (float)sTime; } }
        public static float fixedDeltaTime { get; set; }
        public static float maximumDeltaTime { get; set; }

        public static float timeScale
        {
            get { return sTimeScale; }
            set { sTimeScale = value < 0f ? 0f : value; }
        }

        internal static void Advance(float dt)
        {
            sFrameCount++;
            sRealtime += dt;
            sUnscaledDeltaTime = dt;
            sUnscaledTime += dt;
            sDeltaTime = dt * sTimeScale;
            sTime += sDeltaTime;
        }

        internal static void LevelLoaded()
        {
            sLevelLoadTime = sTime;
        }
    }
}
