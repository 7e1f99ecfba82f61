/*
 * Holds one scene-wide event camera and makes it the worldCamera of each active Canvas found when
 * it wakes. EventCamera serves it for raycasting and falls back to Camera.main when there is no
 * instance. It also enables the arm model offsets component only while VRInputManager reports the
 * CONTROLLER module.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dordator.VRInputModule
{
    /// <summary>
    /// Provides the camera used for UI event raycasts and assigns it to every canvas in the scene.
    /// </summary>
    [RequireComponent(typeof(Camera))]
    [RequireComponent(typeof(DordatorArmModelOffsets))]
    internal sealed class DordatorEventCamera : MonoBehaviour
    {
        private static DordatorEventCamera instance;
        private Camera _eventCamera;
        private DordatorArmModelOffsets _followWrist;
        private void Awake()
        {
            if (instance != null && instance != this)
            {
                Debug.LogError("more than one" + GetType() + "in scene.");
                enabled = false;
                return;
            }
            instance = this;
            _eventCamera = GetComponent<Camera>();
            _followWrist = GetComponent<DordatorArmModelOffsets>();

            // 设置Canvas worldCamera
            Canvas[] canvases = FindObjectsOfType<Canvas>();
            foreach (Canvas cvs in canvases)
            {
                cvs.worldCamera = _eventCamera;
            }
        }

        void Start()
        {
            // VRInputManager.Instance is set in that class's Awake, so a VRInputManager must exist
            // in the scene by the time this Start runs.
            VRInputManager.Instance.OnModuleSwitch += HandleModuleSwitch;
        }

        void OnDestroy()
        {
            // The manager may already be destroyed during teardown, which clears its Instance.
            if (VRInputManager.Instance != null)
            {
                VRInputManager.Instance.OnModuleSwitch -= HandleModuleSwitch;
            }
        }
        public static Camera EventCamera()
        {
            return instance == null ? Camera.main : instance._eventCamera;
        }

        private void HandleModuleSwitch(VRInputManager.InputModuleType current)
        {
            _followWrist.enabled = current.Equals(VRInputManager.InputModuleType.CONTROLLER);
        }
    }
}
