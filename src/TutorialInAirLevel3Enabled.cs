/*
 * Shows this trigger only on the first run. When the player enters it, the game is paused and
 * GameManager shows the in-air tutorial.
 */
using UnityEngine;

public class TutorialInAirLevel3Enabled : MonoBehaviour {

    public static bool isInAir;
	// Use this for initialization
	void Start ()
    {
        isInAir = false;
	    if(PlayerPrefs.GetInt("TutorialLeftRight",0)==0)
        {
            gameObject.SetActive(true);
            // The flag is saved at once, so the prompt never shows again, even if the player never
            // reaches it.
            PlayerPrefs.SetInt("TutorialLeftRight", 1);
        }
        else
        {
            gameObject.SetActive(false);
        }
	}

    void OnTriggerEnter(Collider obj)
    {
        if(obj.gameObject.CompareTag("Player"))
        {
            isInAir = true;
            GameManager.instance.EnableInAirTutorial();
            gameObject.SetActive(false);
            Time.timeScale = 0;
        }
    }
}
