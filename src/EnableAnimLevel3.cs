/*
 * Keeps the animator off until something enters this trigger; there is no tag check, so any
 * collider starts it.
 */
using UnityEngine;

public class EnableAnimLevel3 : MonoBehaviour
{
    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim.enabled = false;
    }

    private void OnTriggerEnter(Collider obj)
    {
        anim.enabled = true;
    }
}
