using UnityEngine;

public class MovingSpaceship : MonoBehaviour 
{	
	// spaceship 1 and 2
	public GameObject spaceship1;
	public GameObject spaceship2;
	
	
	/// <summary>
	/// Ship 1 waits 30 seconds and then flies for 50. The completion target is this object, so the
	/// callback is looked up on this script. Ship 2 therefore starts about 80 seconds in.
	/// </summary>
	void Start () {

		// fly first spaceship in the path specified
		iTween.MoveTo(spaceship1, iTween.Hash("path", iTweenPath.GetPath("spaceshipPath1"), "lookahead", 0.2, "delay", 30, "time", 50, "orienttopath", true, // set the onComplete method and target game object given for first spaceship
			"oncomplete", "onShip1FinishedMoving", "oncompletetarget", gameObject));
		
	}
	
	// after spaceship 1 completes travelling the path, second spaceship travels
	// in its own path
	void onShip1FinishedMoving() 
	{
		iTween.MoveTo(spaceship2, iTween.Hash("path", iTweenPath.GetPath("spaceshipPath2"), "lookahead", 0.2, "time", 40, "orienttopath", true));
	}
	
	void Update () {
	}
	
	
}
