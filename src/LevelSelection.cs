/*
 * Handles a level button press by storing the chosen level on MainMenu, swapping the level list
 * for the loading panel and playing a click, then stopping the menu music and loading a scene two
 * seconds later.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LevelSelection : MonoBehaviour
{	
	public void levNumberrr(int lvNum)
	{
		MainMenu.CurrentLevel = lvNum;
        NewLevelSeecltion();

    }

    public void NewLevelSeecltion()
    {
        MainMenu.Instance.LoadingPanel.SetActive(true);
        MainMenu.Instance.LevelSelectionPanel.SetActive(false);
        // Invoke finds Load by its name, so renaming that method stops the delayed load.
        Invoke("Load", 2);
        // The star count is reset to 3 each time a level is chosen.
        GameManager.star = 3;
        MainMenu.Instance.buttonsounds.Play();

    }

    private void Load()
    {
        MainMenu.Instance.mainmenumusic.Stop();
        try
        {
            // The scene loaded is the one after the active scene in build order, whichever level
            // was chosen; the choice reaches it only through MainMenu.CurrentLevel.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
        catch (Exception)
        {
        }
        
    }       
}
