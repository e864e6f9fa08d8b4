// Stand-in for UnityEngine.RaycastHit: what a ray hit (nothing reads it here).
namespace UnityEngine
{
    public struct RaycastHit
    {
    }
}
