using System;
using UnityEngine;

namespace Dordator.VRInputModule
{

    /// <summary>
    /// VR input manager.
    /// </summary>
    internal sealed class VRInputManager : MonoBehaviour
    {

        public enum InputModuleType
        {
            GAZE,
            CONTROLLER,
            NONE
        }

        public static VRInputManager Instance { get; private set; }

        [SerializeField]
        private bool _enableController = true;

        private bool _controllerActiveState;

        private InputModuleType _currentInputModuleType;

        public InputModuleType CurrentInputModule
        {
            get
            {
                // Reads NONE while the object is inactive but keeps the stored type, so
                // EnableInputModule can report it again.
                return gameObject.activeInHierarchy ? _currentInputModuleType : InputModuleType.NONE;
            }
        }

        /// <summary>
        /// Occurs when input module switch.
        /// First argument is current input module type.
        /// </summary>
        public event Action<InputModuleType> OnModuleSwitch;

        /// <summary>
        /// This example assume that only one VRInputManager instance exists in scene.
        /// </summary>
        void Awake()
        {
            if (Instance != null && Instance != this)
            {
                // Removes only this component; the GameObject stays.
                Destroy(this);
                Debug.LogError("VRInputManager already exists.");
                return;
            }
            Instance = this;
        }

        void Start()
        {
            UseController();
        }

        void Update()
        {
            DetectControllerMotion();
        }

        void OnDestroy()
        {
            // Only the registered instance clears it, so destroying a rejected duplicate leaves
            // the original in place.
            if (Instance == this)
            {
                Instance = null;
            }
        }

        private void UseController()
        {
            Controller.SetActive(true);
            if (OnModuleSwitch != null)
            {
                // The type is only assigned when there are subscribers; with none it keeps its
                // default, GAZE.
                OnModuleSwitch(_currentInputModuleType = InputModuleType.CONTROLLER);
            }
        }

        void DetectControllerMotion()
        {
            // Runs every frame, so subscribers receive CONTROLLER on every Update rather than only
            // on a change, and must tolerate repeats.
            UseController();
        }

        private bool IsControllerActive()
        {
            return true;
        }

        /// <summary>
        /// Determines if controller connection state changes.
        /// NOTE: There is no event can get fired when connect state changes
        /// after NoloVR.
        /// </summary>
        /// <returns><c>true</c> if controller connection state change; otherwise, <c>false</c>.</returns>
        private bool ControllerConnectionStateChange()
        {
            return IsControllerActive() == _controllerActiveState ? false : true;
        }

        public void DisableInputModule()
        {
            // Deactivating first stops Update, and handlers already see CurrentInputModule as
            // NONE.
            gameObject.SetActive(false);
            if (OnModuleSwitch != null)
            {
                OnModuleSwitch(InputModuleType.NONE);
            }
        }

        public void EnableInputModule()
        {
            // Activated before notifying, so handlers read the restored type from
            // CurrentInputModule.
            gameObject.SetActive(true);
            if (OnModuleSwitch != null)
            {
                OnModuleSwitch(_currentInputModuleType);
            }
        }
    }
}
