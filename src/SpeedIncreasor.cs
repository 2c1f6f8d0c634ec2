/*
 * Sets the shared bike controller's speed to 87 when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class SpeedIncreasor : MonoBehaviour
{

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Motorcycle_Controller.instance.speed = 87f;
        }
    }
}
