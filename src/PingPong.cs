/*
 * Moves this object to y 1.8 and back linearly, three seconds each way, endlessly.
 */
using UnityEngine;

public class PingPong : MonoBehaviour {	
	
	void Start () {
		iTween.MoveTo(gameObject, iTween.Hash("y", 1.8f, "time", 3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
	
	void Update () {
		
	}
}
