/*
 * Removes any enemy that touches this trigger by deactivating it and adds one point to the linked
 * power bar.
 */
using UnityEngine;

public class EnemyDown : MonoBehaviour
{
    public PowerHole PowerBar;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Enemy")
        {
            other.gameObject.SetActive(false);
            PowerBar.AddValuePawerBar();
        }
    }
}
