/*
 * Destroys the assigned object 0.7 seconds after the player enters, while the trigger itself stays
 * in place.
 */
using UnityEngine;

public class DISABLEGAMEOBJECTS : MonoBehaviour
{
    public GameObject objectToHide;

    private void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.CompareTag("Player"))
        {
            Destroy(objectToHide,0.7f);
        }
    }
}
