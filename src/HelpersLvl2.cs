/*
 * Tutorial overlay for a level: advice1 rises to y 6 and an optional hand loops leftward to x -5
 * at start; when a touch ends, advice2 moves to y 50, the hand is removed, and three seconds after
 * advice2 arrives it fades out over three seconds.
 */
using System.Collections;
using UnityEngine;

// Manages the messages and graphics displayed in a level
public class HelpersLvl2 : MonoBehaviour {
	
	public GameObject advice1, advice2, hand;
	
	private void Start () {			
		iTween.MoveTo(advice1, iTween.Hash("position", new Vector3(advice1.transform.position.x, 6f, advice1.transform.position.z), "time", 3f));
		// Without a hand, only the advice objects animate.
		if(hand != null){
			iTween.MoveTo(hand, iTween.Hash("position", new Vector3(-5f, hand.transform.position.y, hand.transform.position.z), 
											"time", 3f, "looptype", iTween.LoopType.loop, "oncomplete", "onAdvice1FinishedMoving", "oncompletetarget", gameObject));
		}
	}
	
	private void Update() {
		TouchPhaseEnum touchPhaseEnum;
		if(TouchManager.GetTouchPhase(0, out touchPhaseEnum)) {
			switch(touchPhaseEnum) {
			case TouchPhaseEnum.ENDED:
				displaySecondAdvice();
				// After Destroy, Unity's null comparison reports the hand as null, so later touch
				// ends skip it.
				if(hand != null){
					Destroy(hand);
				}
				break;
			}
		}
	}

	private void displaySecondAdvice(){
		iTween.MoveTo(advice2, iTween.Hash("position", 
											new Vector3(advice2.transform.position.x, 50f, advice2.transform.position.z), 
											"time", 
											3f, 			
											"oncomplete", 
											"onAdvice2inishedMoving", 
											"oncompletetarget", 
											gameObject));
	}
	
	
	private IEnumerator onAdvice2inishedMoving () {
		yield return new WaitForSeconds (3f);
		iTween.FadeTo (advice2, 0f, 3f);
	}
}
