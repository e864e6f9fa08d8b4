// Stand-in for Unity's Animator: keeps the last trigger set; no animation plays.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public string lastTrigger;

        public void SetTrigger(string name)
        {
            lastTrigger = name;
        }
    }
}
