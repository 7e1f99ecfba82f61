// Stand-in for the engine's JsonUtility (UnityEngine) on Newtonsoft.Json, for running the launcher's scripts off the headset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    // JSON of the serialized fields only, as the engine's serializer: null lists and [Serializable] classes are filled in
    // on reading, null strings and lists written as "" and [].
    public static class JsonUtility
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new SerializedFieldsResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        };

        // "null" or empty text gives null; text that is not a JSON object throws ArgumentException.
        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json) || json.Trim() == "null")
            {
                return default(T);
            }
            T result;
            try
            {
                // Newtonsoft here also reads a top-level JSON array when T is a list or array, and
                // FillNulls then walks its elements. Unity's FromJson instead throws
                // ArgumentException for such text, because its JSON must represent an object type.
                result = JsonConvert.DeserializeObject<T>(json, Settings);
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
            return obj == null ? "" : JsonConvert.SerializeObject(obj, Formatting.None, Settings);
        }

        private static List<MemberInfo> SerializedFields(Type type)
        {
            return Engine.ScriptFields(type).Where(f => Engine.IsSerialized(f)
                && !typeof(Delegate).IsAssignableFrom(f.FieldType) && !typeof(Object).IsAssignableFrom(f.FieldType)).ToList<MemberInfo>();
        }

        private static void FillNulls(object obj, int depth)
        {
            if (obj == null || depth > 8)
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
            Type type = obj.GetType();
            if (!(depth == 0 && type.IsClass) && !Engine.IsSerializablePlainClass(type))
            {
                return;
            }
            foreach (FieldInfo f in SerializedFields(type))
            {
                object value = f.GetValue(obj);
                if (value == null && (Engine.IsList(f.FieldType) || Engine.IsSerializablePlainClass(f.FieldType)))
                {
                    value = Activator.CreateInstance(f.FieldType, true);
                    f.SetValue(obj, value);
                }
                FillNulls(value, depth + 1);
            }
        }

        private sealed class SerializedFieldsResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return SerializedFields(objectType);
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

        // Writes a null string as "" and a null list as [].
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
                return _inner.GetValue(target) ?? (_type == typeof(string) ? "" : Activator.CreateInstance(_type));
            }

            public void SetValue(object target, object value)
            {
                _inner.SetValue(target, value);
            }
        }
    }
}
