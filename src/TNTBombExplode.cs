/*
 * Turns this object into a bomb: a tyre entering or leaving its trigger schedules an explosion
 * effect, then the bomb is replaced by a death collider.
 */
using UnityEngine;

public class TNTBombExplode : MonoBehaviour
{
    public GameObject tnt, explosion, deathCollider;


    // Start is called before the first frame update
    void Start()
    {
        tnt = this.gameObject;
        // Kept off until TNTExploder switches it on.
        deathCollider.SetActive(false);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "tyre")
        {
            Invoke("TNTExploder", 1.2f);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "tyre")
        {
            Invoke("TNTExploder", 0.2f);
        }
    }
    void TNTExploder()
    {
        // The effect spawns 2 units above the bomb and uses the bomb's rotation.
        Instantiate(explosion, tnt.transform.position + new Vector3(0, 2f, 0), tnt.transform.rotation);
        if (tnt.gameObject.activeSelf)
        {
            deathCollider.SetActive(true);
            Destroy(tnt.gameObject);
        }
    }
}
