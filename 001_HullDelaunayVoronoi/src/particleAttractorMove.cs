/*
 * Each frame, reads out every live particle of the attached system, moves each one toward target
 * by up to speed units per second, and writes the particles back.
 */
using UnityEngine;

[RequireComponent (typeof(ParticleSystem))]
public class particleAttractorMove : MonoBehaviour
{
    private ParticleSystem ps;
    private ParticleSystem.Particle[] m_Particles;

    public Transform target;
    public float speed = 5f;
    int numParticlesAlive;

    // Start is called before the first frame update
    void Start()
    {
        ps = GetComponent<ParticleSystem>();

        if (!GetComponent<Transform>())
            GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];
        numParticlesAlive = ps.GetParticles(m_Particles);
        // With speed 5 and a 0.02 s frame, step is 0.1. MoveTowards never overshoots, so a
        // particle 0.05 from the target lands exactly on it.
        float step = speed * Time.deltaTime;

        for (int i = 0; i < numParticlesAlive; i++)
        {
            m_Particles[i].position = Vector3.MoveTowards(m_Particles[i].position, target.position, step);
        }

        // Only the first numParticlesAlive entries are written back, so the unused array slots do
        // not become particles.
        ps.SetParticles(m_Particles, numParticlesAlive);
    }
}
