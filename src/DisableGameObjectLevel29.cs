/*
 * Destroys the assigned object at once, with zero delay, when the player enters; the trigger
 * itself stays in place.
 */
using UnityEngine;

public class DisableGameObjectLevel29 : MonoBehaviour
{

    public GameObject objectToHide;

    private void OnTriggerEnter(Collider obj)
    {
        if(obj.gameObject.CompareTag("Player"))
        {
            Destroy(objectToHide,0f);
        }
    }
}
