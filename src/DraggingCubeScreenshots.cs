/*
 * Spins this object and lets drags rotate it once the end-demo panel is shown. Each frame, Update
 * checks SucceededActionButtons.EndDemoPanelDisplayed. While it is true, Update calls
 * onStartRotatingCube, whose rotatingStarted guard starts the looping iTween spin only once.
 */
using UnityEngine;

public class DraggingCubeScreenshots : MonoBehaviour {
	
	public float multiplier = 10.0f;
	public float speed = 5.0f;
	private bool rotatingStarted;
	
	void Start ()
	{
	}
	
	private void onStartRotatingCube()
	{
		if(!rotatingStarted)
		{
			iTween.RotateBy(gameObject, iTween.Hash("amount", new Vector3(0, 90, 0), "speed", 5, "looptype", iTween.LoopType.loop));
			rotatingStarted = true;
		}
	}
	
	void Update ()
	{
		
		if(SucceededActionButtons.EndDemoPanelDisplayed)
		{
			onStartRotatingCube();
			TouchPhaseEnum touchPhaseEnum;
			if(TouchManager.GetTouchPhase(0, out touchPhaseEnum))
			{
				switch(touchPhaseEnum)
				{
					//	on touch/click began
					case TouchPhaseEnum.BEGAN :
						break;
					//	on touch/click mouse move
					case TouchPhaseEnum.MOVED :
						// Mouse Y tilts the object about world X and negated Mouse X turns it
						// about world Y, so a 0.5 axis delta with multiplier 10 gives 5 degrees.
						transform.Rotate(Input.GetAxis("Mouse Y") * multiplier, -Input.GetAxis("Mouse X") * multiplier, 0, Space.World);
						break;
					//	on touch/click stationary
					case TouchPhaseEnum.STATIONARY :
						break;
					//	on touch/click ended
					case TouchPhaseEnum.ENDED :
						break;
					//	on touch/click cancelled
					case TouchPhaseEnum.CANCELED :
						break;
				}
			}
			else
			{
			}
		}
	}
}
