/*
 * Tutorial overlay for a level: the hand follows the path named underSheepLinePath for 4 seconds
 * and then fades out, advice1 moves to a fixed point, and any touch that begins fades advice1 out
 * over 3 seconds.
 */
using UnityEngine;

// Manages the messages and graphics displayed in a level
public class HelpersLvl3 : MonoBehaviour {

	public GameObject hand;
	public GameObject advice1;
	
	void Start () {
		iTween.MoveTo(hand, iTween.Hash("path", iTweenPath.GetPath("underSheepLinePath"), "easetype", iTween.EaseType.linear, 
										"time", 4, "oncomplete", "onMoveFinished", "oncompletetarget", gameObject));
		iTween.MoveTo(advice1, iTween.Hash("position", new Vector3(-16.3409f, -2.23f, 4.5f), "time", 4));
	}
	
	void onMoveFinished() {
		iTween.FadeTo(hand, 0f, 3f);
	}
	void Update() {
		TouchPhaseEnum touchPhaseEnum;
		if(TouchManager.GetTouchPhase(0, out touchPhaseEnum)) {
			switch(touchPhaseEnum) {
			case TouchPhaseEnum.BEGAN:
				iTween.FadeTo(advice1, 0f, 3f);
				break;
			}
		}
	}
}
