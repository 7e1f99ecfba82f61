// Stand-in for the engine's JsonUtility (UnityEngine) on Newtonsoft.Json, for running the launcher's scripts off the headset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    /// <summary>
    /// JSON of the serialized fields only (public and [SerializeField], no properties), as the
    /// engine's serializer: lists and [Serializable] classes left null are filled in on reading,
    /// null strings and lists are written as "" and [].
    /// </summary>
    public static class JsonUtility
    {
        private const int MaxDepth = 8;

        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new SerializedFieldsResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        };

        /// <summary>"null" or empty text gives null; text that is not a JSON object throws ArgumentException.</summary>
        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrWhiteSpace(json) || json.Trim() == "null")
            {
                return null;
            }
            object result;
            try
            {
                result = JsonConvert.DeserializeObject(json, type, Settings);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
            FillNulls(result, 0);
            return result;
        }

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, Settings);
        }

        /// <summary>The fields the engine serializes, base class fields first.</summary>
        internal static List<FieldInfo> SerializedFields(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
            {
                if (!Engine.IsEngineBase(t))
                {
                    chain.Insert(0, t);
                }
            }
            List<FieldInfo> fields = new List<FieldInfo>();
            foreach (Type t in chain)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly)
                    {
                        continue;
                    }
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType) || typeof(Object).IsAssignableFrom(f.FieldType))
                    {
                        continue;
                    }
                    fields.Add(f);
                }
            }
            return fields;
        }

        /// <summary>Gives null list and [Serializable] class fields an instance, as the engine's serializer does.</summary>
        private static void FillNulls(object obj, int depth)
        {
            if (obj == null || depth > MaxDepth)
            {
                return;
            }
            Type type = obj.GetType();
            if (type.IsPrimitive || obj is string)
            {
                return;
            }
            if (obj is IList)
            {
                foreach (object element in (IList)obj)
                {
                    FillNulls(element, depth + 1);
                }
                return;
            }
            if (!(depth == 0 && type.IsClass) && !Engine.IsSerializablePlainClass(type))
            {
                return;
            }
            foreach (FieldInfo f in SerializedFields(type))
            {
                object value = f.GetValue(obj);
                if (value == null && (Engine.IsList(f.FieldType) || Engine.IsSerializablePlainClass(f.FieldType)))
                {
                    try
                    {
                        value = Activator.CreateInstance(f.FieldType, true);
                        f.SetValue(obj, value);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
                if (!f.FieldType.IsValueType)
                {
                    FillNulls(value, depth + 1);
                }
            }
        }

        private sealed class SerializedFieldsResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return new List<MemberInfo>(SerializedFields(objectType));
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                property.Ignored = false;
                if (property.PropertyType == typeof(string) || Engine.IsList(property.PropertyType))
                {
                    property.ValueProvider = new EmptyForNull(property.ValueProvider, property.PropertyType);
                }
                return property;
            }
        }

        /// <summary>Writes a null string as "" and a null list as [], as the engine does.</summary>
        private sealed class EmptyForNull : IValueProvider
        {
            private readonly IValueProvider _inner;
            private readonly Type _type;

            public EmptyForNull(IValueProvider inner, Type type)
            {
                _inner = inner;
                _type = type;
            }

            public object GetValue(object target)
            {
                object value = _inner.GetValue(target);
                if (value != null)
                {
                    return value;
                }
                return _type == typeof(string) ? "" : Activator.CreateInstance(_type);
            }

            public void SetValue(object target, object value)
            {
                _inner.SetValue(target, value);
            }
        }
    }
}
