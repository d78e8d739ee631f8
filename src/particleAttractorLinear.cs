/*
 * Pulls every live particle of this object's particle system toward a target transform each frame,
 * by a fraction of the remaining distance.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorLinear : MonoBehaviour {
    ParticleSystem ps;
    ParticleSystem.Particle[] m_Particles;
    public Transform target;
    public float speed = 5.0f;
    int numParticlesAlive;

	// Use this for initialization
	void Start () {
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
            // With speed 5 and a 0.02 second frame the step is 0.1, which closes 10% of the gap.
            // Being unclamped, a step above 1 carries particles past the target.
            m_Particles[i].position = Vector3.LerpUnclamped(m_Particles[i].position, target.position, step);
        }
        ps.SetParticles(m_Particles, numParticlesAlive);

    }
}
