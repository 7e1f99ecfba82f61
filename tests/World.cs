/*
 * Shared helpers for every test class, imported with using static. Start resets the engine host,
 * the native engine, the controller and the event system hit, then clears PlayerPrefs. It applies
 * an optional change to the native engine's values and runs 2.5 seconds of frames. The other
 * helpers send host command lines and read objects by slash path. Parallel tests are turned off
 * for the assembly because all tests share this static state.
 */
using System;
using System.IO;
using com.obtavex.galvafen.unityjar.engine;
using Example;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the launcher from the start's scenes on fresh stand-ins and drives it with host inputs.</summary>
    static class World
    {
        /// <summary>
        /// Each path prefix ends in '/', so callers append a child path directly.
        /// </summary>
        public const string Pcs = "UIRoot/Middle/BG/NoConnectedMenu/";
        public const string Top = "UIRoot/Left/LeftTop/BG/";
        public const string Bottom = "UIRoot/Left/LeftBottom/BG/";
        public const string Boxes = "UIRoot/MessageBox/";
        public const string Guide = "UIRoot/UserGuide/";
        /// <summary>
        /// Two PCs, Desk then Lounge, reused by several tests.
        /// </summary>
        public const string TwoPcs = "{\"pcInfoList\":[{\"ip\":\"192.0.2.10\",\"name\":\"Desk\"},{\"ip\":\"192.0.2.11\",\"name\":\"Lounge\"}]}";

        public static PivotEngine Native => PivotEngine.Instance;

        /// <summary>Loads the launcher; unless guide is set, a stored guide key skips the first-use guide.</summary>
        public static void Start(Action<PivotEngine> native = null, bool guide = false)
        {
            // Console output is discarded.
            Console.SetOut(TextWriter.Null);
            EngineHost.Reset();
            Native.Reset();
            NoloVR_Controller.Reset();
            EventSystem.HostHit = null;
            // Files the launcher writes go to a fixed temp folder.
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "launcher-tests");
            PlayerPrefs.DeleteAll();
            if (!guide)
            {
                // Storing the with-controller key keeps the guide from opening.
                PlayerPrefs.SetString("GALVAFEN_USER_GUIDE_WITH_NOLO", "TRUE");
            }
            // The callback runs after the resets, so its changes are kept.
            native?.Invoke(Native);
            // "en" selects English; any other displayLanguage selects Chinese.
            LanguageManager.Instance.language = Native.displayLanguage == "en" ? Language.English : Language.Chinese;
            Host.Start();
            // Returns only after 2.5 seconds of frames, so tests begin once start-up has run.
            EngineHost.RunSeconds(2.5f);
        }

        public static void Run(params string[] lines)
        {
            foreach (var line in lines)
            {
                // Lines execute in order, with their output discarded.
                Host.Execute(line, TextWriter.Null);
            }
        }

        /// <summary>Points the ray at path and pulls the controller's trigger.</summary>
        public static void Click(string path)
        {
            // Connects the right controller first and ends with an empty point, so nothing stays
            // hovered.
            Run("device RightController connect", "point " + path, "device RightController press Trigger", "device RightController release Trigger", "point");
        }

        /// <summary>The object at path, active or not.</summary>
        public static GameObject Node(string path)
        {
            // Finds the first segment with GameObject.Find, then descends the rest of the path
            // with Transform.Find; for example, UIRoot/Left finds UIRoot and then its child Left.
            int slash = path.IndexOf('/');
            var root = GameObject.Find(slash < 0 ? path : path.Substring(0, slash));
            return slash < 0 ? root : root.transform.Find(path.Substring(slash + 1))?.gameObject;
        }

        /// <summary>
        /// activeInHierarchy is used, so a hidden parent makes the node count as hidden.
        /// </summary>
        public static bool Shown(string path) => Node(path).activeInHierarchy;

        public static string Text(string path) => Node(path).GetComponent<Text>().text;

        public static Color Colour(string path) => Node(path).GetComponent<Graphic>().color;

        /// <summary>
        /// Gives null when the image has no sprite.
        /// </summary>
        public static string Sprite(string path) => Node(path).GetComponent<Image>().sprite?.name;
    }
}
