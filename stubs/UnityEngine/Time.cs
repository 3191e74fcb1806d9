// Stands in for Unity's UnityEngine.Time: simulated time, advanced by EngineLoop.Step (never the wall clock).
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time => (float)s_Time;
        public static float unscaledTime => (float)s_Unscaled;
        /// <summary>
        /// Equals unscaledTime here, while in Unity it follows real time apart from frames.
        /// </summary>
        public static float realtimeSinceStartup => (float)s_Unscaled;
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;
        static double s_Time, s_Unscaled;

        internal static void Advance(float delta)
        {
            frameCount++;
            unscaledDeltaTime = delta;
            deltaTime = delta * timeScale;
            s_Unscaled += (double)delta;
            s_Time += (double)delta * timeScale;
        }

        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = 0f;
            s_Time = s_Unscaled = 0d;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
