// Stand-in for Unity's UI Slider: keeps its value and its maximum; nothing is drawn.
namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float maxValue = 1f;

        public float value;
    }
}
