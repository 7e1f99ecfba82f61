// Stand-in for the engine's Time (UnityEngine), for running the launcher's scripts off the headset.
namespace UnityEngine
{
    /// <summary>Simulated clock: EngineHost.Frame advances it by a fixed step of 1/60 s.</summary>
    public static class Time
    {
        internal const float Step = 1f / 60f;

        /// <summary>Seconds since start, kept in double so WaitForSeconds checks do not drift.</summary>
        internal static double Now;

        public static float deltaTime { get; internal set; } = Step;

        public static float unscaledDeltaTime
        {
            get { return deltaTime; }
        }

        public static float time
        {
            get { return (float)Now; }
        }

        public static float unscaledTime
        {
            get { return (float)Now; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)Now; }
        }

        public static int frameCount { get; internal set; }

        internal static void Advance()
        {
            frameCount++;
            deltaTime = Step;
            Now += 1.0 / 60.0;
        }

        internal static void Reset()
        {
            frameCount = 0;
            deltaTime = Step;
            Now = 0;
        }
    }
}
