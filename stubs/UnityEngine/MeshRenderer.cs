// Stand-in for UnityEngine.MeshRenderer: draws nothing (see Renderer).
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
