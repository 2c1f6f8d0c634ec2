/*
 * Restores normal time scale and loads the scene at build index 1 half a second after Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class loadScene : MonoBehaviour {
    public loadScene()
    {
    }
    // Use this for initialization
    void Start()
    {
        Invoke("Load", 0.5f);
        // Invoke's delay runs on scaled time, so setting the scale to 1 lets the load happen even
        // if a previous scene left the game paused.
        Time.timeScale = 1f;
    }
    public void Load()
    {
        SceneManager.LoadScene(1);
    }
}
