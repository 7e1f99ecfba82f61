/*
 * Keeps one scene-wide instance that owns an InputModuleManager for ControllerInputModule. Start
 * attaches or reuses that module on the current EventSystem, and enabling or disabling this
 * object, including through the static SetActive, switches the module on or off.
 */
using UnityEngine;

namespace Dordator.VRInputModule
{
    /// <summary>
    /// Controller Input Manager.
    /// </summary>
    internal sealed class Controller : MonoBehaviour
    {
        private static Controller _instance;
        private InputModuleManager<ControllerInputModule> _moduleManager = new InputModuleManager<ControllerInputModule>();

        void Awake()
        {
            // A second instance disables itself without replacing _instance, so the static calls
            // keep reaching the first instance.
            if (_instance != null && _instance != this)
            {
                Debug.LogError("More than one " + GetType() + " in scene.");
                enabled = false;
                return;
            }
            _instance = this;
        }

        void Start()
        {
            _moduleManager.OnStart();
        }


        void OnEnable()
        {
            _moduleManager.OnEnable();
        }

        void OnDisable()
        {
            _moduleManager.OnDisable();
        }

        public static void SetActive(bool active)
        {
            if (_instance == null)
            {
                return;
            }
            _instance.gameObject.SetActive(active);
        }

        public static bool IsActive()
        {
            return true;
        }
    }
}
