/*
 * Calls SmoothFollow.ins.camerasssDisOut() when a "Player"-tagged collider enters this trigger.
 */
using UnityEngine;

public class MaximizeeDistance : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player")
        {
            SmoothFollow.ins.camerasssDisOut();
        }
    }
}
