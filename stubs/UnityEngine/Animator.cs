// Stand-in for Unity's Animator: it keeps whether it is on and its speed; no animation plays.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1f;
    }
}
