// Stand-in for UnityEngine.Sprite: a blank placeholder (art is not drawn).
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
