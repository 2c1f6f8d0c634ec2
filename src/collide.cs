/*
 * Runs on the bike's wheel colliders and reacts to what they touch. Rear-wheel contact with
 * Breakable props knocks them loose and deletes them, heliTakeAway hands the bike to an animation,
 * punch pads launch the bike with a per-level force and reset after 1.5 seconds, and jumpingBall
 * bounces it. Two static flags, shared by the front and rear instances, record which wheel last
 * touched or left something, and together they set the controller's onGround and inAir.
 */
using UnityEngine;
using System;
using System.Collections;

public class collide : MonoBehaviour {
    /// <summary>
    /// Static, so both wheel instances read and write the same two flags.
    /// </summary>
    static bool isFrontWheel=true;
    static bool isrearWheel = true;

	void OnTriggerExit (Collider obj) {
        // Only the instance whose object name contains rear reacts to props and to the helicopter
        // trigger.
        if (obj.gameObject.tag == "Breakable" && this.name.Contains("rear"))
        {
            if (!obj.gameObject.GetComponent<Rigidbody>())
            {
                Rigidbody rigidbody;
                rigidbody = obj.gameObject.AddComponent<Rigidbody>();
                // The heavy body added here lets physics push the prop away before it is destroyed
                // two seconds later.
                rigidbody.mass = 1000.0f;
            }
            Destroy(obj.gameObject, 2.0f);
        }
        else if (obj.gameObject.tag == "heliTakeAway" && this.name.Contains("rear"))
        {
            
            GameManager.instance.DisableControlLevel11();
            // Making the trigger solid and enabling the Animator two levels up lets that animation
            // carry the bike off while the controls stay disabled.
            obj.GetComponent<BoxCollider>().isTrigger = false;
            obj.transform.parent.parent.GetComponent<Animator>().enabled = true;
            Motorcycle_Controller.instance.FalseEveryButton();
            GameManager.instance.DisableControlLevel11();
        }
    }

