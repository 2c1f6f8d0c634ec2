/*
 * Spawns one splash at height zero under the first player-tagged collider to enter, and no more
 * while that splash exists.
 */
using UnityEngine;

public class waterTrigger : MonoBehaviour {
    GameObject splash;
    void OnTriggerEnter (Collider obj) {
		    if (obj.tag.Contains ("Player")) {
			    if (splash == null) {
				    GameObject particle = GameManager.instance.splash;
				    splash = Instantiate (particle, new Vector3 (obj.transform.position.x, 0, obj.transform.position.z), Quaternion.identity);
			    }
		    }
	    }
}
