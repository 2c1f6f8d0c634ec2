/*
 * Clears the is_OverrideControlsLevel9 flag that StableBikeLevel9 sets, when a Player-tagged
 * collider enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StableBikeLevel9Disable : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Motorcycle_Controller.instance.is_OverrideControlsLevel9 = false;
        }
    }
}
