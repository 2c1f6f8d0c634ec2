/*
 * Sets global gravity to -10 on the Y axis whenever an object tagged Player enters this trigger.
 */
using UnityEngine;

public class GravityDesabler : MonoBehaviour {
    void OnTriggerEnter(Collider obj)
    {

        if (obj.gameObject.CompareTag("Player"))
        {
            Physics.gravity = new Vector3(0, -10.0F, 0);
        }
    }
}
