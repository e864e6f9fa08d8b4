// Stand-in for Unity's UI RawImage: a blank placeholder that keeps its colour.
namespace UnityEngine.UI
{
    public class RawImage : MonoBehaviour
    {
        public Color color = Color.white;
    }
}
