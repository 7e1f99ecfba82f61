// Stand-in for the engine's Application, Screen and SystemInfo (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string _persistentDataPath;

        // Default: env var LAUNCHER_DATA_PATH, else "launcher-data" in the temp folder; created on read.
        public static string persistentDataPath
        {
            get
            {
                string path = _persistentDataPath;
                if (string.IsNullOrEmpty(path))
                {
                    path = Environment.GetEnvironmentVariable("LAUNCHER_DATA_PATH");
                }
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Path.GetTempPath(), "launcher-data");
                }
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception)
                {
                    // An unusable folder shows up when a file is written there.
                }
                return path;
            }
            set { _persistentDataPath = value; }
        }
    }

    // The headset's screen.
    public static class Screen
    {
        public static int width
        {
            get { return 1920; }
        }

        public static int height
        {
            get { return 1080; }
        }
    }

    public static class SystemInfo
    {
        // Host-settable; false by default.
        public static bool supportsGyroscope { get; set; }
    }
}
