// Stand-in for UnityEngine.BoxCollider: an axis-aligned box (center and size in the object's
// space, scaled by its localScale) that Physics.Raycast tests against.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }
}
