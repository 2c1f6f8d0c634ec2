/*
 * Calls stablePoint on the shared bike controller when a Player-tagged collider enters.
 */
using UnityEngine;

public class StablePoint : MonoBehaviour
{
    private void OnTriggerEnter(Collider obj)
    {
  
        if (obj.gameObject.CompareTag("Player"))
        {
            Motorcycle_Controller.instance.stablePoint();
        }
    }
}
