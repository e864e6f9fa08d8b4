// Stand-in for Unity's UI ScrollRect: a drag moves the content within its viewport (kept inside
// its bounds, top-left anchored, no inertia or elasticity) and reports the new normalized
// position through onValueChanged.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour, IDragHandler
    {
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        public RectTransform content;
        public RectTransform viewport;
        public bool horizontal;
        public bool vertical = true;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        public void OnDrag(PointerEventData eventData)
        {
            Vector2 range = new Vector2(Mathf.Max(0f, content.sizeDelta.x - viewport.rect.width), Mathf.Max(0f, content.sizeDelta.y - viewport.rect.height));
            Vector2 pos = content.anchoredPosition;
            if (horizontal) pos.x = Mathf.Clamp(pos.x + eventData.delta.x, -range.x, 0f);
            if (vertical) pos.y = Mathf.Clamp(pos.y + eventData.delta.y, 0f, range.y);
            content.anchoredPosition = pos;
            onValueChanged.Invoke(new Vector2(range.x > 0 ? -pos.x / range.x : 0f, range.y > 0 ? 1f - pos.y / range.y : 1f));
        }

        internal override void OnCloned()
        {
            onValueChanged = new ScrollRectEvent();
        }
    }
}
