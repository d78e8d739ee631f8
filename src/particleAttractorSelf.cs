using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorSelf : MonoBehaviour
{
    ParticleSystem ps;
    ParticleSystem.Particle[] m_Particles;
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

        m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];
        numParticlesAlive = ps.GetParticles(m_Particles);
        float step = speed * Time.deltaTime;
        // The i + 1 bound keeps the read of the following particle among the live ones.
        for (int i = 0; i + 1 < numParticlesAlive; i++)
        {
            // Each particle is drawn toward the next one in the buffer, which pulls the system
            // inward on itself.
            m_Particles[i].position = Vector3.SlerpUnclamped(m_Particles[i].position, m_Particles[i + 1].position, step);
        }
        ps.SetParticles(m_Particles, numParticlesAlive);
    }
}
