/*
 * Switches the SmoothFollow camera to its normal angle when the player enters this trigger.
 */
using UnityEngine;

public class CameraAngleChangeNormal : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            SmoothFollow.ins.ChangeCameraAngleNormal();
        }
    }
}
