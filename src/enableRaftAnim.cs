/*
 * Starts the assigned animator when the player enters; nothing here turns it off again or
 * deactivates the trigger.
 */
using UnityEngine;

public class enableRaftAnim : MonoBehaviour
{
    public Animator anim;
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            anim.enabled = true;
        }
    }



}
