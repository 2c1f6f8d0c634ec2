/*
 * When the player enters, spawns the explosion at the TNT's position and rotation, hides the TNT,
 * and hides objectToDes 0.05 seconds later.
 */
using UnityEngine;

public class EnabelTNT : MonoBehaviour
{
    public GameObject objectToDes;
    public GameObject tnt;
    public GameObject explosion;

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // This is scheduled first but runs after the spawn and hide below, on a later frame.
            Invoke("HideObject", 0.05f);
            Instantiate(explosion, tnt.transform.position, tnt.transform.rotation);
            tnt.SetActive(false);

        }
    }

    void HideObject()
    {
        objectToDes.SetActive(false);
    }
}
