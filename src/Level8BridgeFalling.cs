/*
 * Drops this bridge piece when the player or a tyre hits it by turning gravity on for its
 * rigidbody.
 */
using UnityEngine;

public class Level8BridgeFalling : MonoBehaviour {
    public Rigidbody rig;

    // Use this for initialization
    void Start () {
        rig = this.gameObject.GetComponent<Rigidbody>();
    }

    void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.tag == "Player" || obj.gameObject.tag == "tyre")
        {
            // Making the collider a trigger stops it from blocking other objects, so the piece
            // falls through instead of resting on them.
            this.gameObject.GetComponent<BoxCollider>().isTrigger = true;
            rig.useGravity = true;
        }

    }
}
