/*
 * Keeps the Animator's isSecond parameter equal to the isTutorialSecond field, setting it in Start
 * and again every frame, so changing the field at runtime shows up in the animation.
 */
using UnityEngine;

public class HideGameObjectAnimation : MonoBehaviour {
    public Animator anim;
	public bool isRaceTutorial;
	public static HideGameObjectAnimation ins;
	public bool isBrakeTutorial;
	public bool isLeftButtonTutorial;
	public bool isRightButtonTutorial;
    public bool isTutorialSecond;

	// Use this for initialization
	void Start () {
		// The last instance to run Start overwrites ins, so with several in a scene only one is
		// reachable through it.
		ins = this;
        // This replaces any Animator assigned in the inspector with the one on this object.
        anim = this.gameObject.GetComponent<Animator>();
        if (isTutorialSecond)
        {
            anim.SetBool("isSecond", true);
        }else
        {
            anim.SetBool("isSecond", false);
        }
	}

    // Update is called once per frame
    void Update () {

        if (isTutorialSecond)
        {
            anim.SetBool("isSecond", true);
        }
        else
        {
            anim.SetBool("isSecond", false);

        }
    }

}
