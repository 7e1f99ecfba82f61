// Stand-in for the engine's PlayerPrefs (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Typed key/value store kept in playerprefs.json under Application.persistentDataPath; read
    /// when first used or after the path changes, written on every Set/Delete/Save.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "playerprefs.json";
        private static Dictionary<string, object> _values;
        private static string _loadedFrom;

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? "";
            Save();
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            Dictionary<string, object> values = Values;
            JObject json = new JObject();
            foreach (KeyValuePair<string, object> pair in values)
            {
                json[pair.Key] = JToken.FromObject(pair.Value);
            }
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_loadedFrom));
                File.WriteAllText(_loadedFrom, json.ToString(Formatting.Indented));
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        /// <summary>Forgets the values read, so the file is read again on next use.</summary>
        internal static void Unload()
        {
            _values = null;
            _loadedFrom = null;
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, FileName);
                if (_values == null || path != _loadedFrom)
                {
                    _values = Load(path);
                    _loadedFrom = path;
                }
                return _values;
            }
        }

        private static Dictionary<string, object> Load(string path)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            if (!File.Exists(path))
            {
                return values;
            }
            try
            {
                JObject json = JObject.Parse(File.ReadAllText(path));
                foreach (KeyValuePair<string, JToken> pair in json)
                {
                    switch (pair.Value.Type)
                    {
                        case JTokenType.String:
                            values[pair.Key] = (string)pair.Value;
                            break;
                        case JTokenType.Integer:
                            values[pair.Key] = (int)(long)pair.Value;
                            break;
                        case JTokenType.Float:
                            values[pair.Key] = (float)(double)pair.Value;
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return values;
        }
    }
}
