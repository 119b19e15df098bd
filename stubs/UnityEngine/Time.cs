// Stand-in for the Unity engine: frame time, scaled and unscaled.
namespace UnityEngine
{
    public static class Time
    {
        static float frameDelta;
        internal static bool fixedStepping;

        public static float timeScale { get; set; } = 1;
        public static float deltaTime => fixedStepping ? PlayerLoop.FixedTime : frameDelta * timeScale;
        public static float unscaledDeltaTime => frameDelta;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            // The step isn't capped as Unity caps it with maximumDeltaTime.
            frameDelta = dt;
            time += dt * timeScale;
            unscaledTime += dt;
            timeSinceLevelLoad += dt * timeScale;
            frameCount++;
        }

        internal static void Reset()
        {
            frameDelta = 0;
            time = unscaledTime = timeSinceLevelLoad = 0;
            frameCount = 0;
        }
    }
}
