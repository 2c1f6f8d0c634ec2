/*
 * Shows the permission panel after a short delay if write access to external storage is not
 * granted. Otherwise it loads the next scene in build order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashScript : MonoBehaviour
{
    public static bool isLaunch = true;
    public GameObject AskPermissionPanel;
    private void Start()
    {
        
        Load();
        // ShowInfoPanel is queued twice, at 2.5 seconds here and at 3 seconds through Load.
        Invoke("ShowInfoPanel", 2.5f);
    }
    private void Load()
    {
        Invoke("ShowInfoPanel", 3);

    }

    void ShowInfoPanel()
    {
        if (!UniAndroidPermission.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE))
        {
     
            AskPermissionPanel.SetActive(true);
            
        }
        else
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
            
    }

}
