// Stand-in for the engine's object registry and script lifecycle (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Live objects in creation order, lifecycle callbacks found by name, activation, destruction
    /// and the serialized-field setup of new components.
    /// </summary>
    internal static class Engine
    {
        private const BindingFlags DeclaredInstance =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly List<Object> Live = new List<Object>();
        private static readonly List<Object> DestroyQueue = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> Callbacks = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>True while a scene's build runs: new components are not awoken until it ends.</summary>
        internal static bool AwakeningDeferred;

        internal static void Register(Object o)
        {
            Live.Add(o);
        }

        /// <summary>A copy of the live objects in creation order.</summary>
        internal static List<Object> Snapshot()
        {
            Live.RemoveAll(o => o._destroyed);
            return new List<Object>(Live);
        }

        /// <summary>GameObjects and components count for Find* only while active in the hierarchy.</summary>
        internal static bool IsFindable(Object o)
        {
            if (o._destroyed)
            {
                return false;
            }
            GameObject go = o as GameObject;
            if ((object)go == null && o is Component)
            {
                go = ((Component)o)._gameObject;
            }
            return (object)go != null && go.activeInHierarchy;
        }

        // ---- callbacks ----

        /// <summary>The parameterless instance method `name` of type or a base class, any visibility.</summary>
        internal static MethodInfo FindCallback(Type type, string name)
        {
            MethodInfo found;
            if (Callbacks.TryGetValue((type, name), out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                found = t.GetMethod(name, DeclaredInstance, null, Type.EmptyTypes, null);
                if (found != null)
                {
                    break;
                }
            }
            Callbacks[(type, name)] = found;
            return found;
        }

        /// <summary>Calls the callback `name` on c if it has one; exceptions are logged.</summary>
        internal static void Call(Component c, string name)
        {
            MethodInfo m = FindCallback(c.GetType(), name);
            if (m == null)
            {
                return;
            }
            try
            {
                object result = m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
                IEnumerator routine = result as IEnumerator;
                MonoBehaviour mb = c as MonoBehaviour;
                if (routine != null && (object)mb != null)
                {
                    mb.StartCoroutine(routine);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        /// <summary>The method SendMessage calls: one parameter fitting value, else none.</summary>
        internal static MethodInfo FindMessageMethod(Type type, string name, object value)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                MethodInfo noArgs = null;
                foreach (MethodInfo m in t.GetMethods(DeclaredInstance))
                {
                    if (m.Name != name)
                    {
                        continue;
                    }
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && Fits(ps[0].ParameterType, value))
                    {
                        return m;
                    }
                    if (ps.Length == 0)
                    {
                        noArgs = m;
                    }
                }
                if (noArgs != null)
                {
                    return noArgs;
                }
            }
            return null;
        }

        private static bool Fits(Type parameterType, object value)
        {
            if (value == null)
            {
                return !parameterType.IsValueType || Nullable.GetUnderlyingType(parameterType) != null;
            }
            return parameterType.IsInstanceOfType(value);
        }

        // ---- activation ----

        /// <summary>Awake (once), then OnEnable when enabled and still active in the hierarchy.</summary>
        internal static void Activate(Component c)
        {
            if (c._destroyed || (object)c._gameObject == null)
            {
                return;
            }
            if (!c._awoken)
            {
                c._awoken = true;
                Call(c, "Awake");
            }
            if (c._destroyed || !c._gameObject.activeInHierarchy)
            {
                return;
            }
            Behaviour b = c as Behaviour;
            if ((object)b != null && !b._enabled)
            {
                return;
            }
            if (!c._enableCalled)
            {
                c._enableCalled = true;
                Call(c, "OnEnable");
            }
        }

        /// <summary>OnDisable when enabled, and the component's coroutines stop.</summary>
        private static void Deactivate(Component c)
        {
            if (c._enableCalled)
            {
                c._enableCalled = false;
                Call(c, "OnDisable");
            }
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null)
            {
                CoroutineRunner.StopAll(mb);
            }
        }

        /// <summary>Awakens and enables the components of one object, in order.</summary>
        internal static void AwakenObject(GameObject go)
        {
            foreach (Component c in go._components.ToArray())
            {
                if (go._destroyed || !go.activeInHierarchy)
                {
                    return;
                }
                Activate(c);
            }
        }

        /// <summary>
        /// root and its descendants depth-first; with pruneInactive, a descendant whose activeSelf is
        /// false is left out with its subtree.
        /// </summary>
        internal static List<GameObject> Subtree(GameObject root, bool pruneInactive)
        {
            List<GameObject> result = new List<GameObject>();
            AddSubtree(root, pruneInactive, result);
            return result;
        }

        private static void AddSubtree(GameObject go, bool pruneInactive, List<GameObject> result)
        {
            result.Add(go);
            foreach (Transform child in go.transform._children.ToArray())
            {
                GameObject cg = child.gameObject;
                if (!pruneInactive || cg._activeSelf)
                {
                    AddSubtree(cg, pruneInactive, result);
                }
            }
        }

        /// <summary>go just became active (or inactive) in the hierarchy, with its active subtree.</summary>
        internal static void OnHierarchyActiveChanged(GameObject go, bool nowActive)
        {
            List<GameObject> affected = Subtree(go, true);
            if (nowActive)
            {
                if (AwakeningDeferred)
                {
                    return;
                }
                foreach (GameObject o in affected)
                {
                    if (!o._destroyed && o.activeInHierarchy)
                    {
                        AwakenObject(o);
                    }
                }
            }
            else
            {
                foreach (GameObject o in affected)
                {
                    foreach (Component c in o._components.ToArray())
                    {
                        Deactivate(c);
                    }
                }
            }
        }

        /// <summary>After a scene build: every object active in the hierarchy, in creation order.</summary>
        internal static void AwakenAll()
        {
            foreach (Object o in Snapshot())
            {
                GameObject go = o as GameObject;
                if ((object)go != null && !go._destroyed && go.activeInHierarchy)
                {
                    AwakenObject(go);
                }
            }
        }

        // ---- frame ----

        /// <summary>Start for components not yet started, then Update, over one snapshot.</summary>
        internal static void RunStartAndUpdate()
        {
            List<Object> snapshot = Snapshot();
            foreach (Object o in snapshot)
            {
                Component c = o as Component;
                if ((object)c != null && !c._started && Runs(c))
                {
                    c._started = true;
                    Call(c, "Start");
                }
            }
            foreach (Object o in snapshot)
            {
                Component c = o as Component;
                if ((object)c != null && c._started && Runs(c))
                {
                    Call(c, "Update");
                }
            }
        }

        /// <summary>Enabled, awake and on an object active in the hierarchy.</summary>
        private static bool Runs(Component c)
        {
            return !c._destroyed && c._enableCalled && (object)c._gameObject != null && c._gameObject.activeInHierarchy;
        }

        // ---- destruction ----

        internal static void QueueDestroy(Object o)
        {
            if ((object)o == null || o._destroyed || DestroyQueue.Contains(o))
            {
                return;
            }
            DestroyQueue.Add(o);
        }

        internal static void ProcessDestroyQueue()
        {
            for (int i = 0; i < DestroyQueue.Count; i++)
            {
                DestroyNow(DestroyQueue[i]);
            }
            DestroyQueue.Clear();
        }

        internal static void DestroyNow(Object o)
        {
            if (o._destroyed)
            {
                return;
            }
            if (o is GameObject)
            {
                DestroyGameObject((GameObject)o);
            }
            else if (o is Component)
            {
                DestroyComponent((Component)o);
            }
            else
            {
                o._destroyed = true;
            }
        }

        /// <summary>OnDisable for the whole subtree, then OnDestroy, then it leaves its parent.</summary>
        private static void DestroyGameObject(GameObject go)
        {
            List<GameObject> all = Subtree(go, false);
            foreach (GameObject o in all)
            {
                foreach (Component c in o._components.ToArray())
                {
                    Deactivate(c);
                }
            }
            foreach (GameObject o in all)
            {
                foreach (Component c in o._components.ToArray())
                {
                    if (!c._destroyed && c._awoken)
                    {
                        Call(c, "OnDestroy");
                    }
                }
            }
            foreach (GameObject o in all)
            {
                foreach (Component c in o._components)
                {
                    c._destroyed = true;
                }
                o._destroyed = true;
            }
            Transform parent = go.transform._parent;
            if ((object)parent != null)
            {
                parent._children.Remove(go.transform);
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + c.name + "'.");
                return;
            }
            Deactivate(c);
            if (c._awoken)
            {
                Call(c, "OnDestroy");
            }
            c._destroyed = true;
            if ((object)c._gameObject != null)
            {
                c._gameObject._components.Remove(c);
            }
        }

        /// <summary>Destroys at once every root object (with its subtree) not kept by DontDestroyOnLoad.</summary>
        internal static void DestroyScene(bool includeDontDestroyOnLoad)
        {
            foreach (Object o in Snapshot())
            {
                GameObject go = o as GameObject;
                if ((object)go != null && !go._destroyed && (object)go.transform._parent == null
                    && (includeDontDestroyOnLoad || !go._dontDestroyOnLoad))
                {
                    DestroyGameObject(go);
                }
            }
        }

        internal static void Reset()
        {
            AwakeningDeferred = false;
            DestroyScene(true);
            foreach (Object o in Snapshot())
            {
                DestroyNow(o);
            }
            Live.Clear();
            DestroyQueue.Clear();
            CoroutineRunner.Clear();
        }

        // ---- serialized fields ----

        /// <summary>
        /// As the engine's serializer: null public or [SerializeField] fields holding a List, a
        /// UnityEvent or a [Serializable] plain class get a new instance.
        /// </summary>
        internal static void InitSerializedFields(Component c)
        {
            foreach (FieldInfo f in ScriptFields(c.GetType()))
            {
                if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly)
                {
                    continue;
                }
                if (f.GetValue(c) != null)
                {
                    continue;
                }
                Type t = f.FieldType;
                bool create = IsList(t)
                    || (typeof(UnityEventBase).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters)
                    || IsSerializablePlainClass(t);
                if (!create)
                {
                    continue;
                }
                try
                {
                    f.SetValue(c, Activator.CreateInstance(t, true));
                }
                catch (Exception)
                {
                    // A type without a usable parameterless constructor stays null.
                }
            }
        }

        /// <summary>Instance fields of the script's own classes (the engine base classes left out).</summary>
        internal static IEnumerable<FieldInfo> ScriptFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                if (IsEngineBase(t))
                {
                    continue;
                }
                foreach (FieldInfo f in t.GetFields(DeclaredInstance))
                {
                    yield return f;
                }
            }
        }

        internal static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
                || t == typeof(Transform) || t == typeof(RectTransform) || t == typeof(GameObject);
        }

        internal static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        /// <summary>A [Serializable] class of the project (not an engine object, not a system type).</summary>
        internal static bool IsSerializablePlainClass(Type t)
        {
            return t.IsClass
                && !t.IsAbstract
                && !t.ContainsGenericParameters
                && t.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(Object).IsAssignableFrom(t)
                && !typeof(Delegate).IsAssignableFrom(t)
                && t.Assembly != typeof(object).Assembly
                && !(t.Namespace != null && (t.Namespace == "System" || t.Namespace.StartsWith("System.", StringComparison.Ordinal)));
        }
    }
}
