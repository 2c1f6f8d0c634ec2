/*
 * Asks the shared game manager to hide the on-screen controls when a Player-tagged collider enters
 * this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StabelePointts : MonoBehaviour
{

    private void OnTriggerEnter(Collider obj)
    {
  
        if (obj.gameObject.CompareTag("Player"))
        {
  
            GameManager.instance.HideControls();
        }
    }
}
