/*
 * Holds a tutorial flag that is reset to false in Start and set to true by either public method.
 * EnableTutorialButtons also asks the game manager to enable the tutorial.
 */
using UnityEngine;

public class hideGameObject : MonoBehaviour {


    /// <summary>
    /// Because the flag is static, all instances share it, and the last one to run Start clears it.
    /// </summary>
    public static bool isTutorialTrigger;


	// Use this for initialization
	void Start () {
        isTutorialTrigger = false;
	}
	public void setTrueeee(){
        isTutorialTrigger = true;
	}


    public void EnableTutorialButtons()
    {
        isTutorialTrigger = true;
        GameManager.instance.GameManagerTutorialEnable();

    }
}
