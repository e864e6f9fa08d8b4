// Stand-in for Unity's RectTransform, the layout rectangle of a UI object: it keeps the values set
// on it (position in its parent, size) and lays nothing out.
namespace UnityEngine
{
    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;

        public Vector2 sizeDelta;
    }
}
