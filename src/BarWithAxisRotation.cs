using UnityEngine;

public class BarWithAxisRotation : MonoBehaviour 
{
	void Start () 
	{
		// add force to rotate it continuously ( force has x, y and z axis parameters)
		// only z axis is suitable for this kind of rotatoin
		gameObject.rigidbody.AddTorque(0, 0, 2000);
	}
	
}
