// Stand-in for Unity's SkinnedMeshRenderer: a renderer of an animated mesh; nothing is drawn.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Component
    {
    }
}
