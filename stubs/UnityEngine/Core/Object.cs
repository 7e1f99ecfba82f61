// Stand-in for the engine's Object base class (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed object compares equal to null and converts to false.
    /// </summary>
    public class Object
    {
        private static int _nextInstanceId;

        internal string _name;
        internal bool _destroyed;
        internal int _instanceId;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName()
        {
            return _name;
        }

        internal virtual void SetName(string value)
        {
            _name = value;
        }

        public int GetInstanceID()
        {
            if (_instanceId == 0)
            {
                _instanceId = ++_nextInstanceId;
            }
            return _instanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if ((object)o == null && other != null)
            {
                return false;
            }
            return this == o;
        }

        public override int GetHashCode()
        {
            return GetInstanceID();
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x._destroyed;
            bool yNull = (object)y == null || y._destroyed;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return exists != null;
        }

        /// <summary>Copies original; for a GameObject or Component the whole object tree is copied.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, false);
        }

        /// <summary>Copies original under parent, keeping the copy's local transform values.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Cloner.Clone(original, parent, worldPositionStays);
        }

        /// <summary>Queues obj; it is destroyed at the end of the current (or next) frame.</summary>
        public static void Destroy(Object obj)
        {
            Engine.QueueDestroy(obj);
        }

        /// <summary>
        /// Keeps a root object (with its children) alive across LoadScene; as in the engine, it
        /// works only for root objects.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if ((object)go == null && target is Component)
            {
                go = ((Component)target).gameObject;
            }
            if (go == null)
            {
                return;
            }
            if ((object)go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go._dontDestroyOnLoad = true;
        }

        /// <summary>Live objects of type T on objects active in the hierarchy, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> result = new List<T>();
            foreach (Object o in Engine.Snapshot())
            {
                T t = o as T;
                if ((object)t != null && Engine.IsFindable(o))
                {
                    result.Add(t);
                }
            }
            return result.ToArray();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> result = new List<Object>();
            foreach (Object o in Engine.Snapshot())
            {
                if (type.IsInstanceOfType(o) && Engine.IsFindable(o))
                {
                    result.Add(o);
                }
            }
            return result.ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }
    }
}
