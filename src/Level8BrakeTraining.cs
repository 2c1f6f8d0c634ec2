/*
 * Calls BodyTrigger.ins.Level8DownTraining whenever an object tagged Player enters this trigger.
 */
using UnityEngine;

public class Level8BrakeTraining : MonoBehaviour
{
    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.CompareTag("Player"))
        {
            BodyTrigger.ins.Level8DownTraining();
        }
    }
}
