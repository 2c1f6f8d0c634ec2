/*
 * Publishes Time.time to every shader as the global float unityTime, once per frame after all
 * updates have run.
 */
using UnityEngine;
public class TCP2_ShaderUpdateUnityTime : MonoBehaviour {
	void LateUpdate () {
		Shader.SetGlobalFloat ("unityTime", Time.time);
	}
}
