using UnityEngine;

// Manages the messages and graphics displayed in a level
public class HelpersLvl2_4 : MonoBehaviour {

	void Start () {		
		// One push at start, to the left.
		gameObject.collider.rigidbody.AddForce(new Vector3(-200, 0, 0));
	}
}
