// Stand-in for UnityEngine.RuntimeAnimatorController: the states an Animator was given in its
// prefab file.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }
}
