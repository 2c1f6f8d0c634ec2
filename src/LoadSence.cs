/*
 * Loads the scene named loadName asynchronously while showing progress as this object's Image fill
 * and a percentage text. The Load coroutine holds back scene activation. It raises a displayed
 * counter by one per frame until it matches the real progress, then counts on to 100 once loading
 * reaches 0.9, and only then activates the scene. Update just draws the counter each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadSence : MonoBehaviour {

    private Image slider;
    public Text text;
    private AsyncOperation _async;
    private int _currProgress;
    public string loadName;
    void Start()
    {
        slider = GetComponent<Image>();
        _currProgress = 0;
        _async = null;
        StartCoroutine(Load());
    }
    void Update()
    {
        slider.fillAmount = _currProgress / 100f;
        text.text = _currProgress.ToString() + "%";
    }
    IEnumerator Load()
    {
        _async = SceneManager.LoadSceneAsync(loadName);
        // With activation held back, Unity's reported progress stops at 0.9, which is why the loop
        // below waits for 0.9 and not 1.
        _async.allowSceneActivation = false;
        while (_async.progress < 0.9f)
        {
            // Example: progress 0.45 gives a target of 45, and the counter climbs one step per
            // frame until it reaches 45.
            int targetProgress = (int)(_async.progress * 100);
            while (_currProgress < targetProgress)
            {
                _currProgress += 1;
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForEndOfFrame();
        }
        while (_currProgress < 100)
        {
            _currProgress += 1;
            yield return new WaitForEndOfFrame();
        }
        _async.allowSceneActivation = true;
    }
}
