using UnityEngine;

public class Engrenage : MonoBehaviour {
	
	// when set, the gear is stopped from rotating
	bool activateRotation = false;

	
	void Start () 
	{
		
	}
	
	void Update () 
	{	
		TouchPhaseEnum touchPhaseEnum;
		if(TouchManager.GetTouchPhase(0, out touchPhaseEnum))
		{
			switch(touchPhaseEnum)
			{
				//	on touch/click began
				case TouchPhaseEnum.BEGAN :
					RaycastHit hit;
					Ray ray = Camera.main.ScreenPointToRay(TouchManager.getPosition);

					if (Physics.Raycast(ray, out hit))
					{
							// Tapping the object named "Engrenage" only writes a log line.
							switch(hit.collider.gameObject.name)
							{
								case "Engrenage" :
								 	Debug.Log("hit engrenage");
								break;
							}
					}
					break;
				//	on touch/click mouse move
				case TouchPhaseEnum.MOVED :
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
		
		// Once set, the rigidbody is made kinematic every frame, so physics no longer turns the
		// gear. It stays kinematic unless other code clears it.
		if(activateRotation)
		{
			Debug.Log("activate rotation");
			// now the rotation stop is to be made, so set kinematic 
			// to true so that the gear doesn't rotate automatically any more
			gameObject.rigidbody.isKinematic = true;
		}
	}
	void OnTriggerEnter(Collider other) {
	 Debug.Log("OnTriggerEnter");
	 }
}
