/*
 * When the player enters, the game manager enables controls; only when colidessss is assigned does
 * this also hide that object and set the global gravity to (0, -10, 0).
 */
using UnityEngine;

public class EnableControls : MonoBehaviour
{
    public GameObject colidessss;

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameManager.instance.EnableControl();
            if (colidessss != null)
            {
                colidessss.SetActive(false);

                Physics.gravity = new Vector3(0, -10f, 0);
            }
        }
    }
}
