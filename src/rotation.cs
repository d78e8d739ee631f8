using UnityEngine;

public class rotation : MonoBehaviour {

    public float xRotation;
    public float yRotation;
    public float zRotation;

    void OnEnable()
    {
        // Roughly 60 ticks a second; each tick adds the full angles, so speed is per tick, not per
        // second.
        InvokeRepeating("rotate", 0.0f, 0.0167f);
    }

    void OnDisable()
    {
        CancelInvoke();
    }

    public void clickOn()
    {
        // Calling this while already enabled starts a second repeat, which doubles the rotation
        // rate.
        InvokeRepeating("rotate", 0.0f, 0.0167f);
    }

    public void clickOff()
    {
        CancelInvoke();
    }
    void rotate()
    {
        transform.localEulerAngles = transform.localEulerAngles + new Vector3(xRotation, yRotation, zRotation);
    }

}
