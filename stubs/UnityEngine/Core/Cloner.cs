// Stand-in for the engine's Instantiate copying (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Deep copy of a GameObject tree and its components. References into the copied tree are
    /// remapped to the copy; lists get new lists, UnityEvents fresh instances (no runtime
    /// listeners), [Serializable] plain classes shallow copies; delegates are not copied.
    /// </summary>
    internal static class Cloner
    {
        private static readonly MethodInfo MemberwiseCloneMethod =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject sourceRoot = original as GameObject;
            if ((object)sourceRoot == null && original is Component)
            {
                sourceRoot = ((Component)original)._gameObject;
            }
            if ((object)sourceRoot == null)
            {
                return CloneOther(original);
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CopyTree(sourceRoot, map, pairs);
            root._name = sourceRoot._name + "(Clone)";
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            if ((object)parent != null)
            {
                root.transform.SetParentCore(parent, worldPositionStays);
            }
            if (!Engine.AwakeningDeferred && root.activeInHierarchy)
            {
                foreach (GameObject go in Engine.Subtree(root, true))
                {
                    if (!go._destroyed && go.activeInHierarchy)
                    {
                        Engine.AwakenObject(go);
                    }
                }
            }
            return map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject copy = new GameObject(source._name);
            copy._activeSelf = source._activeSelf;
            map[source] = copy;
            RectTransform st = (RectTransform)source.transform;
            RectTransform ct = (RectTransform)copy.transform;
            map[st] = ct;
            ct._localPosition = st._localPosition;
            ct._localRotation = st._localRotation;
            ct._localScale = st._localScale;
            ct._sizeDelta = st._sizeDelta;
            foreach (Component c in source._components)
            {
                if (c is Transform || c._destroyed)
                {
                    continue;
                }
                Component nc = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
                nc._gameObject = copy;
                Behaviour b = c as Behaviour;
                if ((object)b != null)
                {
                    ((Behaviour)nc)._enabled = b._enabled;
                }
                copy._components.Add(nc);
                Engine.Register(nc);
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (Transform child in source.transform._children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map, pairs);
                childCopy.transform.SetParentCore(ct, false);
            }
            return copy;
        }

        private static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Engine.ScriptFields(source.GetType()))
            {
                f.SetValue(copy, CopyValue(f.GetValue(source), map));
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null)
            {
                return null;
            }
            Type t = value.GetType();
            if (t.IsValueType || value is string)
            {
                return value;
            }
            Object o = value as Object;
            if ((object)o != null)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            if (value is Delegate)
            {
                return null;
            }
            if (value is UnityEventBase)
            {
                return Activator.CreateInstance(t, true);
            }
            if (Engine.IsList(t))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object element in (IList)value)
                {
                    list.Add(CopyValue(element, map));
                }
                return list;
            }
            if (t.IsArray)
            {
                Array source = (Array)value;
                Array array = Array.CreateInstance(t.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    array.SetValue(CopyValue(source.GetValue(i), map), i);
                }
                return array;
            }
            if (value is IDictionary)
            {
                try
                {
                    return Activator.CreateInstance(t, value);
                }
                catch (Exception)
                {
                    return value;
                }
            }
            if (Engine.IsSerializablePlainClass(t))
            {
                return MemberwiseCloneMethod.Invoke(value, null);
            }
            return value;
        }

        /// <summary>Other engine objects (materials, textures...): a shallow copy.</summary>
        private static Object CloneOther(Object original)
        {
            Object copy = (Object)MemberwiseCloneMethod.Invoke(original, null);
            copy._destroyed = false;
            copy._instanceId = 0;
            copy._name = original._name + "(Clone)";
            return copy;
        }
    }
}
