// Stand-in for UnityEngine.Space: the frame a Transform move is given in.
namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }
}
