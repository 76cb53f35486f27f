using UnityEngine;

public class MovingBoat : MonoBehaviour {
	
	public GameObject boat;

	
	/// <summary>
	/// Needs an iTweenPath named "boatpath" in the scene; linear easing gives constant speed over
	/// 60 seconds.
	/// </summary>
	void Start () {
		// start the boat with path in editor and destination
		// also takes 60 seconds to cross or arrive
		iTween.MoveTo(boat, iTween.Hash("path", iTweenPath.GetPath("boatpath"),  "easetype", iTween.EaseType.linear, "time", 60));
	}
}
