// Stand-in for UnityEngine.Renderer: draws nothing; keeps the material it is given.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material sharedMaterial;
        public Material material;
        public bool enabled = true;
    }
}
