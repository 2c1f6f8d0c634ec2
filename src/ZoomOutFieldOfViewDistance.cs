/*
 * When the player enters, starts SmoothFollow's field-of-view zoom-out coroutine, hosted on this
 * trigger.
 */
using UnityEngine;

public class ZoomOutFieldOfViewDistance : MonoBehaviour
{

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            StartCoroutine(SmoothFollow.ins.camerasssZoomOutFieldOfView());
        }
    }
}
