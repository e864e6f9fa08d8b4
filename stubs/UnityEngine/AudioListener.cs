// Stand-in for Unity's AudioListener: no sound is played here; the master volume the game asks
// for is kept so that it can be read back.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }
}
