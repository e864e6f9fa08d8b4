// Stand-in for UnityEngine.Material: a blank placeholder (art is not drawn); float properties are
// kept, and a copy keeps the source's name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material(Material source)
        {
            name = source.name;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float v) ? v : 0f;
        }
    }
}
