// Stand-in for TextMesh Pro's TMP_InputValidator: the custom validator an input field hands each
// typed character to.
namespace TMPro
{
    public abstract class TMP_InputValidator : UnityEngine.Object
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
