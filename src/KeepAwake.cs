/*
 * Wakes the Rigidbody on any physics step where it sleeps.
 */
using UnityEngine;

public class KeepAwake : MonoBehaviour {

	void FixedUpdate () {
		if(gameObject.rigidbody.IsSleeping()) {
			gameObject.rigidbody.WakeUp();
		}
	}
}
