// Stand-in for the engine's GameObject (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // A named node of the scene tree holding components; its transform is a RectTransform. A new one is active, at the root.
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        internal bool _dontDestroyOnLoad;
        private readonly RectTransform _transform = new RectTransform();

        public GameObject(string name)
        {
            _name = name;
            Engine.Register(this);
            _transform._gameObject = this;
            _components.Add(_transform);
            Engine.Register(_transform);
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
            get { return _activeSelf && ((object)_transform._parent == null || _transform._parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool before = activeInHierarchy;
            _activeSelf = value;
            Engine.ActiveChanged(this, before);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // Adds the [RequireComponent] types first; on an active object Awake and OnEnable run at once (unless a scene build defers them).
        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                return componentType.IsInstanceOfType(_transform) ? _transform : null;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(req.m_Type0) == null)
                {
                    AddComponent(req.m_Type0);
                }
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
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return _components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c._destroyed);
        }

        public T[] GetComponents<T>()
        {
            return _components.Where(c => !c._destroyed).OfType<T>().ToArray();
        }

        // This object always, then its descendants depth-first while they are active in the hierarchy.
        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Engine.Subtree(this, true).Where(go => ReferenceEquals(go, this) || go.activeInHierarchy)
                .SelectMany(go => go.GetComponents<T>()).ToArray();
        }

        // This object, then its parents up to the root.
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

        // Calls the method methodName (any visibility, base classes too) on each component; nothing while inactive.
        public void SendMessage(string methodName, object value)
        {
            if (_destroyed || !activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (Component c in _components.ToArray())
            {
                MethodInfo m = c._destroyed ? null : MessageMethod(c.GetType(), methodName, value);
                if (m != null)
                {
                    received = true;
                    Engine.Invoke(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // The method taking one parameter that fits value, else none; the most derived class first.
        private static MethodInfo MessageMethod(Type type, string name, object value)
        {
            for (Type t = type; t != typeof(Object); t = t.BaseType)
            {
                MethodInfo noArgs = null;
                foreach (MethodInfo m in t.GetMethods(Engine.DeclaredInstance).Where(m => m.Name == name))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && (ps[0].ParameterType.IsInstanceOfType(value) || (value == null && !ps[0].ParameterType.IsValueType)))
                    {
                        return m;
                    }
                    noArgs = ps.Length == 0 ? m : noArgs;
                }
                if (noArgs != null)
                {
                    return noArgs;
                }
            }
            return null;
        }

        // An active object by name or by a path "a/b" matching it and its parents ("/a/b": a is a root).
        public static GameObject Find(string name)
        {
            string[] parts = (name ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (GameObject go in Engine.Snapshot().OfType<GameObject>())
            {
                Transform t = go._transform;
                int i = parts.Length - 1;
                for (; i >= 0 && (object)t != null && t.gameObject._name == parts[i]; i--)
                {
                    t = t._parent;
                }
                if (parts.Length > 0 && i < 0 && go.activeInHierarchy && (name[0] != '/' || (object)t == null))
                {
                    return go;
                }
            }
            return null;
        }
    }
}
