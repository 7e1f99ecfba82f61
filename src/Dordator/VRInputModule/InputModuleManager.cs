/*
 * Attaches an input module of type T to the current EventSystem and then toggles its enabled flag
 * for the owning component. OnStart must run first, because InputModule stays null until it
 * succeeds or is set, and OnEnable and OnDisable do nothing while it is null.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Dordator.VRInputModule
{

    /// <summary>
    /// InputModule manager. Helper class to setup input module.
    /// </summary>
    /// <typeparam name="T">Input module type</typeparam>
    internal sealed class InputModuleManager<T> where T : BaseInputModule
    {
        public T InputModule { get; set; }
        public void OnStart()
        {
            if (EventSystem.current == null)
            {
                Debug.LogError("Please add one EventSystem to support controller input.");
                return;
            }

            // An existing T on the EventSystem is reused and re-enabled rather than added a second
            // time.
            if (EventSystem.current.gameObject.GetComponent<T>() == null)
            {
                InputModule = EventSystem.current.gameObject.AddComponent<T>();
            }
            else
            {
                InputModule = EventSystem.current.gameObject.GetComponent<T>();
                InputModule.enabled = true;
            }

        }

        public void OnEnable()
        {
            if (InputModule != null)
            {
                InputModule.enabled = true;
            }
        }

        public void OnDisable()
        {
            if (InputModule != null)
            {
                InputModule.enabled = false;
            }
        }
    }
}
