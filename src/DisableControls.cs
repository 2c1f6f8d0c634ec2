/*
 * When the player enters this trigger, the game manager is asked to disable controls.
 */
using UnityEngine;

public class DisableControls : MonoBehaviour
{
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameManager.instance.DiscableControl();
        }
    }
}
