/*
 * Shows the brake tutorial and its hurdles only on the first run, as recorded by the TutorialBrake
 * PlayerPrefs key. When the player enters this trigger, it enables the tutorial controls and sets
 * the static flag that BrakeTutorialDisable clears. It also makes the player's rigidbody heavier
 * and pauses time until that disable trigger resumes it.
 */
using UnityEngine;

public class BrakeTutorialEnable : MonoBehaviour
{
    public static bool isBrakeTutorialEnable;

    public GameObject[] hurdles;

    public Rigidbody body;

    void Start()
    {
        isBrakeTutorialEnable = false;

        if (PlayerPrefs.GetInt("TutorialBrake", 0) == 0)
        {
            this.gameObject.SetActive(true);

            for (int i = 0; i <= hurdles.Length - 1; i++)
            {
                hurdles[i].SetActive(true);
            }

            // The key is saved here, so every later load takes the else branch and hides the
            // hurdles and this trigger.
            PlayerPrefs.SetInt("TutorialBrake", 1);
        }
        else
        {
            for (int i = 0; i <= hurdles.Length - 1; i++)
            {
                hurdles[i].SetActive(false);
            }

            this.gameObject.SetActive(false);
        }
        body = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameManager.instance.EnableBrakeTutorialControls();
            isBrakeTutorialEnable = true;

            BodyTrigger.ins.Level8DownTraining();
            //////////  Drag increase fro stoping comman t  ////////
            if (body != null)
            {
                body.drag = 2f;
                body.angularDrag = 2f;
                body.mass = 15f;
            }
            Time.timeScale = 0f;
            this.gameObject.SetActive(false);
        }
    }
}
