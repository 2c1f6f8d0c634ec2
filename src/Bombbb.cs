/*
 * When a collider tagged "tyre" enters this trigger, spawns the explosion prefab at the tnt
 * object's position and rotation, then deactivates tnt a quarter second later.
 */
using UnityEngine;

public class Bombbb : MonoBehaviour
{

    public GameObject tnt;

    public GameObject explosion;


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "tyre")
        {

            // A zero delay still runs TNTExploder through Invoke rather than calling it directly.
            this.Invoke("TNTExploder", 0f);
        }
    }
    void TNTExploder()
    {
        Instantiate(explosion, tnt.transform.position + new Vector3(0, 0, 0), tnt.transform.rotation);
        this.Invoke("HideTnt", 0.25f);
    }
    void HideTnt()
    {

        tnt.gameObject.SetActive(false);
        
              if (tnt.gameObject.activeSelf)
        {
            tnt.gameObject.SetActive(false);
            Destroy(tnt.gameObject);

        }

    }

}
