/*
 * Animates the sheep's face by swapping materials. While the level is not won, a moving sheep
 * shows its normal face. One that stays still counts down to a sleeping face and, until asleep,
 * blinks at random intervals. makeSheepBigger grows the sheep and its mass when called.
 */
using UnityEngine;

public class SheepBehavior : MonoBehaviour {
	private bool isSleeping;
	private bool blinking;
	private Material sleepingSheepLeftEyes ;
	private Material normalSheepFace ;

	private Material blinkingEyes;
	
	private float currentTime;
	private float currentTimerForSleeping;
	public GameObject SheepTail;
	
	private float randomEyeDurationFactor = 5f;
	private float keepEyesOpenDuration = 2f;
	private float blinkEyeDuration = 0.2f;

	private float timeBeforeSleeping = 10f;

	private void Awake (){
		normalSheepFace = Resources.Load("SheepMaterials/sheep_normal_face", typeof(Material)) as Material;
		sleepingSheepLeftEyes = Resources.Load("SheepMaterials/sheep_sleeping_left_eyes", typeof(Material)) as Material;
		blinkingEyes = Resources.Load("SheepMaterials/sheep_blinking_eyes", typeof(Material)) as Material;

	}
	// Use this for initialization
	void Start () {
		currentTime = keepEyesOpenDuration;
		currentTimerForSleeping = timeBeforeSleeping;
	}
	
	// Update is called once per frame
	void Update () {
		if(!SucceedLevelGUI.succeeded){
		// Any non-zero speed wakes the sheep and restarts the ten-second sleep countdown.
		if(gameObject.rigidbody.velocity.magnitude > 0){
			isSleeping = false;
			currentTimerForSleeping = timeBeforeSleeping;
			gameObject.renderer.material = normalSheepFace;
								
				}
		else { // sheep not moving = we start to sleep
				if(currentTimerForSleeping>0){
						currentTimerForSleeping -= Time.deltaTime;
					}
				else {
						gameObject.renderer.material = sleepingSheepLeftEyes;
						currentTimerForSleeping = timeBeforeSleeping ;
						isSleeping = true;
					}
				
				 if(currentTime > 0)
				{currentTime -= Time.deltaTime;}
				else if(!isSleeping){
					if(blinking){
						// Eyes stay open between 2 and 7 seconds (2 + [0,1] × 5) before the next
						// 0.2-second blink.
						currentTime = keepEyesOpenDuration+Random.value*randomEyeDurationFactor;
						gameObject.renderer.material = normalSheepFace;
						blinking = false;
					}
					else{
						currentTime = blinkEyeDuration;
						gameObject.renderer.material = blinkingEyes;
						blinking = true;
					}
				}
			}
		}

	}

	public void makeSheepBigger(){

		// Scale tweens up 20% over two seconds while mass jumps by 20% at once; repeated calls
		// compound, e.g. mass 1 becomes 1.2 then 1.44.
		iTween.ScaleTo(gameObject, iTween.Hash("scale",gameObject.transform.localScale*1.2f,"time",2f));//make sheep bigger.
		gameObject.rigidbody.mass = gameObject.rigidbody.mass*1.2f;
		
		
	}
}
