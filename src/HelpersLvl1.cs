/*
 * Tutorial overlay for a level: on start advice1 slides left over 4 seconds, and each touch that
 * begins sends advice2 sliding over 3 seconds, after which iTween calls back into this object to
 * wait 3 seconds and fade both advice objects out.
 */
using System.Collections;
using UnityEngine;

// Manages the messages and graphics displayed in a level
public class HelpersLvl1 : MonoBehaviour {

	public GameObject advice1, advice2, hand;	

	void Update() {
		TouchPhaseEnum touchPhaseEnum;
		// Runs on every touch that begins, not just the first.
		if(TouchManager.GetTouchPhase(0, out touchPhaseEnum)) {
			switch(touchPhaseEnum) {
			case TouchPhaseEnum.BEGAN:
				onFirstAdviceFinishedMoving();
				break;
			}
		}
	}

	private void Start() {
		iTween.MoveTo(advice1, iTween.Hash("position", new Vector3(-2.887849f, advice1.transform.position.y, advice1.transform.position.z), "time", 4f));
	}

	private void onFirstAdviceFinishedMoving() {
		Debug.Log("onFirstAdviceFinishedMoving called");
		iTween.MoveTo(advice2, iTween.Hash("position", new Vector3(14.25066f, advice2.transform.position.y, advice2.transform.position.z), "time", 3.0f, "oncomplete", "onSecondAdviseFinishedMoving", "oncompletetarget", gameObject));

	}
	
	private IEnumerator onSecondAdviseFinishedMoving() {
		yield return new WaitForSeconds (3f);
		iTween.FadeTo (advice1, 0f, 3f);
		iTween.FadeTo (advice2, 0f, 3f);
	}
	
	void DestroyTorus(GameObject torus) {
		Destroy (torus);
	}
}
