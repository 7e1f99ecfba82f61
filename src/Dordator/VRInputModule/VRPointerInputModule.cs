using UnityEngine;
using UnityEngine.EventSystems;

namespace Dordator.VRInputModule
{
    /// <summary>
    /// Base input module for a pointer ray. Each frame it casts the ray, sends pointer enter/exit
    /// up the hierarchy, tells InputPointer what is hit, then lets the subclass handle the buttons
    /// with HandleTrigger, HandleDrag and HandlePendingClick.
    /// </summary>
    internal abstract class VRPointerInputModule : BaseInputModule
    {
        /// <summary>
        /// The visual pointer in use; LaserPointer sets itself here when enabled.
        /// </summary>
        public static IVRInputPointer InputPointer { get; set; }

        private PointerEventData pointerData;

        /// <summary>
        /// The object the pointer was told about last frame.
        /// </summary>
        private GameObject lastPointerObject;

        /// <summary>
        /// Fills pointerData.pointerCurrentRaycast, creating pointerData when it is null.
        /// </summary>
        protected abstract void CastRay(ref PointerEventData pointerData);

        protected abstract void HandleInput(ref PointerEventData pointerData, GameObject currentGameObject);

        public override void Process()
        {
            CastRay(ref pointerData);
            GameObject currentGameObject = GetCurrentGameObject();
            HandlePointerExitAndEnter(pointerData, currentGameObject);
            UpdateInputPointer(currentGameObject);
            HandleInput(ref pointerData, currentGameObject);
        }

        private void UpdateInputPointer(GameObject currentGameObject)
        {
            // Compared by reference, so a hovered object that was destroyed still gets its exit.
            bool changed = !ReferenceEquals(currentGameObject, lastPointerObject);
            if (changed && !ReferenceEquals(lastPointerObject, null) && InputPointer != null)
            {
                InputPointer.OnExit(lastPointerObject);
            }
            lastPointerObject = currentGameObject;

            if (currentGameObject == null || InputPointer == null)
            {
                return;
            }
            RaycastResult hit = pointerData.pointerCurrentRaycast;
            Transform cameraTransform = DordatorEventCamera.EventCamera().transform;
            Ray ray = new Ray(cameraTransform.position, cameraTransform.forward);
            bool isInteractive = ExecuteEvents.GetEventHandler<IPointerClickHandler>(currentGameObject) != null;
            if (changed)
            {
                InputPointer.OnEnter(currentGameObject, hit.worldPosition, ray, hit.distance, isInteractive);
            }
            else
            {
                InputPointer.OnStay(currentGameObject, hit.worldPosition, ray, hit.distance, isInteractive);
            }
        }

        protected GameObject GetCurrentGameObject()
        {
            return pointerData != null ? pointerData.pointerCurrentRaycast.gameObject : null;
        }

        /// <summary>
        /// Presses the object under the pointer: pointer down up the hierarchy (or the click
        /// handler when nothing takes the down), and remembers the press and drag targets.
        /// </summary>
        protected void HandleTrigger()
        {
            GameObject currentGameObject = GetCurrentGameObject();

            pointerData.eligibleForClick = true;
            pointerData.delta = Vector2.zero;
            pointerData.dragging = false;
            pointerData.useDragThreshold = true;
            pointerData.pressPosition = pointerData.position;
            pointerData.pointerPressRaycast = pointerData.pointerCurrentRaycast;

            GameObject pressed = ExecuteEvents.ExecuteHierarchy(currentGameObject, pointerData, ExecuteEvents.pointerDownHandler);
            if (pressed == null)
            {
                pressed = ExecuteEvents.GetEventHandler<IPointerClickHandler>(currentGameObject);
            }
            pointerData.pointerPress = pressed;
            pointerData.rawPointerPress = currentGameObject;

            pointerData.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(currentGameObject);
            if (pointerData.pointerDrag != null)
            {
                ExecuteEvents.Execute(pointerData.pointerDrag, pointerData, ExecuteEvents.initializePotentialDrag);
            }

            if (InputPointer != null)
            {
                InputPointer.OnTriggerStart();
            }
        }

