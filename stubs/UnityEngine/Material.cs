// Stand-in for UnityEngine.Material: a blank placeholder (art is not drawn); float and vector properties are
// kept, and a copy keeps the source's name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

        public Material()
        {
        }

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

        public void SetVector(string name, Vector4 value)
        {
            vectors[name] = value;
        }

        public Vector4 GetVector(string name)
        {
            return vectors.TryGetValue(name, out Vector4 v) ? v : default(Vector4);
        }
    }
}
