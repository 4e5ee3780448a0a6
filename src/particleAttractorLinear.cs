/*
 * Pulls every live particle toward a target each frame. It copies the particles out of the
 * ParticleSystem, lerps each position and writes the same count back.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorLinear : MonoBehaviour
{
    ParticleSystem ps;
    ParticleSystem.Particle[] m_Particles;
    public Transform target;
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

        float step = speed * Time.deltaTime;

        for (int i = 0; i < numParticlesAlive; i++)
        {
            // Lerp moves a fixed fraction of the remaining distance: speed 5 at 60 fps gives a
            // step of about 0.083, so a particle 10 units away moves about 0.83.
            m_Particles[i].position = Vector3.Lerp(m_Particles[i].position, target.position, step);
        }

        ps.SetParticles(m_Particles, numParticlesAlive);
    }
}
