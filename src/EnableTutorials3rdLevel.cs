/*
 * Keeps this trigger active only while the TutorialRace preference is 0 or unset; when the player
 * enters, it shows the tutorial objects, freezes the game and hides itself.
 */
using UnityEngine;

public class EnableTutorials3rdLevel : MonoBehaviour
{
    // Start is called before the first frame update
    public void Start()
    {
        if (PlayerPrefs.GetInt("TutorialRace", 0) == 0)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    
    private void OnTriggerEnter(Collider obj)
    {
        if(obj.gameObject.CompareTag("Player"))
        {
            GameManager.instance.EnableTutoraialObjects();
            // A time scale of 0 stops physics and all scaled time until other code sets it back.
            Time.timeScale = 0f;
            gameObject.SetActive(false); 
        }
    }
}
