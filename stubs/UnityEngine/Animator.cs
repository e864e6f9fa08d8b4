// Stand-in for Unity's Animator: it keeps whether it is on, its speed and the last trigger set; no animation plays.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public string lastTrigger;

        public void SetTrigger(string name)
        {
            lastTrigger = name;
        }

        public float speed = 1f;
    }
}
