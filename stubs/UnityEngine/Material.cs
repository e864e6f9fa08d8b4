// Stand-in for Unity's Material: art, a blank placeholder; a copy keeps the source's name.
namespace UnityEngine
{
    public class Material : Object
    {
        public Material(Material source)
        {
            name = source.name;
        }
    }
}
