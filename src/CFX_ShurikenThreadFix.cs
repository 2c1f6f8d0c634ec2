/*
 * Turns off emission on all child particle systems in Awake, then one frame later turns it back on
 * and restarts them with their children.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour {

	private ParticleSystem[] systems;

	void Awake () {
		systems = GetComponentsInChildren<ParticleSystem>();

		foreach(ParticleSystem system in systems){
			system.enableEmission = false;
		}

		StartCoroutine("WaitFrame");
	}

	IEnumerator WaitFrame(){
		yield return null;

		foreach(ParticleSystem system in systems){
			system.enableEmission = true;
			system.Play(true);
		}
	}
}
