/*
 * When the player enters, sets a static flag that other code can read, has the game manager hide
 * the tutorial objects, and deactivates this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class disableTutorial : MonoBehaviour
{
    public static bool is3rdLevelTut = false;
    private void OnTriggerEnter(Collider obj)
    {
        if(obj.gameObject.CompareTag("Player"))
        { 
            is3rdLevelTut= true;

            GameManager.instance.DisableTutoraialObjects();
            gameObject.SetActive(false);
        }
    }

    private void Start()
    {
        // Static fields survive scene loads, so the flag is reset here each time this object
        // starts.
        is3rdLevelTut = false;
    }
}
