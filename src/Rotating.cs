using UnityEngine;

public class Rotating : MonoBehaviour
{
    [SerializeField]
    Rigidbody rotatingPart;

    [SerializeField]
    public float speed;

    Vector3 m_EulerAngleVelocity;

    void Start()
    {
        //Set the axis the Rigidbody rotates in (the Y axis)
        m_EulerAngleVelocity = new Vector3(0, 2, 0);
    }

    void Update()
    {
        // Spins 2 degrees per second around y for each unit of speed.
        Quaternion deltaRotation = Quaternion.Euler(m_EulerAngleVelocity * speed * Time.deltaTime);

        rotatingPart.MoveRotation(rotatingPart.rotation * deltaRotation);

    }


}
