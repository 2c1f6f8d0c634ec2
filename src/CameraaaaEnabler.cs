/*
 * Turns off the Camera on the main camera's first grandchild at start; on a respawn it turns that
 * camera back on at once and hides this object. Otherwise EnebalerMainCamera later turns that
 * camera on, hides this object and enables animms.
 */
using UnityEngine;

public class CameraaaaEnabler : MonoBehaviour
{
	public GameObject cameraaaaa;
	public Animator animms;
	void Start()
	{
		cameraaaaa = GameObject.FindGameObjectWithTag ("MainCamera");
		cameraaaaa.transform.GetChild (0).transform.GetChild (0).GetComponent<Camera> ().enabled = false;
		animms.enabled = false;
		if (GameManager.isRespawn) {
			this.gameObject.SetActive(false);
			cameraaaaa.SetActive (true);
			cameraaaaa.transform.GetChild (0).transform.GetChild (0).GetComponent<Camera> ().enabled = true;
		}
	}
	public void EnebalerMainCamera()
	{
		cameraaaaa.SetActive (true);
		cameraaaaa.transform.GetChild (0).transform.GetChild (0).GetComponent<Camera> ().enabled = true;
		this.gameObject.SetActive(false);
		animms.enabled = true;
    }
	
}
