/*
 * When the player enters this trigger, it switches off the assigned animator, hides the object
 * tagged MainCamera that was found at start, and then deactivates itself.
 */
using UnityEngine;
public class DisableAnimation : MonoBehaviour
{
    public Animator anim;
    public GameObject cams;
    void Start()
    {
        anim.enabled = true;
        cams = GameObject.FindGameObjectWithTag("MainCamera");
    }

    private void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.CompareTag("Player"))
        {
            anim.enabled = false;
            cams.SetActive(false);
            gameObject.SetActive(false);
        }
    }



}
