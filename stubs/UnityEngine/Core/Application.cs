// Stand-in for the engine's Application, Screen and SystemInfo (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string _persistentDataPath;

        /// <summary>
        /// Where PlayerPrefs and cached files live. Default: env var LAUNCHER_DATA_PATH, else
        /// "launcher-data" in the temp folder. The host may set it; the folder is created on read.
        /// </summary>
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

    /// <summary>The headset's screen: 1920x1080 unless the host sets other values.</summary>
    public static class Screen
    {
        public static int width { get; set; } = 1920;

        public static int height { get; set; } = 1080;

        internal static void Reset()
        {
            width = 1920;
            height = 1080;
        }
    }

    public static class SystemInfo
    {
        /// <summary>Host-settable; false by default.</summary>
        public static bool supportsGyroscope { get; set; }

        internal static void Reset()
        {
            supportsGyroscope = false;
        }
    }
}
