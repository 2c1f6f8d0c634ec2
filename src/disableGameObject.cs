/*
 * Destroys this trigger's own object 0.7 seconds after the player enters it.
 */
using UnityEngine;

public class disableGameObject : MonoBehaviour
{
    private void OnTriggerEnter(Collider obj)
    {
        if(obj.gameObject.CompareTag("Player"))
        {
            Destroy(gameObject, 0.7f);
        }
    }
}
