// Stands in for Unity's UnityEngine.Time: simulated time, advanced by EngineLoop.Step (never the wall clock).
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad => time - s_LevelLoadTime;
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float smoothDeltaTime => deltaTime;
        static float s_LevelLoadTime;

        internal static void Advance(float delta)
        {
            frameCount++;
            unscaledDeltaTime = delta;
            deltaTime = delta * timeScale;
            unscaledTime += delta;
            realtimeSinceStartup += delta;
            time += deltaTime;
        }

        internal static void LevelLoaded() { s_LevelLoadTime = time; }

        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = time = unscaledTime = realtimeSinceStartup = s_LevelLoadTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
