/*
 * When the Player enters, hides the controls, sets the brake flag through isbrakedefine, and then
 * tells the bike controller to stop.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StopBikeHeree : MonoBehaviour
{
  

    private void OnTriggerEnter(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            GameManager.instance.HideControls();
            GameManager.instance.isbrakedefine(true);
            Motorcycle_Controller.instance.StopBikeeeOnBlock();
        }
    }
}
