using System;
using System.Globalization;
using System.IO;
using System.Linq;
using com.obtavex.galvafen.unityjar.engine;
using com.unity3d.player;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The host's part: starts the launcher the way the headset does and turns one input line into
    /// what the native side, the devices, the controller ray or the keyboard would do.
    /// </summary>
    public static class Host
    {
        /// <summary>When set, wait keeps frames in step with the clock, as on the headset (the banner download takes real time).</summary>
        public static bool RealTime;

        public static void Start()
        {
            Scenes.Register();
            SceneManager.LoadScene("loading");
        }

        /// <summary>Runs one input line; returns false on quit. Every input but show/prefs is followed by one frame.</summary>
        public static bool Execute(string line, TextWriter output)
        {
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                return true;
            }
            string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
            switch (words[0])
            {
                case "quit":
                    return false;
                case "wait":
                    var clock = System.Diagnostics.Stopwatch.StartNew();
                    for (int frame = 1; frame <= Math.Ceiling(Number(words[1]) * 60 - 0.001); frame++)
                    {
                        EngineHost.Frame();
                        while (RealTime && clock.Elapsed.TotalSeconds < frame / 60.0)
                        {
                            System.Threading.Thread.Sleep(1);
                        }
                    }
                    return true;
                case "android":
                    UnityPlayer.UnitySendMessage(Scenes.MessageTarget, "onAndroidMsg", rest);
                    break;
                case "native":
                    SetNative(words[1], rest.Substring(words[1].Length).Trim());
                    break;
                case "device":
                    SetDevice(words);
                    break;
                case "point":
                    EventSystem.HostHit = words.Length > 1 ? GameObject.Find(words[1]) : null;
                    EventSystem.HostHitDistance = words.Length > 2 ? Number(words[2]) : 1f;
                    if (words.Length > 1 && EventSystem.HostHit == null)
                    {
                        output.WriteLine("no active object " + words[1]);
                    }
                    break;
                case "key":
                    Input.SetKey(Enum.Parse<KeyCode>(words[1], true), words[2] == "down");
                    break;
                case "show":
                    Show(words.Length > 1 ? words[1] : null, output);
                    return true;
                case "prefs":
                    var file = Path.Combine(Application.persistentDataPath, "playerprefs.json");
                    output.WriteLine(File.Exists(file) ? File.ReadAllText(file) : "{}");
                    return true;
                default:
                    output.WriteLine("unknown input: " + line);
                    return true;
            }
            EngineHost.Frame();
            return true;
        }

        static void SetNative(string field, string value)
        {
            var info = typeof(PivotEngine).GetField(field);
            info.SetValue(PivotEngine.Instance, value == "null" ? null : Convert.ChangeType(value, info.FieldType, CultureInfo.InvariantCulture));
        }

        /// <summary>device TYPE connect|disconnect|power N|version V|press B|release B|touch on|off|axis X Y|pose X Y Z [RX RY RZ]</summary>
        static void SetDevice(string[] words)
        {
            var device = NoloVR_Controller.GetDevice(Enum.Parse<NoloDeviceType>(words[1], true));
            switch (words[2])
            {
                case "connect":
                case "disconnect":
                    device.connected = words[2] == "connect";
                    break;
                case "power":
                    device.electricity = int.Parse(words[3]);
                    break;
                case "version":
                    device.version = Number(words[3]);
                    break;
                case "press":
                    device.Press(Enum.Parse<NoloButtonID>(words[3], true));
                    break;
                case "release":
                    device.Release(Enum.Parse<NoloButtonID>(words[3], true));
                    break;
                case "touch":
                    device.Touch(words[3] == "on");
                    break;
                case "axis":
                    device.SetAxis(new Vector2(Number(words[3]), Number(words[4])));
                    break;
                case "pose":
                    var angles = words.Length > 8 ? new Vector3(Number(words[6]), Number(words[7]), Number(words[8])) : Vector3.zero;
                    device.pose = new Nolo_Transform { pos = new Vector3(Number(words[3]), Number(words[4]), Number(words[5])), rot = Quaternion.Euler(angles) };
                    break;
            }
        }

        /// <summary>The active scene, then each active object under path with its text, sprite and colour.</summary>
        static void Show(string path, TextWriter output)
        {
            output.WriteLine("scene " + SceneManager.GetActiveScene().name);
            var roots = path == null
                ? UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject)
                : new[] { GameObject.Find(path) }.Where(go => go != null);
            foreach (var go in roots)
            {
                Show(go.transform, 0, output);
            }
        }

        static void Show(Transform t, int depth, TextWriter output)
        {
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            string line = new string(' ', depth * 2) + t.name;
            var text = t.GetComponent<Text>();
            if (text != null)
            {
                line += " \"" + text.text + "\"";
            }
            var image = t.GetComponent<Image>();
            if (image != null && image.sprite != null)
            {
                line += " sprite=" + (string.IsNullOrEmpty(image.sprite.name) ? image.sprite.texture.width + "x" + image.sprite.texture.height : image.sprite.name);
            }
            var graphic = (Graphic)text ?? image;
            if (graphic != null)
            {
                line += " color=" + Colour(graphic.color);
            }
            output.WriteLine(line);
            foreach (Transform child in t)
            {
                Show(child, depth + 1, output);
            }
        }

        static string Colour(Color c)
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##},{1:0.##},{2:0.##},{3:0.##})", c.r, c.g, c.b, c.a);
        }

        static float Number(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }
    }
}
