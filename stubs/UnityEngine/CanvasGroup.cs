// Stand-in for UnityEngine.CanvasGroup: the alpha and raycast switch of a UI group, kept only.
namespace UnityEngine
{
    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool blocksRaycasts = true;
    }
}
