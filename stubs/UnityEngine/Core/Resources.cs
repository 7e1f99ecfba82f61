// Stand-in for the engine's Resources and TextAsset (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    // Files under the output's Resources folder: Sprite/Texture2D from path + ".png", TextAsset from path + ".json"
    // or ".txt"; absent gives null. The same path gives the same object.
    public static class Resources
    {
        private static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).FullName + "|" + path;
            Object o = null;
            if (path != null && (!Loaded.TryGetValue(key, out o) || o == null))
            {
                Loaded[key] = o = LoadFile(path, typeof(T));
            }
            return o as T;
        }

        private static Object LoadFile(string path, Type type)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path.Replace('/', Path.DirectorySeparatorChar));
            Object result = null;
            if ((type == typeof(Sprite) || type == typeof(Texture2D)) && File.Exists(file + ".png"))
            {
                Texture2D texture = new Texture2D(2, 2);
                texture.LoadImage(File.ReadAllBytes(file + ".png"));
                texture.name = Path.GetFileName(path);
                result = type == typeof(Texture2D) ? texture
                    : Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            }
            else if (type == typeof(TextAsset))
            {
                string text = File.Exists(file + ".json") ? file + ".json" : file + ".txt";
                result = File.Exists(text) ? new TextAsset(File.ReadAllText(text)) : null;
            }
            if (result != null)
            {
                result.name = Path.GetFileName(path);
            }
            return result;
        }
    }
}
