/*
 * Lets a tap on the object named PressButton change the constraints of this object's Rigidbody.
 */
using UnityEngine;

public class HelpersLvl3_15 : MonoBehaviour {
		
	void Start () {
	}
	
	
	void Update () {
		TouchPhaseEnum touchPhaseEnum;
		if(TouchManager.GetTouchPhase(0, out touchPhaseEnum)) {
			switch(touchPhaseEnum) {
			case TouchPhaseEnum.BEGAN:
				Ray ray = Camera.main.ScreenPointToRay(TouchManager.getPosition);
				RaycastHit rayHit;
				if(Physics.Raycast(ray, out rayHit)) {
                    switch(rayHit.collider.gameObject.name) {
					case "PressButton":
						// Assignment replaces all earlier constraints, leaving X and Y position
						// and Z rotation free.
						gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
						break;
					}
				}
				break;
			}
		}
	}
}
