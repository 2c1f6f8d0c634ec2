/*
 * Calls SmoothFollow.ins.camerasssDisIN() when a "Player"-tagged collider enters this trigger.
 */
using UnityEngine;

public class MinimizeDistance : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player")
        {
            SmoothFollow.ins.camerasssDisIN();
        }
    }
}
