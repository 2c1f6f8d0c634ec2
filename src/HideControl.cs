/*
 * Asks the game manager to hide the controls whenever an object tagged Player or tyre enters this
 * trigger.
 */
using UnityEngine;

public class HideControl : MonoBehaviour {

	public void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "tyre") {
			GameManager.instance.HideControls ();
		}
	}
}
