// Stand-in for Unity's RectTransform, the layout rectangle of a UI object: it keeps the values set
// on it (position in its parent, size) and lays nothing out.
namespace UnityEngine
{
    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;

        public Vector2 sizeDelta;

        /// <summary>The rectangle, centred on the pivot, of size sizeDelta.</summary>
        public Rect rect
        {
            get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); }
        }

        public Vector3 localPosition
        {
            get { return transform.localPosition; }
            set { transform.localPosition = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return transform.localEulerAngles; }
            set { transform.localEulerAngles = value; }
        }

        public Vector3 localScale
        {
            get { return transform.localScale; }
            set { transform.localScale = value; }
        }
    }
}
