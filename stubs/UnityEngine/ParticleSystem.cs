// Stands in for Unity's UnityEngine.ParticleSystem: keeps its start settings and the particles set on it;
// nothing is emitted.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public float rotation;
        }

        Color m_StartColor = Color.white;
        float m_StartRotation;
        bool m_Playing;
        Particle[] m_Particles = new Particle[0];

        public Color startColor { get => m_StartColor; set => m_StartColor = value; }
        public float startRotation { get => m_StartRotation; set => m_StartRotation = value; }
        public void Play() => m_Playing = true;

        /// <summary>
        /// Gives back only particles put in by SetParticles, since this stub never emits, where
        /// Unity returns the live particles.
        /// </summary>
        public int GetParticles(Particle[] particles)
        {
            int n = System.Math.Min(particles.Length, m_Particles.Length);
            System.Array.Copy(m_Particles, particles, n);
            return n;
        }
        public void SetParticles(Particle[] particles, int size)
        {
            m_Particles = new Particle[System.Math.Max(0, System.Math.Min(size, particles.Length))];
            System.Array.Copy(particles, m_Particles, m_Particles.Length);
        }
    }
}
