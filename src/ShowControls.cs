/*
 * Asks GameManager to show the controls when a collider tagged Player or tyre enters this trigger.
 */
using UnityEngine;

public class ShowControls : MonoBehaviour
{

	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "tyre") {
			GameManager.instance.ShowControls ();
		}
	}
}
