// Stand-in for TextMesh Pro's TMP_InputField: typed characters go through its custom validator,
// which inserts what it accepts at the caret; without one they are inserted as typed.
namespace TMPro
{
    public class TMP_InputField : UnityEngine.MonoBehaviour
    {
        public string text = "";

        public int caretPosition;

        public TMP_InputValidator inputValidator;

        /// <summary>The player types these characters, one after another.</summary>
        public void Append(string input)
        {
            foreach (char ch in input)
            {
                if (inputValidator != null)
                {
                    inputValidator.Validate(ref text, ref caretPosition, ch);
                    continue;
                }
                text = text.Insert(caretPosition, ch.ToString());
                caretPosition++;
            }
        }

        internal override string Describe()
        {
            return "[input \"" + text + "\"]";
        }
    }
}
