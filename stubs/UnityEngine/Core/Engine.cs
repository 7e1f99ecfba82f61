// Stand-in for the engine's object registry and script lifecycle (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    // Live objects in creation order, callbacks by name, activation, destruction, serialized-field setup.
    internal static class Engine
    {
        internal const BindingFlags DeclaredInstance =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Type[] EngineBases =
            { typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform), typeof(GameObject) };
        private static readonly List<Object> Live = new List<Object>();
        private static readonly List<Object> DestroyQueue = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> Callbacks = new Dictionary<(Type, string), MethodInfo>();

        // True while a scene's build runs: new components are awoken when it ends.
        internal static bool AwakeningDeferred;

        internal static void Register(Object o)
        {
            Live.Add(o);
        }

        internal static List<Object> Snapshot()
        {
            Live.RemoveAll(o => o._destroyed);
            return new List<Object>(Live);
        }

        // Calls c's parameterless method `name` (any visibility, base classes too); a returned IEnumerator runs as a coroutine.
        internal static void Call(Component c, string name)
        {
            Type type = c.GetType();
            MethodInfo m;
            if (!Callbacks.TryGetValue((type, name), out m))
            {
                for (Type t = type; m == null && t != typeof(Object); t = t.BaseType)
                {
                    m = t.GetMethod(name, DeclaredInstance, null, Type.EmptyTypes, null);
                }
                Callbacks[(type, name)] = m;
            }
            IEnumerator routine = m == null ? null : Invoke(c, m, null) as IEnumerator;
            if (routine != null && c is MonoBehaviour)
            {
                ((MonoBehaviour)c).StartCoroutine(routine);
            }
        }

        // Exceptions thrown by the called method are logged, as the engine does.
        internal static object Invoke(Component c, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        // Awake once, then OnEnable when enabled and still active in the hierarchy.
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
            Behaviour b = c as Behaviour;
            if (c.Runs && !c._enableCalled && ((object)b == null || b._enabled))
            {
                c._enableCalled = true;
                Call(c, "OnEnable");
            }
        }

        // OnDisable when enabled; the component's coroutines stop.
        private static void Deactivate(Component c)
        {
            if (c._enableCalled)
            {
                c._enableCalled = false;
                Call(c, "OnDisable");
            }
            CoroutineRunner.StopAll(c);
        }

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

        // root and its descendants depth-first; with pruneInactive, without subtrees whose activeSelf is false.
        internal static List<GameObject> Subtree(GameObject root, bool pruneInactive)
        {
            List<GameObject> result = new List<GameObject> { root };
            foreach (Transform child in root.transform._children.ToArray())
            {
                if (!pruneInactive || child.gameObject._activeSelf)
                {
                    result.AddRange(Subtree(child.gameObject, pruneInactive));
                }
            }
            return result;
        }

        // Callbacks for go's subtree when its activeInHierarchy is no longer wasActive.
        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool nowActive = go.activeInHierarchy;
            if (nowActive == wasActive || (nowActive && AwakeningDeferred))
            {
                return;
            }
            foreach (GameObject o in Subtree(go, true))
            {
                if (nowActive)
                {
                    AwakenObject(o);
                }
                else
                {
                    Array.ForEach(o._components.ToArray(), Deactivate);
                }
            }
        }

        internal static void AwakenAll()
        {
            foreach (Object o in Snapshot())
            {
                if (o is GameObject)
                {
                    AwakenObject((GameObject)o);
                }
            }
        }

        // Start for components not yet started, then Update, over one snapshot.
        internal static void RunStartAndUpdate()
        {
            List<Object> snapshot = Snapshot();
            foreach (bool start in new[] { true, false })
            {
                foreach (Object o in snapshot)
                {
                    Component c = o as Component;
                    if ((object)c != null && c._started != start && c._enableCalled && c.Runs)
                    {
                        c._started = true;
                        Call(c, start ? "Start" : "Update");
                    }
                }
            }
        }

        internal static void QueueDestroy(Object o)
        {
            if (o != null && !DestroyQueue.Contains(o))
            {
                DestroyQueue.Add(o);
            }
        }

        internal static void ProcessDestroyQueue()
        {
            for (int i = 0; i < DestroyQueue.Count; i++)
            {
                DestroyNow(DestroyQueue[i]);
            }
            DestroyQueue.Clear();
        }

        private static void DestroyNow(Object o)
        {
            if (o._destroyed)
            {
                return;
            }
            if (o is GameObject)
            {
                DestroyGameObject((GameObject)o);
                return;
            }
            Component c = o as Component;
            if ((object)c != null)
            {
                Deactivate(c);
                if (c._awoken)
                {
                    Call(c, "OnDestroy");
                }
                c._gameObject?._components.Remove(c);
            }
            o._destroyed = true;
        }

        // OnDisable for the whole subtree, then OnDestroy, then it leaves its parent.
        private static void DestroyGameObject(GameObject go)
        {
            List<GameObject> all = Subtree(go, false);
            List<Component> components = new List<Component>();
            all.ForEach(o => components.AddRange(o._components));
            components.ForEach(Deactivate);
            foreach (Component c in components)
            {
                if (!c._destroyed && c._awoken)
                {
                    Call(c, "OnDestroy");
                }
            }
            foreach (GameObject o in all)
            {
                o._components.ForEach(c => c._destroyed = true);
                o._destroyed = true;
            }
            go.transform._parent?._children.Remove(go.transform);
        }

        // Destroys at once every root object (with its subtree), those kept by DontDestroyOnLoad only when asked.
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
            Snapshot().ForEach(DestroyNow);
            Live.Clear();
            DestroyQueue.Clear();
            CoroutineRunner.Clear();
        }

        // As the engine's serializer: null serialized fields holding a List, a UnityEvent or a [Serializable] class get one.
        internal static void InitSerializedFields(Component c)
        {
            foreach (FieldInfo f in ScriptFields(c.GetType()))
            {
                Type t = f.FieldType;
                if (IsSerialized(f) && f.GetValue(c) == null && (IsList(t) || IsSerializablePlainClass(t)
                    || (typeof(UnityEventBase).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters)))
                {
                    try
                    {
                        f.SetValue(c, Activator.CreateInstance(t, true));
                    }
                    catch (Exception)
                    {
                        // No usable parameterless constructor: stays null.
                    }
                }
            }
        }

        // Instance fields of the script's own classes, base classes first (the engine base classes left out).
        internal static List<FieldInfo> ScriptFields(Type type)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                if (Array.IndexOf(EngineBases, t) < 0)
                {
                    fields.InsertRange(0, t.GetFields(DeclaredInstance));
                }
            }
            return fields;
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            return (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly;
        }

        internal static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        // A [Serializable] class of the project (not an engine object, not a system type).
        internal static bool IsSerializablePlainClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
                && t.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(Object).IsAssignableFrom(t)
                && !typeof(Delegate).IsAssignableFrom(t)
                && t.Assembly != typeof(object).Assembly
                && !(t.Namespace != null && (t.Namespace == "System" || t.Namespace.StartsWith("System.", StringComparison.Ordinal)));
        }
    }
}
