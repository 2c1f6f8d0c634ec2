/*
 * Keeps the animator off until the player enters, then turns it on and deactivates this trigger so
 * it fires only once.
 */
using UnityEngine;


public class EnabeleAnimation : MonoBehaviour
{
    public Animator anim; 
    void Start()
    {
        anim.enabled = false;
    }

    private void OnTriggerEnter(Collider obj)
    {
        if(obj.gameObject.CompareTag("Player"))
        {
            anim.enabled = true;
            gameObject.SetActive(false);
        }
    }
}
