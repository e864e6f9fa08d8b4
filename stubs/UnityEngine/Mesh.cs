// Stand-in for UnityEngine.Mesh: a blank placeholder (art is not drawn).
namespace UnityEngine
{
    public class Mesh : Object
    {
    }
}
