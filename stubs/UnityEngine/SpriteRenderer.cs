// Stand-in for UnityEngine.SpriteRenderer: draws a sprite; here only its tint colour is kept.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }
}
