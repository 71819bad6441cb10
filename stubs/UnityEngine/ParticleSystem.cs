// Stand-in for Unity's ParticleSystem (UnityEngine): no particles; it keeps whether it plays and its settings. Play and Stop reach the child systems too, as Unity's do by default.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public int maxParticles = 1000;
        public float emissionRate = 10f;
        public float gravityModifier;

        bool m_Playing;

        public bool isPlaying
        {
            get { return m_Playing; }
        }

        public void Play()
        {
            SetPlaying(transform, true);
        }

        public void Stop()
        {
            SetPlaying(transform, false);
        }

        static void SetPlaying(Transform t, bool playing)
        {
            ParticleSystem system = t.GetComponent<ParticleSystem>();
            if (system != null)
                system.m_Playing = playing;
            foreach (Transform child in t)
                SetPlaying(child, playing);
        }
    }
}
