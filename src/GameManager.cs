/*
 * Declares empty Awake and Start callbacks, so the component does nothing.
 */
using UnityEngine;

public class GameManager : MonoBehaviour 
{
	
	void Awake () 
	{	
	}
	
	void Start () 
	{
	}

}
