/*
 * Keeps the mode lock button visible until the saved "Levels" value reaches 20. UI buttons store a
 * mode through Mode, and Selct then passes "select1" or "select2" to
 * MainMenu.Instance.buttonsargs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeSelection : MonoBehaviour
{
    public int modeNumber;
    public GameObject lockButton;
    public Button modeButtons;
    // Use this for initialization
    void Start()
    {
        modeNumber = 0;
        if(PlayerPrefs.GetInt("Levels") >= 20)
        {
            lockButton.SetActive(false);
        }
        else
        {
            lockButton.SetActive(true);
        }
    }
    public void NewFunctionForLevelSelection()
    {
        PlayerPrefs.SetInt("unLockAllLevelCounter",PlayerPrefs.GetInt("unLockAllLevelCounter")+10) ;
    }

    public void Mode(int number)
    {
        modeNumber = number;
    }

    /// <summary>
    /// Any modeNumber other than 1 or 2, including the 0 set in Start, does nothing here.
    /// </summary>
    public void Selct()
    {
        if(modeNumber == 1)
        {
            MainMenu.Instance.buttonsargs ("select1");
        }
        else if (modeNumber == 2)
        {
            MainMenu.Instance.buttonsargs ("select2");
        }
    }
}
