// Stand-in for TMPro.TextMeshPro (TextMesh Pro): a text label in the world; the text is kept and
// shown by "show", nothing is drawn.
namespace TMPro
{
    public class TextMeshPro : TMP_Text
    {
    }
}
