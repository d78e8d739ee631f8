/*
 * Drags a Rigidbody across the ground plane with the mouse or a touch, and shows a marker object
 * and the pointer's world coordinates while the button is held.
 */
using UnityEngine;
using UnityEngine.UI;

public class FingerMove : MonoBehaviour
{
    private float deltaX, deltaZ;

    public GameObject Cube;

    Rigidbody rb;

    bool firstdown;
    public Text Cordonate;

    void Awake()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Cube.SetActive(true);

            Vector3 mousePos2D = Input.mousePosition;

            Vector3 mousePos3D = Camera.main.ScreenToWorldPoint(mousePos2D);

            Cordonate.text = mousePos3D.ToString();

            if (Input.GetMouseButtonDown(0))
            {
                // The offset taken on the press frame keeps the grab point under the pointer, so
                // the body does not jump to the pointer.
                deltaX = mousePos3D.x - transform.position.x;
                deltaZ = mousePos3D.z - transform.position.z;
            }

            rb.MovePosition(new Vector3(mousePos3D.x - deltaX, 0, mousePos3D.z - deltaZ));
        }
        else if (Input.GetMouseButtonUp(0))
        {
            firstdown = false;
            rb.velocity = Vector3.zero;
            Cube.SetActive(false);

        }
    }
}
