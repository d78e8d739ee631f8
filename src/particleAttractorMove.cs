/*
 * Moves every live particle of this object's particle system straight toward a target transform at
 * a fixed speed in units per second.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorMove : MonoBehaviour
{
    ParticleSystem ps;
    ParticleSystem.Particle[] m_Particles;
    public Transform target;
    public float speed = 5.0f;
    int numParticlesAlive;

    // Use this for initialization
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        if (!GetComponent<Transform>())
            GetComponent<Transform>();
    }

    void Update()
    {
        // The buffer is sized to the system's maximum so that GetParticles can copy every live
        // particle; only the first numParticlesAlive entries are written back.
        m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];
        numParticlesAlive = ps.GetParticles(m_Particles);
        float step = speed * Time.deltaTime;
        for (int i = 0; i < numParticlesAlive; i++)
        {
            // MoveTowards never passes the target: a particle 0.05 units away with a 0.1 step
            // lands on it.
            m_Particles[i].position = Vector3.MoveTowards(m_Particles[i].position, target.position, step);
        }
        ps.SetParticles(m_Particles, numParticlesAlive);

    }
}
