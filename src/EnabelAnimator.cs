/*
 * Switches the animator off at start and gives any object tagged Breakable that enters this
 * trigger a Rigidbody, so physics moves it.
 */
using UnityEngine;
public class EnabelAnimator : MonoBehaviour
{
    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        // The null check lets the animator be left unassigned.
        if(anim != null)
            anim.enabled = false;
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Breakable")
        {
            other.gameObject.AddComponent<Rigidbody>();
        }
    }

}
