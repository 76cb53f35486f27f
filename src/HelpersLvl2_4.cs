using UnityEngine;

// Manages the messages and graphics displayed in a level
public class HelpersLvl2_4 : MonoBehaviour {

	void Start () {		
		// One push at start. Its y and z parts are the object's own position values.
		gameObject.collider.rigidbody.AddForce(new Vector3(-200, gameObject.transform.position.y, gameObject.transform.position.z));
	}
}
