/*
 * Swings every live particle of this object's particle system toward a target transform along a
 * curved path each frame.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorSpherical : MonoBehaviour {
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
            // SlerpUnclamped treats both positions as vectors from the world origin and turns the
            // direction while blending the length by the step, so paths arc around the origin
            // instead of running straight.
            m_Particles[i].position = Vector3.SlerpUnclamped(m_Particles[i].position, target.position, step);
        }
        ps.SetParticles(m_Particles, numParticlesAlive);
    }
}
