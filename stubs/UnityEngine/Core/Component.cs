// Stand-in for the engine's Component, Behaviour and MonoBehaviour (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Something attached to a GameObject; its name is the GameObject's name.</summary>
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
            get { return (object)_gameObject == null ? null : _gameObject.transform; }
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

        public Component GetComponent(Type type)
        {
            return _gameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return _gameObject.GetComponents<T>();
        }

        public void GetComponents<T>(List<T> results)
        {
            _gameObject.GetComponents(results);
        }

        public Component[] GetComponents(Type type)
        {
            return _gameObject.GetComponents(type);
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return _gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return _gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return _gameObject.GetComponentInParent<T>();
        }

        public void SendMessage(string methodName)
        {
            _gameObject.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            _gameObject.SendMessage(methodName, value);
        }
    }

    /// <summary>A component that can be enabled; toggling calls OnEnable/OnDisable while active and awake.</summary>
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
                if (_destroyed || (object)_gameObject == null)
                {
                    return;
                }
                if (value)
                {
                    if (_awoken && !_enableCalled && _gameObject.activeInHierarchy)
                    {
                        _enableCalled = true;
                        Engine.Call(this, "OnEnable");
                    }
                }
                else if (_enableCalled)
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

    /// <summary>Base of scripts: lifecycle callbacks by name, and coroutines.</summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs routine at once up to its first yield. Returns null (with an error) when the object
        /// is inactive, as the engine does.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return CoroutineRunner.Start(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            CoroutineRunner.Stop(routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            CoroutineRunner.Stop(this, routine);
        }

        public void StopAllCoroutines()
        {
            CoroutineRunner.StopAll(this);
        }
    }
}
