// Stand-in for TextMesh Pro's TextMeshProUGUI: the UI text of TMP_Text.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
