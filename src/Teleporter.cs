/*
 * Sends a physics object that enters this trigger to the destination teleporter's position; the
 * destination's teleported flag, cleared on exit, stops it from bouncing straight back.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour {

	public Teleporter destination;

	public bool teleported=false;

	private Vector3 onEnterVelocity;

	void OnTriggerEnter(Collider col){
		if(col.gameObject.rigidbody!=null && col.gameObject.collider!=null && destination!=null ){
			Debug.Log("on trigger enter");
			if(!teleported){
			// Set before the move so the destination's own trigger skips this arrival.
			destination.teleported=true;
				col.gameObject.transform.position=destination.gameObject.transform.position;
				Debug.Log("teleport to true");
			}
			else
			{
				Debug.Log("should add here velocity");
			}
		}
	}

	void OnTriggerExit(Collider col){
		Debug.Log("on trigger exit");
		if(col.gameObject.rigidbody!=null && col.gameObject.collider!=null  ){
			teleported=false;
		}
		
	}
}