	IEnumerator ReenablePunchPad(GameObject punchPad)
	{
		yield return new WaitForSeconds (1.5f);
		// Runs 1.5 seconds after a punch launch: stops the second sibling's animation and
		// re-enables the pad's collider so it can launch again.
		punchPad.transform.parent.GetChild (1).GetComponent<Animator>().enabled = false;
		punchPad.GetComponent<Collider> ().enabled = true;
		StopCoroutine ("ReenablePunchPad");
	}
	void OnCollisionEnter(Collision obj)
	{
		if (obj.gameObject.tag == "punch") 
		{
			obj.transform.parent.GetChild (0).GetComponent<Animator> ().enabled = true;
			obj.transform.parent.GetChild (1).GetComponent<Animator> ().enabled = true;
            Motorcycle_Controller.instance.CallingStablePoint();

			if (MainMenu.CurrentLevel == 12) {
				// ForceMode.Acceleration ignores the body's mass; level 12 pushes 70 × 285 = 19950
				// straight up, while levels 6, 7, 9, 14 and 15 add a sideways push along +x.
				GetComponentInParent<Motorcycle_Controller> ().body.AddForce (70 * 285 * Vector3.up, ForceMode.Acceleration);
			} else if (MainMenu.CurrentLevel == 9 || MainMenu.CurrentLevel == 14) {
				GetComponentInParent<Motorcycle_Controller> ().body.AddForce (100 * 45 * Vector3.right, ForceMode.Acceleration);
				GetComponentInParent<Motorcycle_Controller> ().body.AddForce (15600 * Vector3.up, ForceMode.Acceleration);
			} else if (MainMenu.CurrentLevel == 6) {
				GetComponentInParent<Motorcycle_Controller> ().body.AddForce (60 * 40 * Vector3.right, ForceMode.Acceleration);
				GetComponentInParent<Motorcycle_Controller> ().body.AddForce (12000 * Vector3.up, ForceMode.Acceleration);
			} else if (MainMenu.CurrentLevel == 7) {
				GetComponentInParent<Motorcycle_Controller> ().body.AddForce (19475 * Vector3.up, ForceMode.Acceleration);
				GetComponentInParent<Motorcycle_Controller> ().body.AddForce (5250 * Vector3.right, ForceMode.Acceleration);
			} else if (MainMenu.CurrentLevel == 15) {
				GetComponentInParent<Motorcycle_Controller> ().body.AddForce (15000 * Vector3.up, ForceMode.Acceleration);
				GetComponentInParent<Motorcycle_Controller> ().body.AddForce (2800 * Vector3.right, ForceMode.Acceleration);
			} else {
				// Any other level uses 65 × 270 = 17550 upward only.
				GetComponentInParent<Motorcycle_Controller> ().body.AddForce (65 * 270 * Vector3.up, ForceMode.Acceleration);
			}
			// The pad's collider stays off until ReenablePunchPad turns it back on, so one contact
			// gives one launch.
			obj.collider.enabled = false;
			StartCoroutine (ReenablePunchPad(obj.gameObject));
		}
		if (obj.gameObject.tag == "jumpingBall") 
		{
			// Zeroing body velocity and rear-wheel spin first makes every bounce the same impulse
			// of (50, 150, 0), whatever the incoming speed.
			GetComponentInParent<Motorcycle_Controller> ().body.velocity = Vector3.zero;
			GetComponentInParent<Motorcycle_Controller> ().rearWheel.angularVelocity = Vector3.zero;
			GetComponentInParent<Motorcycle_Controller> ().body.AddForce(new Vector3(5,15,0)*10, ForceMode.Impulse);
		} else if (obj.gameObject.tag == "DontFail") 
		{
			// Disabling the BoxCollider means this object reacts to only the first contact; the
			// sound plays only if an AudioSource is present.
			obj.gameObject.GetComponent<BoxCollider> ().enabled = false;
			if (obj.gameObject.GetComponent<AudioSource> () != null) {
				obj.gameObject.GetComponent<AudioSource> ().Play ();
			}
		} else if (obj.gameObject.CompareTag("RollingDrums")) {
			// Exceptions from the sound lookup are swallowed so a drum hit never stops the rest of
			// this handler.
			try {
				if (obj.gameObject.GetComponent<AudioSource> () != null) {
					obj.gameObject.GetComponent<AudioSource> ().Play ();
				}
			} catch (Exception) {
				
			}
		}
        else if(obj.gameObject.tag == "SketchFab")
        {

        }
    }


    void OnCollisionStay(Collision obj)
    {
        // Any contact, with any object, marks this wheel as touching.
        if (this.gameObject.name.Contains("front"))
        {
            isFrontWheel = true;
        }
        if (this.gameObject.name.Contains("rear"))
        {
            isrearWheel = true;
        }
        // After this instance's flag is set, onGround is set only when the other wheel's flag is
        // still false; with both flags true nothing is written here.
        if ((!isFrontWheel) || (!isrearWheel))
        {
            GameManager.instance.playerBike.GetComponent<Motorcycle_Controller>().onGround = true;
            GameManager.instance.playerBike.GetComponent<Motorcycle_Controller>().inAir = false;
        }
            
    }


    void OnCollisionExit(Collision obj)
	{
		// Same prop handling as the trigger case, for solid Breakable colliders.
		if (obj.gameObject.tag == "Breakable" && this.name.Contains("rear")) 
		{
			if (!obj.gameObject.GetComponent<Rigidbody>()) 
			{
				Rigidbody rigidbody;
				rigidbody = obj.gameObject.AddComponent<Rigidbody>();
				rigidbody.mass = 1000.0f;
			}
			Destroy(obj.gameObject, 2.0f);
        }
        // Leaving any collider clears this wheel's flag, even if the wheel still touches something
        // else.
        if (this.gameObject.name.Contains("front"))
        {
            isFrontWheel = false;
        }
        if (this.gameObject.name.Contains("rear"))
        {
            isrearWheel = false;
        }
        // The bike counts as airborne only once both wheels have cleared their flags, e.g. front
        // exits first, then rear.
        if ((!isFrontWheel) && (!isrearWheel))
        {
            GameManager.instance.playerBike.GetComponent<Motorcycle_Controller>().onGround = false;
            GameManager.instance.playerBike.GetComponent<Motorcycle_Controller>().inAir = true;
        }

    }
}
