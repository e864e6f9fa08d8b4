// Stand-in for Unity's Sprite: art, a blank placeholder; no image is loaded or drawn.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
