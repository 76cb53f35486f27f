/*
 * Exposes a static range defaulting to 2; its callbacks are empty.
 */
using UnityEngine;

public class Gravity : MonoBehaviour
{
    public static float range = 2.0f;
	
	void Start () 
	{	
	}
	
	void FixedUpdate () 
	{	
	}
}
