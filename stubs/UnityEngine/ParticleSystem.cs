// Stand-in for UnityEngine.ParticleSystem: a particle effect; here only whether it plays is kept
// (shown by "show"), nothing is drawn.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Stop(bool withChildren)
        {
            Stop();
        }

        internal override string Describe()
        {
            return isPlaying ? "[particles]" : null;
        }
    }
}
