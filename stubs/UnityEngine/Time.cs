// Stand-in for Unity's UnityEngine.Time: called members only.
// Simulated: each Engine.Step advances the clocks by a fixed frame time (scaled by timeScale for time/deltaTime).
namespace UnityEngine
{
    public static class Time
    {
        private static float sTime;
        private static float sDeltaTime;
        private static float sUnscaledTime;
        private static float sUnscaledDeltaTime;
        private static float sRealtime;
        private static float sLevelLoadTime;
        private static int sFrameCount;
        private static float sTimeScale = 1f;

        public static float time { get { return sTime; } }
        public static float deltaTime { get { return sDeltaTime; } }
        /// <summary>
        /// Returns the raw deltaTime, whereas Unity smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return sDeltaTime; } }
        public static float unscaledTime { get { return sUnscaledTime; } }
        public static float unscaledDeltaTime { get { return sUnscaledDeltaTime; } }
        public static float realtimeSinceStartup { get { return sRealtime; } }
        public static float timeSinceLevelLoad { get { return sTime - sLevelLoadTime; } }
        public static int frameCount { get { return sFrameCount; } }
        /// <summary>
        /// fixedTime just mirrors time, and fixedDeltaTime starts at 0 rather than Unity's 0.02.
        /// </summary>
        public static float fixedTime { get { return sTime; } }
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
