/*
 * Turns this object every frame so that it faces the heli transform's position.
 */
using UnityEngine;
using UnityEngine.UI;

public class LookAtPlane : MonoBehaviour {

	public Transform heli;
	
	void Update () {
		transform.LookAt (heli.position);
	}
}
