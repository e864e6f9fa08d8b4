// Stand-in for TextMesh Pro's TMP_Dropdown: only the selected option's index is kept.
namespace TMPro
{
    public class TMP_Dropdown : UnityEngine.MonoBehaviour
    {
        public int value;
    }
}
