// Stand-in for Unity's UI Slider: keeps its value, clamped to 0..maxValue as Unity's range does,
// and shows it; nothing is drawn.
namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float maxValue = 1f;

        private float m_value;
        public float value
        {
            get { return m_value; }
            set { m_value = Mathf.Clamp(value, 0f, maxValue); }
        }

        internal override string Describe()
        {
            return "[slider " + m_value.ToString("0.00") + "]";
        }
    }
}
