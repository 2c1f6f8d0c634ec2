/*
 * Keeps the animator off until the player enters, then turns it on after timeToEnable seconds and
 * deactivates this trigger.
 */
using UnityEngine;

public class EnabaleAnimationWithTime : MonoBehaviour
{
    public Animator anim;
    public float timeToEnable;
    void Start()
    {
        anim.enabled = false;
    }

    void OnAnim()
    {
        anim.enabled = true;
        gameObject.SetActive(false);
    }
    
    private void OnTriggerEnter(Collider obj)
    {
        if(obj.gameObject.CompareTag("Player"))
        {
            // Invoke finds OnAnim by its name, so renaming that method silently stops the delayed
            // start.
            Invoke("OnAnim", timeToEnable);
        }
    }
}