        /// <summary>
        /// Begins the drag once ShouldStartDrag allows it, then drags every call. A press on another
        /// object than the dragged one is released and can no longer click, as the engine's
        /// modules do.
        /// </summary>
        protected void HandleDrag()
        {
            if (pointerData.pointerDrag == null)
            {
                return;
            }
            if (!pointerData.dragging && ShouldStartDrag(pointerData.pressPosition, pointerData.position, eventSystem.pixelDragThreshold, pointerData.useDragThreshold))
            {
                ExecuteEvents.Execute(pointerData.pointerDrag, pointerData, ExecuteEvents.beginDragHandler);
                pointerData.dragging = true;
            }
            if (pointerData.dragging)
            {
                if (pointerData.pointerPress != pointerData.pointerDrag)
                {
                    ExecuteEvents.Execute(pointerData.pointerPress, pointerData, ExecuteEvents.pointerUpHandler);
                    pointerData.eligibleForClick = false;
                    pointerData.pointerPress = null;
                    pointerData.rawPointerPress = null;
                }
                ExecuteEvents.Execute(pointerData.pointerDrag, pointerData, ExecuteEvents.dragHandler);
            }
        }

        /// <summary>
        /// Releases the press: pointer up, a click when released over the pressed object, drop and
        /// end of drag. Does nothing when no press or drag is pending.
        /// </summary>
        protected void HandlePendingClick()
        {
            if (!pointerData.eligibleForClick && !pointerData.dragging)
            {
                return;
            }
            GameObject currentGameObject = GetCurrentGameObject();

            ExecuteEvents.Execute(pointerData.pointerPress, pointerData, ExecuteEvents.pointerUpHandler);
            GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(currentGameObject);
            if (pointerData.eligibleForClick && pointerData.pointerPress != null && clickHandler == pointerData.pointerPress)
            {
                ExecuteEvents.Execute(pointerData.pointerPress, pointerData, ExecuteEvents.pointerClickHandler);
            }
            if (pointerData.pointerDrag != null && pointerData.dragging)
            {
                ExecuteEvents.ExecuteHierarchy(currentGameObject, pointerData, ExecuteEvents.dropHandler);
                ExecuteEvents.Execute(pointerData.pointerDrag, pointerData, ExecuteEvents.endDragHandler);
            }

            pointerData.eligibleForClick = false;
            pointerData.pointerPress = null;
            pointerData.rawPointerPress = null;
            pointerData.pointerDrag = null;
            pointerData.dragging = false;

            if (InputPointer != null)
            {
                InputPointer.OnTriggerEnd();
            }
        }

        protected virtual bool ShouldStartDrag(Vector2 pressPos, Vector2 currentPos, float threshold, bool useDragThreshold)
        {
            if (!useDragThreshold)
            {
                return true;
            }
            return (pressPos - currentPos).sqrMagnitude >= threshold * threshold;
        }

        /// <summary>
        /// Clears the selection when the pointer moves off the selected object.
        /// </summary>
        protected void DeselectIfselectionChange(GameObject currentOverGo, PointerEventData pointerEvent)
        {
            GameObject selectHandler = ExecuteEvents.GetEventHandler<ISelectHandler>(currentOverGo);
            if (selectHandler != eventSystem.currentSelectedGameObject)
            {
                eventSystem.SetSelectedGameObject(null, pointerEvent);
            }
        }

        /// <summary>
        /// Turns a normalized direction into (azimuth, elevation) in radians: the azimuth is
        /// measured in the x-z plane from +x toward +z, the elevation from that plane toward +y.
        /// </summary>
        protected static Vector2 NormalizedCartesianToSpherical(Vector3 cartCoords)
        {
            Vector3 direction = cartCoords.normalized;
            float azimuth = Mathf.Atan2(direction.z, direction.x);
            float elevation = Mathf.Asin(Mathf.Clamp(direction.y, -1f, 1f));
            return new Vector2(azimuth, elevation);
        }
    }
}
