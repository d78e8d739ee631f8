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
        // The running repeat is cancelled first, so calling this while already rotating keeps the
        // rate.
        CancelInvoke();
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
