// Stand-in for UnityEngine.Sprite: art, a blank placeholder here.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
