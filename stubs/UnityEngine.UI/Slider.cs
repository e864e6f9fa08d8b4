// Stand-in for Unity's UI Slider: keeps its value, clamped to 0..1 as Unity's default range does.
namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        private float m_value;
        public float value
        {
            get { return m_value; }
            set { m_value = Mathf.Clamp01(value); }
        }

        internal override string Describe()
        {
            return "[slider " + m_value.ToString("0.00") + "]";
        }
    }
}
