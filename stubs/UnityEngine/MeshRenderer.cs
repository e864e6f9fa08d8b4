// Stand-in for Unity's MeshRenderer: it keeps the material set on it; nothing is drawn.
namespace UnityEngine
{
    public class MeshRenderer : Component
    {
        public Material material;
    }
}
