// Stand-in for UnityEngine.ParticleSystem (engine not available here): no particles are ever
// emitted; the system keeps its settings.

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        private float m_Duration = 5f;
        private int m_MaxParticles = 1000;
        private float m_SimulationSpeed = 1f;
        private float m_PlaybackSpeed = 1f;

        // A view onto the system's main settings, as in the engine: writes go to the system.
        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public float playbackSpeed
        {
            get { return m_PlaybackSpeed; }
            set { m_PlaybackSpeed = value; }
        }

        public void Play()
        {
        }

        public void Stop()
        {
        }

        // There are never live particles.
        public int GetParticles(Particle[] particles)
        {
            return 0;
        }

        /// <summary>
        /// Unity replaces the system's live particles with the first size entries; this stub
        /// ignores both arguments.
        /// </summary>
        public void SetParticles(Particle[] particles, int size)
        {
        }

        public struct MainModule
        {
            private readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system)
            {
                m_System = system;
            }

            public float duration
            {
                get { return m_System == null ? 0f : m_System.m_Duration; }
                set { m_System.m_Duration = value; }
            }

            public int maxParticles
            {
                get { return m_System == null ? 0 : m_System.m_MaxParticles; }
                set { m_System.m_MaxParticles = value; }
            }

            public float simulationSpeed
            {
                get { return m_System == null ? 0f : m_System.m_SimulationSpeed; }
                set { m_System.m_SimulationSpeed = value; }
            }
        }

        public struct Particle
        {
            private Vector3 m_Position;

            public Vector3 position
            {
                get { return m_Position; }
                set { m_Position = value; }
            }
        }
    }
}
