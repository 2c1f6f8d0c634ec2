/*
 * Turns off this object's own box collider as soon as the player or a tyre touches it, so the
 * rider passes through it from then on.
 */
using UnityEngine;
public class DisableColliderss : MonoBehaviour
{
    public BoxCollider coss;
    void Start()
    {
        coss = gameObject.GetComponent<BoxCollider>();
    }

    private void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.CompareTag("Player") || obj.gameObject.CompareTag("tyre"))
        {
            coss.enabled = false;

        }
    }

    /// <summary>
    /// This repeats the same check on every physics step while a contact lasts.
    /// </summary>
    private void OnCollisionStay(Collision obj)
    {
        if (obj.gameObject.CompareTag("Player") || obj.gameObject.CompareTag("tyre"))
        {
            coss.enabled = false;

        }
    }



}
