// Stand-in for the engine's Instantiate copying (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    // Deep copy of a GameObject tree: references into the tree point into the copy, lists and arrays are new,
    // UnityEvents fresh (no runtime listeners), [Serializable] classes shallow copies, delegates dropped.
    internal static class Cloner
    {
        private static readonly MethodInfo CloneMethod =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static T Clone<T>(T original, Transform parent) where T : Object
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CopyTree(original as GameObject ?? ((Component)(Object)original)._gameObject, map);
            root._name += "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                // Every instance field of the script classes is copied, serialized or not. Unity's
                // Instantiate carries over only serialized fields and leaves the others at their
                // initial values.
                foreach (FieldInfo f in Engine.ScriptFields(pair.Key.GetType()))
                {
                    f.SetValue(pair.Value, CopyValue(f.GetValue(pair.Key), map));
                }
            }
            root.transform.SetParent(parent, false);
            Engine.ActiveChanged(root, false);
            return (T)map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source._name);
            copy._activeSelf = source._activeSelf;
            map[source] = copy;
            RectTransform st = (RectTransform)source.transform;
            RectTransform ct = (RectTransform)copy.transform;
            map[st] = ct;
            ct.localPosition = st.localPosition;
            ct.localRotation = st.localRotation;
            ct.localScale = st.localScale;
            ct.sizeDelta = st.sizeDelta;
            foreach (Component c in source._components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component nc = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
                nc._gameObject = copy;
                if (c is Behaviour)
                {
                    ((Behaviour)nc)._enabled = ((Behaviour)c)._enabled;
                }
                copy._components.Add(nc);
                Engine.Register(nc);
                map[c] = nc;
            }
            foreach (Transform child in source.transform._children)
            {
                CopyTree(child.gameObject, map).transform.SetParent(ct, false);
            }
            return copy;
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Type t = value?.GetType();
            Object mapped;
            if (value is Object)
            {
                return map.TryGetValue((Object)value, out mapped) ? mapped : value;
            }
            if (value is Delegate)
            {
                return null;
            }
            if (value is UnityEventBase)
            {
                return Activator.CreateInstance(t, true);
            }
            if (value is IList && (t.IsArray || Engine.IsList(t)))
            {
                IList source = (IList)value;
                IList copy = t.IsArray ? (IList)((Array)value).Clone() : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < source.Count; i++)
                {
                    object element = CopyValue(source[i], map);
                    if (t.IsArray)
                    {
                        copy[i] = element;
                    }
                    else
                    {
                        copy.Add(element);
                    }
                }
                return copy;
            }
            // A [Serializable] class is copied one level deep, so lists and objects inside it stay
            // shared with the original. Unity copies nested serialized data in full.
            return value != null && Engine.IsSerializablePlainClass(t) ? CloneMethod.Invoke(value, null) : value;
        }
    }
}
