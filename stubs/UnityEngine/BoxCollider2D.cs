// Stand-in for UnityEngine.BoxCollider2D: a 2D collider that can be switched off; no 2D physics.
namespace UnityEngine
{
    public class BoxCollider2D : Behaviour
    {
    }
}
