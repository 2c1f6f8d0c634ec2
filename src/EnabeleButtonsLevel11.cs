/*
 * When the player enters, the game manager shows the controls and calls EnaableControlLevel11, and
 * then objss is hidden.
 */
using UnityEngine;

public class EnabeleButtonsLevel11 : MonoBehaviour
{
    public GameObject objss;
    private void OnTriggerEnter(Collider obj)
    {
        if(obj.gameObject.CompareTag("Player"))
        {
            GameManager.instance.ShowControls();
            GameManager.instance.EnaableControlLevel11();
            objss.SetActive(false);
        }
    }
}
