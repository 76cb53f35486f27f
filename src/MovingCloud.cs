using UnityEngine;

public class MovingCloud : MonoBehaviour 
{
	public float lerpTime = 5f;
	public float lerpPosition;
	public Vector3 start, end;

	void Start () 
	{
		// start is initial position of object
		start = transform.position;

		// the destination of the cloud lies 50 units left of
		// its current x position
		end = new Vector3(transform.position.x - 50f, transform.position.y, transform.position.z);
	}
	
	/// <summary>
	/// Vector3.Lerp clamps t to 1, so the cloud lands exactly on end and the exact Equals check can
	/// match. At lerpTime 5 and 50 fps, one crossing takes about 250 frames.
	/// </summary>
	void Update () 
	{
		  // move the cloud towards the end point
		  moveTowardsEnd();
		  //if cloud reaches end point, then reset it 
		  if(transform.position.Equals(end))
		  {
		  	gameObject.transform.position = start;
			lerpPosition = 0;
			moveTowardsEnd();
		  }
	}
	
	void moveTowardsEnd()
	{
		// lerpTime, i.e., the time in which the cloud will reach end point
		// lerpPosition , i.e., the position at that time
		lerpPosition = lerpPosition + Time.deltaTime / lerpTime;
		transform.position = Vector3.Lerp(start, end, lerpPosition);
	}
}
