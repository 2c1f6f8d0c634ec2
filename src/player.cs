/*
 * Handles the rider's collisions. The first hit by anything that is neither part of the bike nor a
 * rolling drum counts as a crash. A crash hides the HUD, sets the static crash flags, removes the
 * rider's hand, foot and hip objects, frees the bike's rigidbodies and starts GameManager's
 * level-fail path. Rolling drums only play their own sound. Anything tagged Breakable is knocked
 * away and removed, whatever else the same hit did.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class player : MonoBehaviour
{
	public static player instance;

	void OnCollisionEnter(Collision obj)
	{
		// Motorcycle_Controller.crash is checked first, so only the first qualifying hit runs the
		// crash sequence. Colliders whose root name contains Bike belong to the rider's own
		// machine and are skipped.
		if (Motorcycle_Controller.crash == false && !obj.transform.root.name.Contains ("Bike") && !obj.gameObject.CompareTag("RollingDrums"))
		{
			GameManager.instance.HUDPanel.SetActive (false);
			Motorcycle_Controller.crash = true;
			GameManager.instance.isCompleted = true;
			Motorcycle_Controller RootCam = GetComponentInParent<Motorcycle_Controller>();
			
			
			try {
				if(RootCam.leftHand!= null)
				{
					Destroy(RootCam.leftHand);
					
				}
				if(RootCam.rightHand!= null)
				{
					Destroy(RootCam.rightHand);
					
				}
				if(RootCam.leftFoot!= null)
				{
					Destroy(RootCam.leftFoot);
					
				}
				if(RootCam.rightFoot!= null)
				{
					Destroy(RootCam.rightFoot);
					
				}
				if(RootCam.hips!=null)
				{
					Destroy(RootCam.hips);
					
				}
			} catch(System.Exception ex) {
				
			}
			
			
			
			try {
				// Turning collisions between the Motorcycle and Ragdoll layers back on and
				// dropping every rigidbody constraint lets the rider and the bike parts tumble
				// freely once control is taken away.
				Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Motorcycle"),LayerMask.NameToLayer("Ragdoll"), false);
				if(RootCam.body!=null)
				{
					RootCam.body.constraints= RigidbodyConstraints.None;
				}
				if(RootCam.frontFork!=null)
				{
					RootCam.frontFork.constraints= RigidbodyConstraints.None;
				}
				if(RootCam.frontWheel!=null)
				{
					RootCam.frontWheel.constraints= RigidbodyConstraints.None;
				}
				if(RootCam.rearFork!=null)
				{
					RootCam.rearFork.constraints= RigidbodyConstraints.None;
				}
				if(RootCam.rearWheel!=null)
				{
					RootCam.rearWheel.constraints= RigidbodyConstraints.None;
				}
				Motorcycle_Controller.isControllable=false;
				Motorcycle_Controller.crashed=true;
				
			} catch(System.Exception ex) {
				
			}
			
			
			
			try
			{
				// && binds tighter than ||, so levels 1 to 5 and levels 20 and up use
				// WaitForSeondsssFail, while level 10, for example, goes to CheckLevelFail.
				if(MainMenu.CurrentLevel>=20 || MainMenu.CurrentLevel>=1 && MainMenu.CurrentLevel<=5)
				{
					GameManager.instance.WaitForSeondsssFail();	
					
				}
				else
				{
					GameManager.instance.CheckLevelFail ();
				}
			}
			catch(System.Exception ex)
			{
				
			}
			

			
			
			
			
			
			RootCam.GetComponentInChildren<BodyTrigger>().bonesCrackSC.Play();
			RootCam.GetComponentInChildren<BodyTrigger>().hitSC.Play();
			RootCam.GetComponentInChildren<BodyTrigger>().oohCrowdSC.Play();
			
		}
		else if(obj.gameObject.CompareTag("RollingDrums"))
		{
		
			try
			{
				
				
				if(obj.gameObject.GetComponent<AudioSource>()!=null)
				{
					obj.gameObject.GetComponent<AudioSource>().Play();
					print("drumss");
				}
				
			}
			catch(System.Exception ex)
			{
				
			}
		
		}
		
		
		
		
		
		// This check runs for every collision, including one that has just triggered the crash
		// above.
		if(obj.gameObject.tag=="Breakable")
		{
			
			try
			{
				
				if(obj.gameObject!=null)
				{
					if(!obj.gameObject.GetComponent<Rigidbody>())
					{
						// An impulse of 10000 on a body of mass 100 gives an instant speed of 100
						// along world x. An object that already has a Rigidbody is not pushed, but
						// it is still destroyed five seconds later.
						obj.gameObject.AddComponent<Rigidbody>().mass=100f;
						obj.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.right*10000f, ForceMode.Impulse);
						
						
					}
				}
				
				
				if(obj.gameObject!=null)
				{
					Destroy(obj.gameObject,5f);
				}
			}
			catch(System.Exception ex)
			{
				
			}
		}
		
		
		
		
	}

	void Fail()
	{
		try
		{
			

			GameManager.instance.levelFailed ();
		}
		catch(System.Exception ex)
		{
		
		}
	}







}
