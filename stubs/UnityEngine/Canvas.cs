// Stand-in for UnityEngine.Canvas: a world-space canvas keeps the camera it is drawn for.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }
}
