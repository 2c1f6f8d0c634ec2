/*
 * Moves the object every frame along a direction picked once in Start, at speed units per second,
 * and optionally also drifts it by Physics.gravity.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour {

	public bool gravity;

	public float speed = 30f;

	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	private Vector3 dir;

	void Start () {
		// The three random values are non-negative, so the normalized vector is too, before axis
		// masks components and baseDir offsets it.
		dir = new Vector3(Random.Range(0f,360f), Random.Range(0f,360f), Random.Range(0f,360f)).normalized;
		dir.Scale(axis);
		dir += baseDir;
	}

	void Update () {
		transform.Translate(dir * speed * Time.deltaTime);

		if(gravity){
			transform.Translate(Physics.gravity * Time.deltaTime);
		}
	}
}
