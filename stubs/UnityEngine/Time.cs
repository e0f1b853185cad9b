// Stand-in for the Unity engine (not Unity's code): game time, advanced 1/60 s a frame by Engine.Frame.
namespace UnityEngine
{
    public static class Time
    {
        const float FrameTime = 1f / 60;
        static float scaledDelta;
        static double now, fixedNow;
        internal static bool inFixedStep;

        public static float time => (float)now;
        public static float deltaTime => inFixedStep ? fixedDeltaTime : scaledDelta;
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime => FrameTime;
        public static float fixedDeltaTime { get; set; } = FrameTime;
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; private set; }

        internal static void Reset()
        {
            now = fixedNow = 0;
            unscaledTime = scaledDelta = 0;
            frameCount = 0;
            timeScale = 1;
            fixedDeltaTime = FrameTime;
            inFixedStep = false;
        }

        internal static void Advance()
        {
            frameCount++;
            unscaledTime += FrameTime;
            scaledDelta = FrameTime * timeScale;
            now += scaledDelta;
        }

        // Takes the next fixed step if game time has reached it.
        internal static bool FixedStep()
        {
            if (fixedNow + fixedDeltaTime > now + 1e-9) return false;
            fixedNow += fixedDeltaTime;
            return true;
        }
    }
}
