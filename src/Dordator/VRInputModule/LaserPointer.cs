/*
 * Draws a line from this object to a pointer object and moves that pointer to the hit distance
 * reported by the input module. It registers itself as VRPointerInputModule.InputPointer when
 * enabled. Hover visuals are switched through shader floats on entering an interactive object and
 * cleared on exit, when the pointer returns to the default distance.
 */
using UnityEngine;

namespace Dordator.VRInputModule
{
    /// <summary>
    /// A simple laser pointer implementation for demonstration purpose only.
    /// </summary>
    [RequireComponent(typeof(LineRenderer))]
    internal sealed class LaserPointer : BaseVRInputPointer
    {
        public static readonly int POINTER_ORDER = 1000;
        public static readonly float POINTER_DEFAULT_DISTANCE = 5f;

        private LineRenderer _lineRenderer;
        private Material _pointerMaterial;

        private Vector3 _pointerOriginalScale;



        /// <summary>
        /// Awake reads this object's renderer and scale, so it must be assigned in the inspector.
        /// </summary>
        [SerializeField]
        private GameObject _pointer;

        void Awake()
        {
            _lineRenderer = GetComponent<LineRenderer>();
            _lineRenderer.sortingOrder = POINTER_ORDER;
            _pointer.GetComponent<Renderer>().sortingOrder = POINTER_ORDER;
            _pointerOriginalScale = _pointer.transform.localScale;
            // Renderer.material gives this renderer its own material instance, so the hover floats
            // change only this pointer.
            _pointerMaterial = _pointer.GetComponent<Renderer>().material;
        }

        void OnEnable()
        {
            // Calling OnExit first clears any leftover hover look and puts the pointer back at the
            // default distance.
            OnExit(null);
            VRPointerInputModule.InputPointer = this;
        }


        private void Update()
        {
            SetLaserStartEndPosition();
        }
        private void SetLaserStartEndPosition()
        {
            var pointEnd = _pointer != null ? _pointer.transform.position : transform.position + transform.forward * POINTER_DEFAULT_DISTANCE;
            // While the controller reported by NoloVR_Plugins is not connected, the pointer is
            // hidden and the line ends at the world origin.
            if (NoloVR_Plugins.GetNoloConnectStatus((int)NoloVR_Manager.uiDeviceType))
            {
                _pointer.gameObject.SetActive(true);
            }
            else
            {
                pointEnd = Vector3.zero;
                _pointer.gameObject.SetActive(false);
            }
            _lineRenderer.SetPosition(0, transform.position);
            _lineRenderer.SetPosition(1, pointEnd);
        }

        public override void OnEnter(GameObject targetObject, Vector3 intersectionPosition,
                                     Ray intersectionRay, float intersectionDisatance, bool isInteractive)
        {
            if (isInteractive)
            {
                HoverPointer();
            }
            // Scaling with distance keeps the pointer's apparent size constant; a hit at 2 units
            // puts it at local z = 2 with twice its original scale.
            _pointer.transform.localPosition = new Vector3(0, 0, intersectionDisatance);
            _pointer.transform.localScale = _pointerOriginalScale * intersectionDisatance;
        }

        /// <summary>
        /// Only position and scale follow the hit here; the hover look set in OnEnter stays until
        /// OnExit.
        /// </summary>
        public override void OnStay(GameObject targetObject, Vector3 intersectionPosition,
                                    Ray intersectionRay, float intersectionDisatance, bool isInteractive)
        {
            _pointer.transform.localPosition = new Vector3(0, 0, intersectionDisatance);
            _pointer.transform.localScale = _pointerOriginalScale * intersectionDisatance;
        }

        public override void OnExit(GameObject targetObject)
        {
            ExitPointer();
            ResetPosition();
        }

        public override void OnTriggerStart()
        {
          
        }

        public override void OnTriggerEnd()
        {
            
        }

        /// <summary>
        /// The default distance of 5 gives local z = 5 and five times the original scale.
        /// </summary>
        public override void ResetPosition()
        {
            _pointer.transform.localPosition = new Vector3(0, 0, POINTER_DEFAULT_DISTANCE);
            _pointer.transform.localScale = _pointerOriginalScale * POINTER_DEFAULT_DISTANCE;
        }

        private void HoverPointer()
        {
            _lineRenderer.material.SetFloat("_color01or02",1f);
            _pointerMaterial.SetFloat("_biao_chufa",1);
            _pointerMaterial.SetFloat("_biaoAlpha_chufa",1);
        }
        private void ExitPointer()
        {
            _lineRenderer.material.SetFloat("_color01or02",0f);
            _pointerMaterial.SetFloat("_biao_chufa",0);
            _pointerMaterial.SetFloat("_biaoAlpha_chufa",0f);
        }
    }
}
