/*
 * When the player enters, starts SmoothFollow's zoom-in coroutine, hosted on this trigger.
 */
using UnityEngine;

public class zoomInDistance : MonoBehaviour
{

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            StartCoroutine(SmoothFollow.ins.camerasssZoomIN());
        }
    }
}
