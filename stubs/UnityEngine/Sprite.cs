// Stand-in for UnityEngine.Sprite: art, a blank placeholder (no art file is loaded).
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
