// Stand-in for Unity's ParticleSystem (UnityEngine): it keeps its settings and whether it is
// playing; nothing is simulated, so it never holds any particles.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        /// <summary>
        /// Holds only a constant; Unity's MinMaxCurve can also hold curves or a random range
        /// between two constants, and no code built on this stub sees those modes.
        /// </summary>
        public struct MinMaxCurve
        {
            public float constant;

            public MinMaxCurve(float constant)
            {
                this.constant = constant;
            }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }

        // A view onto the system's emission settings, as in Unity: writes go to the system.
        public struct EmissionModule
        {
            private readonly ParticleSystem m_System;

            internal EmissionModule(ParticleSystem system)
            {
                m_System = system;
            }

            public MinMaxCurve rate
            {
                get { return m_System.m_EmissionRate; }
                set { m_System.m_EmissionRate = value; }
            }
        }

        [SerializeField] private Color m_StartColor = Color.white;
        [SerializeField] private float m_StartSpeed = 5f;
        [SerializeField] private MinMaxCurve m_EmissionRate = new MinMaxCurve(10f);
        private bool m_Playing;

        public Color startColor { get { return m_StartColor; } set { m_StartColor = value; } }
        public float startSpeed { get { return m_StartSpeed; } set { m_StartSpeed = value; } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public bool isPlaying { get { return m_Playing; } }
        public int particleCount { get { return 0; } }

        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem system in Systems(withChildren))
                system.m_Playing = true;
        }

        public void Pause(bool withChildren = true)
        {
            foreach (ParticleSystem system in Systems(withChildren))
                system.m_Playing = false;
        }

        private ParticleSystem[] Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
        }
    }
}
