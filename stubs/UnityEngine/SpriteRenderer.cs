// Stand-in for UnityEngine.SpriteRenderer: draws a sprite; here only its sprite and tint colour are kept.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }
}
