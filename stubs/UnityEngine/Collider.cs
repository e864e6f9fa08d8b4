// Stand-in for UnityEngine.Collider: what a ray or a tap can hit (see Physics).
namespace UnityEngine
{
    public class Collider : Behaviour
    {
    }
}
