/*
 * Sets the motorcycle controller's override flag when the player enters; DisableControlsOverride
 * clears it again.
 */
using UnityEngine;

public class EnableControlsOverride : MonoBehaviour
{
    private void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.CompareTag("Player"))
        {
            Motorcycle_Controller.instance.is_OverrideControls = true;
        }
    }
}
