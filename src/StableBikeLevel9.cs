/*
 * Sets the bike controller's is_OverrideControlsLevel9 flag when the Player enters this trigger;
 * StableBikeLevel9Disable clears it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StableBikeLevel9 : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Motorcycle_Controller.instance.is_OverrideControlsLevel9 = true;
        }
    }
}
