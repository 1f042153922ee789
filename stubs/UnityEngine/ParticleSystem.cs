// Stand-in for Unity's ParticleSystem (not Unity): nothing is drawn; it remembers being played.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }
}
