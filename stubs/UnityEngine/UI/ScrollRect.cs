// Stand-in for the engine's ScrollRect (UnityEngine.UI): a scroll position, moved by scroll events over the content's hidden height.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IScrollHandler
    {
        public RectTransform content { get; set; }

        // 1 is the top, 0 the bottom.
        public float verticalNormalizedPosition { get; set; } = 1f;

        // Scrolling up moves toward the top by the delta over the part of the content this rect hides.
        public void OnScroll(PointerEventData data)
        {
            float hidden = content == null ? 0f : content.rect.height - ((RectTransform)transform).rect.height;
            if (IsActive() && hidden > 0f)
            {
                verticalNormalizedPosition = Mathf.Clamp01(verticalNormalizedPosition + data.scrollDelta.y / hidden);
            }
        }
    }
}
