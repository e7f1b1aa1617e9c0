// Stand-in for Unity's Time: the engine loop (EngineHost.Step) advances it; scaled and unscaled clocks, fixed step 0.02 s.
namespace UnityEngine
{
    public static class Time
    {
        internal static double sTime, sUnscaledTime, sFixedTime;
        internal static float sDeltaTime, sUnscaledDeltaTime;
        internal static bool sInFixedStep;

        /// <summary>Scaled seconds since the start (in FixedUpdate: the fixed clock, as Unity).</summary>
        public static float time => (float)(sInFixedStep ? sFixedTime : sTime);
        /// <summary>Scaled frame time (fixedDeltaTime inside FixedUpdate, as Unity).</summary>
        public static float deltaTime => sInFixedStep ? fixedDeltaTime : sDeltaTime;
        public static float unscaledTime => (float)sUnscaledTime;
        public static float unscaledDeltaTime => sUnscaledDeltaTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }

        internal static void Reset()
        {
            sTime = sUnscaledTime = sFixedTime = 0;
            sDeltaTime = sUnscaledDeltaTime = 0f;
            sInFixedStep = false;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
