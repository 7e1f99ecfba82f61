// Stand-in for the engine's Component, Behaviour and MonoBehaviour (UnityEngine), for running the launcher's scripts off the headset.
using System.Collections;

namespace UnityEngine
{
    // Something attached to a GameObject; its name is the GameObject's name.
    public class Component : Object
    {
        // Engine bookkeeping (never copied by Instantiate).
        internal GameObject _gameObject;
        internal bool _awoken;
        internal bool _started;
        internal bool _enableCalled;

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject?.transform; }
        }

        // Not destroyed and on an object active in the hierarchy.
        internal bool Runs
        {
            get { return !_destroyed && (object)_gameObject != null && _gameObject.activeInHierarchy; }
        }

        internal override string GetName()
        {
            return (object)_gameObject == null ? _name : _gameObject.name;
        }

        internal override void SetName(string value)
        {
            if ((object)_gameObject == null)
            {
                _name = value;
            }
            else
            {
                _gameObject.name = value;
            }
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return _gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return _gameObject.GetComponentInChildren<T>();
        }

        public T GetComponentInParent<T>()
        {
            return _gameObject.GetComponentInParent<T>();
        }
    }

    // A component that can be enabled; toggling calls OnEnable/OnDisable while active and awake.
    public class Behaviour : Component
    {
        internal bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                if (value && _awoken)
                {
                    Engine.Activate(this);
                }
                else if (!value && _enableCalled)
                {
                    _enableCalled = false;
                    Engine.Call(this, "OnDisable");
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return _enabled && _enableCalled && !_destroyed; }
        }
    }

    // Base of scripts: lifecycle callbacks by name, and coroutines.
    public class MonoBehaviour : Behaviour
    {
        // Runs routine at once up to its first yield; null (with an error) on an inactive object.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return CoroutineRunner.Start(this, routine);
        }
    }
}
