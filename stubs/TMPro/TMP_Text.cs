// Stand-in for TextMesh Pro's TMP_Text (package com.unity.textmeshpro): a text that keeps what is
// set on it and its own copy of the font material; no mesh is built.
namespace TMPro
{
    public class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text = "";

        private UnityEngine.Material m_fontMaterial;

        /// <summary>The text's own instance of its font material.</summary>
        public UnityEngine.Material fontMaterial
        {
            get { return m_fontMaterial ?? (m_fontMaterial = new UnityEngine.Material()); }
        }

        public void SetText(string sourceText)
        {
            text = sourceText;
        }

        public void ForceMeshUpdate(bool ignoreActiveState = false, bool forceTextReparsing = false)
        {
        }

        internal override string Describe()
        {
            return "\"" + text + "\"";
        }
    }
}
