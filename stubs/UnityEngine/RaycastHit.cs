// Stand-in for UnityEngine.RaycastHit: what a ray hit and how far along it.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }
}
