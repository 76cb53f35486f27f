/*
 * Boosts any rigidbody that hits it by an impulse equal to that body's current velocity vector.
 */
using UnityEngine;

public class Trampoline : MonoBehaviour {

	void OnCollisionEnter(Collision col){


		if(col.gameObject.rigidbody!=null && col.gameObject.collider!=null){
			col.gameObject.collider.rigidbody.AddForce(col.gameObject.collider.rigidbody.velocity,ForceMode.Impulse);
		}

	}

	void OnCollisionExit(Collision col){
		
		
	}
}
