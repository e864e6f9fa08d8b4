// Stand-in for UnityEngine.AnimatorStateInfo: the state an Animator plays and its speed.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string name;

        public float speedMultiplier;

        public bool IsName(string stateName)
        {
            return name == stateName;
        }
    }
}
