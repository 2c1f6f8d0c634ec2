/*
 * Destroys its own GameObject DestroyAfter seconds after Start when isDestructable is set.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {

	public bool isDestructable;
	public float DestroyAfter;

	void Start()
	{
		if (isDestructable) 
		{
			Invoke ("Destruct", DestroyAfter);		
		}
	}

	public void Destruct()
	{
		Destroy (gameObject);
	}
}
