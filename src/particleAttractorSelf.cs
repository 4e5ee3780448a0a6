/*
 * Draws each live particle toward the particle after it in the buffer each frame, using an
 * unclamped spherical interpolation, so the particles trail one another in a chain.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorSelf : MonoBehaviour
{
    ParticleSystem ps;
    ParticleSystem.Particle[] m_Particles;
    public float speed = 5f;
    int numParticlesAlive;

    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        if (!GetComponent<Transform>())
            GetComponent<Transform>();

    }

    void Update()
    {
        m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];
        numParticlesAlive = ps.GetParticles(m_Particles);
        // SlerpUnclamped treats positions as vectors from the origin, so the paths curve around
        // it, and a step above 1 overshoots the next particle.
        float step = speed * Time.deltaTime;

        for (int i = 0; i < numParticlesAlive - 1; i++)
        {
            // This reads index i+1, so the last live particle has none to follow and stays put.
            m_Particles[i].position = Vector3.SlerpUnclamped(m_Particles[i].position, m_Particles[i+1].position, step);
        }

        ps.SetParticles(m_Particles, numParticlesAlive);
    }
}
