/*
 * When the player enters, starts SmoothFollow's zoom-out coroutine, hosted on this trigger.
 */
using UnityEngine;

public class ZoomOutDistance : MonoBehaviour
{

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            StartCoroutine(SmoothFollow.ins.camerasssZoomOut());
        }
    }
}
