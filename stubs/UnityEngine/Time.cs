// Stand-in for Unity's Time: a fixed step of 1/30 s a frame, scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeSinceLevelLoad { get { return time; } }
        public static int frameCount { get; private set; }

        internal static void Reset()
        {
            timeScale = 1f;
            time = deltaTime = unscaledTime = unscaledDeltaTime = 0f;
            frameCount = 0;
        }

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = Engine.FrameTime;
            deltaTime = Engine.FrameTime * timeScale;
            unscaledTime += unscaledDeltaTime;
            time += deltaTime;
        }
    }
}
