/*
 * Routes named events: only "credits" is handled, by calling the game manager's Buttonsargs with
 * "Home", and all other names are ignored.
 */
using UnityEngine;

public class EventManager : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void _event(string eventName)
    {
        if (eventName == "credits")
        {
            GameManager.instance.Buttonsargs("Home");
        }
    }
}
