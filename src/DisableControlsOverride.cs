/*
 * Clears the motorcycle controller's override flag when the player enters, undoing what
 * EnableControlsOverride sets.
 */
using UnityEngine;

public class DisableControlsOverride : MonoBehaviour
{
    private void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.CompareTag("Player"))
        {
            Motorcycle_Controller.instance.is_OverrideControls = false;
        }
    }
}
