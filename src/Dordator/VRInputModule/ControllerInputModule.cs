/*
 * Drives uGUI events from a Nolo controller. CastRay hits whatever lies at the event camera's
 * screen centre and turns camera rotation into pointer delta. HandleInput maps menu release to
 * onBackClick, touchpad movement to scroll, and trigger (or A key) press, hold and release to
 * press, drag and click handling.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Dordator.VRInputModule
{
    /// <summary>
    /// A BaseInputModule for NoloController device.
    /// </summary>
    [RequireComponent(typeof(EventSystem))]
    internal sealed class ControllerInputModule : VRPointerInputModule
    {

        public enum SwipeDirection
        {
            UP,
            DOWN,
            LEFT,
            RIGHT
        }

        /// <summary>
        /// Degrees of controller rotation since the trigger press that a drag must exceed.
        /// </summary>
        private float m_DragAngleThreshold = 5f;

        public float DragAngleThreshold
        {
            get { return m_DragAngleThreshold; }
            set { m_DragAngleThreshold = value; }
        }

        private Vector2 lastCameraPose;

        /// <summary>
        /// Scroll delta is the touchpad movement since lastTouchPos times 100, so a move from (0,
        /// 0.2) to (0, 0.3) gives (0, 10). It is sent to the nearest IScrollHandler at or above the
        /// hit object.
        /// </summary>
        private void HandleScroll(ref PointerEventData pointerData)
        {
            Vector2 dragpos = NoloVR_Controller.GetDevice(NoloVR_Manager.uiDeviceType).GetAxis(NoloTouchID.TouchPad) - lastTouchPos;
            pointerData.scrollDelta = dragpos*100f;
            ExecuteEvents.ExecuteHierarchy(ExecuteEvents.GetEventHandler<IScrollHandler>(pointerData.pointerCurrentRaycast.gameObject), pointerData, ExecuteEvents.scrollHandler);
        }
        
        private Vector2 lastTouchPos = Vector2.zero;
        private Vector2 touchDownPosition = Vector2.zero;

        protected override void HandleInput(ref PointerEventData pointerData, GameObject currentGameObject)
        {
            // handle back event
            if (NoloVR_Controller.GetDevice(NoloVR_Manager.uiDeviceType).GetNoloButtonUp(NoloButtonID.Menu))
            {
                if(onBackClick!=null)
                    onBackClick.Invoke();
            }
            if(NoloVR_Controller.GetDevice(NoloVR_Manager.uiDeviceType).GetNoloTouchDown(NoloTouchID.TouchPad))
            {
                touchDownPosition = NoloVR_Controller.GetDevice(NoloVR_Manager.uiDeviceType).GetAxis(NoloTouchID.TouchPad);
                lastTouchPos = touchDownPosition;
            }
            if(NoloVR_Controller.GetDevice(NoloVR_Manager.uiDeviceType).GetNoloTouchPressed(NoloTouchID.TouchPad))
            {
                // Scroll runs before lastTouchPos is updated; in the reverse order the delta would
                // always be zero.
                HandleScroll(ref pointerData);
                lastTouchPos = NoloVR_Controller.GetDevice(NoloVR_Manager.uiDeviceType).GetAxis(NoloTouchID.TouchPad);

            }
           
            // Operator precedence makes this (not eligible and trigger down) or A key down, so the
            // A key starts a press even while a click is pending. The stored rotation is the
            // reference that ShouldStartDrag measures from.
            if (!pointerData.eligibleForClick && NoloVR_Controller.GetDevice(NoloVR_Manager.uiDeviceType).GetNoloButtonDown(NoloButtonID.Trigger)||Input.GetKeyDown(KeyCode.A))
            {
                HandleTrigger();
                m_ControllerPressRotation = NoloVR_Controller.GetDevice(NoloVR_Manager.uiDeviceType).GetPose().rot;
            }
            else if (!NoloVR_Controller.GetDevice(NoloVR_Manager.uiDeviceType).GetNoloButtonDown(NoloButtonID.Trigger) && NoloVR_Controller.GetDevice(NoloVR_Manager.uiDeviceType).GetNoloButtonPressed(NoloButtonID.Trigger))
            {
                HandleDrag();
                DeselectIfselectionChange(GetCurrentGameObject(), pointerData);
            }
            else if (NoloVR_Controller.GetDevice(NoloVR_Manager.uiDeviceType).GetNoloButtonUp(NoloButtonID.Trigger)|| Input.GetKeyUp(KeyCode.A))
            {
                HandlePendingClick();
            }
        }

        private Quaternion m_ControllerPressRotation;

        /// <summary>
        /// The screen positions and threshold arguments are ignored. With a 5 degree threshold,
        /// turning 7 degrees since the press starts a drag, but turning exactly 5 does not.
        /// </summary>
        protected override bool ShouldStartDrag(Vector2 pressPos, Vector2 currentPos, float threshold, bool useDragThreshold)
        {
            if (!useDragThreshold)
            {
                return true;
            }
            // 使用遥控器旋转角度大于阈值即可开始拖拽
            return Quaternion.Angle(NoloVR_Controller.GetDevice(NoloVR_Manager.uiDeviceType).GetPose().rot, m_ControllerPressRotation) - m_DragAngleThreshold > 0;

        }

        protected override void CastRay(ref PointerEventData pointerData)
        {
            Vector2 cameraPose = NormalizedCartesianToSpherical(DordatorEventCamera.EventCamera().transform.rotation * Vector3.forward);
            // Seeding lastCameraPose when the pointer data is first created makes the first delta
            // zero.
            if (pointerData == null)
            {
                pointerData = new PointerEventData(eventSystem);
                lastCameraPose = cameraPose;
            }

            pointerData.Reset();

            // The ray always goes through the screen centre; integer division makes a width of
            // 1921 give x = 960.
            pointerData.position = new Vector2(Screen.width / 2, Screen.height / 2);
            eventSystem.RaycastAll(pointerData, m_RaycastResultCache);
            var raycast = FindFirstRaycast(m_RaycastResultCache);
            pointerData.pointerCurrentRaycast = raycast;
            m_RaycastResultCache.Clear();

            pointerData.delta += cameraPose - lastCameraPose;
            lastCameraPose = cameraPose;
        }
        public UnityEvent onBackClick;
    }
}
