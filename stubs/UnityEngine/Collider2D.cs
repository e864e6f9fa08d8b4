// Stand-in for UnityEngine.Collider2D: a 2D physics collider, here only the enabled switch it
// inherits from Behaviour (no physics runs).
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }
}
