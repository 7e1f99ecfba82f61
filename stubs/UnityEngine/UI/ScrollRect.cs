// Stand-in for the engine's ScrollRect (UnityEngine.UI): a scroll position, moved by scroll events over the content's hidden height.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IScrollHandler
    {
        [SerializeField]
        private RectTransform m_Content;

        [SerializeField]
        private RectTransform m_Viewport;

        [SerializeField]
        private bool m_Vertical = true;

        [SerializeField]
        private float m_ScrollSensitivity = 1f;

        [SerializeField]
        private float m_VerticalNormalizedPosition = 1f;

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public RectTransform viewport
        {
            get { return m_Viewport; }
            set { m_Viewport = value; }
        }

        public bool vertical
        {
            get { return m_Vertical; }
            set { m_Vertical = value; }
        }

        public float scrollSensitivity
        {
            get { return m_ScrollSensitivity; }
            set { m_ScrollSensitivity = value; }
        }

        /// <summary>
        /// 1 is the top, 0 the bottom. Kept as it is set.
        /// </summary>
        public float verticalNormalizedPosition
        {
            get { return m_VerticalNormalizedPosition; }
            set { m_VerticalNormalizedPosition = value; }
        }

        /// <summary>
        /// Scrolling up (positive y) moves toward the top: the position changes by the delta over
        /// the part of the content's height that the view (viewport, else this rect) hides,
        /// clamped to 0..1. Nothing moves when the content fits.
        /// </summary>
        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive() || !m_Vertical || m_Content == null)
            {
                return;
            }
            RectTransform view = m_Viewport != null ? m_Viewport : (RectTransform)transform;
            float hidden = m_Content.rect.height - view.rect.height;
            if (hidden <= 0f)
            {
                return;
            }
            float position = m_VerticalNormalizedPosition + data.scrollDelta.y * m_ScrollSensitivity / hidden;
            m_VerticalNormalizedPosition = Mathf.Clamp01(position);
        }
    }
}
