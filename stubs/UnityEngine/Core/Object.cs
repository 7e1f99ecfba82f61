// Stand-in for the engine's Object base class (UnityEngine), for running the launcher's scripts off the headset.
using System.Linq;

namespace UnityEngine
{
    // Base of every engine object; a destroyed object compares equal to null and converts to false.
    public class Object
    {
        internal string _name;
        internal bool _destroyed;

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

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            return (other == null || other is Object) && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x._destroyed;
            bool yNull = (object)y == null || y._destroyed;
            return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return exists != null;
        }

        // Copies original's whole object tree under parent, keeping the copy's local transform values.
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Cloner.Clone(original, parent);
        }

        // Queues obj; it is destroyed at the end of the current (or next) frame.
        public static void Destroy(Object obj)
        {
            Engine.QueueDestroy(obj);
        }

        // Keeps a root object (with its children) alive across LoadScene.
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null)
            {
                return;
            }
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go._dontDestroyOnLoad = true;
        }

        // Live objects of type T on objects active in the hierarchy, in creation order.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Snapshot().OfType<T>()
                .Where(o => (o as GameObject ?? (o as Component)?._gameObject)?.activeInHierarchy == true).ToArray();
        }
    }
}
