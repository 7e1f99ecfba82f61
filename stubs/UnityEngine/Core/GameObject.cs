// Stand-in for the engine's GameObject (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A named node of the scene tree holding components. Every GameObject has a RectTransform as
    /// its transform; a new one is active and sits at the root.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        internal bool _dontDestroyOnLoad;
        private readonly RectTransform _transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            _name = name;
            Engine.Register(this);
            _transform = new RectTransform();
            _transform._gameObject = this;
            _components.Add(_transform);
            Engine.Register(_transform);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!_activeSelf)
                {
                    return false;
                }
                Transform parent = _transform._parent;
                return (object)parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        /// <summary>
        /// Becoming active in the hierarchy awakens and enables the subtree's components; becoming
        /// inactive disables them and stops their coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            bool before = activeInHierarchy;
            _activeSelf = value;
            bool after = activeInHierarchy;
            if (before != after)
            {
                Engine.OnHierarchyActiveChanged(this, after);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds the [RequireComponent] types first when absent; on an object active in the hierarchy
        /// the new component gets Awake then OnEnable at once (unless a scene build defers it).
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                return componentType.IsInstanceOfType(_transform) ? _transform : null;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type needed in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (needed != null && (object)GetComponent(needed) == null)
                    {
                        AddComponent(needed);
                    }
                }
            }
            if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
            {
                Debug.LogError("AddComponent: cannot add " + componentType.FullName + " to " + name);
                return null;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c._gameObject = this;
            Engine.InitSerializedFields(c);
            _components.Add(c);
            Engine.Register(c);
            if (!Engine.AwakeningDeferred && activeInHierarchy)
            {
                Engine.Activate(c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in _components)
            {
                if (c is T t && !c._destroyed)
                {
                    return t;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _components)
            {
                if (type.IsInstanceOfType(c) && !c._destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            GetComponents(result);
            return result.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in _components)
            {
                if (c is T t && !c._destroyed)
                {
                    results.Add(t);
                }
            }
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> result = new List<Component>();
            foreach (Component c in _components)
            {
                if (type.IsInstanceOfType(c) && !c._destroyed)
                {
                    result.Add(c);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Searches this object always, then its descendants depth-first, entering a descendant only
        /// while it is active in the hierarchy (or when includeInactive).
        /// </summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T own = GetComponent<T>();
            if (own != null)
            {
                return own;
            }
            foreach (Transform child in _transform._children)
            {
                GameObject go = child.gameObject;
                if (!includeInactive && !go.activeInHierarchy)
                {
                    continue;
                }
                T found = go.GetComponentInChildren<T>(includeInactive);
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> result = new List<T>();
            CollectInChildren(result, includeInactive);
            return result.ToArray();
        }

        private void CollectInChildren<T>(List<T> result, bool includeInactive)
        {
            foreach (Component c in _components)
            {
                if (c is T t && !c._destroyed)
                {
                    result.Add(t);
                }
            }
            foreach (Transform child in _transform._children)
            {
                if (includeInactive || child.gameObject.activeInHierarchy)
                {
                    child.gameObject.CollectInChildren(result, includeInactive);
                }
            }
        }

        /// <summary>Searches this object, then its parents up to the root.</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = _transform; (object)t != null; t = t._parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        /// <summary>
        /// Calls the method named methodName (any visibility, declared on the type or a base class)
        /// on every component of this object; not delivered while the object is inactive.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            if (_destroyed || !activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (Component c in _components.ToArray())
            {
                if (c._destroyed)
                {
                    continue;
                }
                MethodInfo m = Engine.FindMessageMethod(c.GetType(), methodName, value);
                if (m == null)
                {
                    continue;
                }
                received = true;
                object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
                try
                {
                    m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// Finds an active object by name, or by a path "a/b" whose last parts match the object and
        /// its parents ("/a/b" requires a to be a root).
        /// </summary>
        public static GameObject Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            bool rooted = name.StartsWith("/", StringComparison.Ordinal);
            string[] parts = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return null;
            }
            foreach (Object o in Engine.Snapshot())
            {
                GameObject go = o as GameObject;
                if ((object)go == null || go._destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                if (PathMatches(go, parts, rooted))
                {
                    return go;
                }
            }
            return null;
        }

        private static bool PathMatches(GameObject go, string[] parts, bool rooted)
        {
            Transform t = go._transform;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if ((object)t == null || t.gameObject._name != parts[i])
                {
                    return false;
                }
                t = t._parent;
            }
            return !rooted || (object)t == null;
        }
    }
}
