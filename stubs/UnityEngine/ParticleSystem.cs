// Stand-in for the Unity engine: a particle system; nothing is drawn, so playing does nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public void Play() { }

        public void Stop() { }

        public void Clear() { }
    }
}
