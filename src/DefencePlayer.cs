/*
 * Moves the defending object forward along x with a spin while play runs, and reports its
 * collisions to GameManager: touching an enemy loses the level and reaching the Finish trigger
 * wins it.
 */
using EZCameraShake;
using UnityEngine;

public class DefencePlayer : MonoBehaviour
{
    public SoundPlayer Sounds;

    private bool allowControl = true;
    public void AllowControl(bool value)
    {
        allowControl = value;
    }

    void Start()
    {
        transform.position = new Vector3(-1.95f, transform.position.y, transform.position.z);
    }

    void Update()
    {
      
        if (allowControl==true)
        {
            if (GameManager.instance.MainMenu.activeSelf == false)
            {
                // It moves 4 units per second along +x and turns 150 degrees per second about z;
                // with timeScale 0 both stop.
                transform.position = new Vector3(transform.position.x + 4 * Time.deltaTime, transform.position.y, transform.position.z);
                transform.Rotate(0, 0, -150 * Time.deltaTime);

            }
        }

    }

    private void OnTriggerEnter(Collider other)
    {


        // The LosePanel check keeps a further enemy contact from running LoseGame again while the
        // lose screen is up.
        if (other.tag == "Enemy"&& GameManager.instance.LosePanel.activeSelf==false)
        {
            CameraShaker.Instance.ShakeOnce(4f, 4f, .1f, 1f);
            GameManager.instance.LoseGame();
        }

        if (other.tag == "Finish")
        {
            GameManager.instance.WinGame();
            Sounds.PlaySound("win");
        }
      
    }

}
