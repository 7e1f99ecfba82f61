// Stand-in for the engine's Debug log (UnityEngine), for running the launcher's scripts off the headset.
using System;

namespace UnityEngine
{
    /// <summary>Each call writes one line to Console.Out (a host may redirect it with Console.SetOut).</summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Write(Text(message));
        }

        public static void LogWarning(object message)
        {
            Write("Warning: " + Text(message));
        }

        public static void LogError(object message)
        {
            Write("Error: " + Text(message));
        }

        public static void LogException(Exception exception)
        {
            if (exception == null)
            {
                Write("Exception: Null");
                return;
            }
            string at = exception.TargetSite != null && exception.TargetSite.DeclaringType != null
                ? " (at " + exception.TargetSite.DeclaringType.FullName + "." + exception.TargetSite.Name + ")"
                : "";
            Write("Exception: " + exception.GetType().Name + ": " + exception.Message + at);
        }

        private static string Text(object message)
        {
            if (message == null)
            {
                return "Null";
            }
            return message.ToString();
        }

        private static void Write(string line)
        {
            Console.Out.WriteLine(line);
        }
    }
}
