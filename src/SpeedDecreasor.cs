/*
 * Sets the shared bike controller's speed to 80 when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class SpeedDecreasor : MonoBehaviour
{
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Motorcycle_Controller.instance.speed = 80f;
        }
    }
}
