// Stand-in for UnityEngine.Touch: one finger on the screen, as the host sets it (see Input).
namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
    }
}
