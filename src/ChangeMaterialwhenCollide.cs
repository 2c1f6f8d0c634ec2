/*
 * Swaps this object's MeshCollider physic material for mat when a Player-tagged collider enters
 * its trigger.
 */
using UnityEngine;

public class ChangeMaterialwhenCollide : MonoBehaviour {

	public PhysicMaterial mat;


	void OnTriggerEnter(Collider obj) {

		if (obj.gameObject.CompareTag("Player"))
		{
			GetComponent<MeshCollider>()
				.material = mat;
		}
		
	}

	
}
