// Stand-in for the engine's Time (UnityEngine), for running the launcher's scripts off the headset.
namespace UnityEngine
{
    // Simulated clock: EngineHost.Frame advances it by a fixed step of 1/60 s.
    public static class Time
    {
        // Seconds since start, in double so WaitForSeconds checks do not drift.
        internal static double Now;

        public static float deltaTime
        {
            get { return 1f / 60f; }
        }

        public static float time
        {
            get { return (float)Now; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)Now; }
        }

        public static int frameCount { get; internal set; }
    }
}
