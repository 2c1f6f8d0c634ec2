/*
 * Sets global gravity to -20 on the Y axis whenever an object tagged Player enters this trigger,
 * which changes every rigidbody in the scene.
 */
using UnityEngine;

public class GravityEnabler : MonoBehaviour {
    void OnTriggerEnter(Collider obj)
    {

        if (obj.gameObject.CompareTag("Player"))
        {
            Physics.gravity = new Vector3(0, -20.0F, 0);
        }
    }
}
