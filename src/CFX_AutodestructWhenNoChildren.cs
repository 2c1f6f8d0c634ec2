/*
 * Destroys its own object once all of its children have been removed or destroyed.
 */
using UnityEngine;


public class CFX_AutodestructWhenNoChildren : MonoBehaviour
{
	void Update ()
	{
		if (this.transform.childCount == 0)
			Destroy (this.gameObject);
	}
}
