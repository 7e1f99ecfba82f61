// Stand-in for the engine's Debug log (UnityEngine), for running the launcher's scripts off the headset.
using System;

namespace UnityEngine
{
    // Each call writes one line to Console.Out (a host may redirect it with Console.SetOut).
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(message == null ? "Null" : message.ToString());
        }

        public static void LogWarning(object message)
        {
            Log("Warning: " + (message ?? "Null"));
        }

        public static void LogError(object message)
        {
            Log("Error: " + (message ?? "Null"));
        }

        public static void LogException(Exception e)
        {
            Type at = e.TargetSite?.DeclaringType;
            Log("Exception: " + e.GetType().Name + ": " + e.Message + (at == null ? "" : " (at " + at.FullName + "." + e.TargetSite.Name + ")"));
        }
    }
}
