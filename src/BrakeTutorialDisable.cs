/*
 * Ends the brake tutorial when the player enters this trigger: it clears the static flag, has
 * GameManager disable the tutorial controls, resumes time, restores the player's lighter rigidbody
 * settings, then deactivates itself.
 */
using UnityEngine;

public class BrakeTutorialDisable : MonoBehaviour
{
    public Rigidbody body;

    void Start()
    {
        body = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();
    }

    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.CompareTag("Player"))
        {
            /////  disable hand, buttons and hurdels  ///////
            BrakeTutorialEnable.isBrakeTutorialEnable = false;
            GameManager.instance.DisableBrakeTutorialControls();
            Time.timeScale = 1f;

            if (body != null)
            {
                body.drag = 1f;
                body.angularDrag = 2.5f;
                body.mass = 2f;
            }
            this.gameObject.SetActive(false);
        }

    }
}
