/*
 * When the player enters, starts SmoothFollow's field-of-view zoom-in coroutine, hosted on this
 * trigger.
 */
using UnityEngine;

public class ZoomInFieldOfViewDistance : MonoBehaviour
{

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            StartCoroutine(SmoothFollow.ins.camerasssZoomInFieldOfView());
        }
    }
}
