using UnityEngine;

// class for the restart and next level control buttons, and the pause panel's play button
public class ControlButtons : MonoBehaviour 
{
	void Update () 
	{	
		TouchPhaseEnum touchPhaseEnum;
		// when user touches the restart or next button, the matching level is loaded
		if(TouchManager.GetTouchPhase(0, out touchPhaseEnum))
		{
			switch(touchPhaseEnum)
			{
				// on touch/click begin method
				case TouchPhaseEnum.BEGAN :
					RaycastHit hit;
					Ray ray = Camera.main.ScreenPointToRay(TouchManager.getPosition);
					// check collision at ray casting point
					if (Physics.Raycast(ray, out hit))
					{
						// check if it collides with a control button game object, if yes,
						// reload the current level or load the next one
						switch(hit.collider.gameObject.name)
						{
							case "ControlRestartButton" :
							AutoFade.LoadLevel(Application.loadedLevel, 0.2f, 0.2f, Color.black);
							break;
							
							case "ControlNextButton" :
							// The next level is the next scene index in the build order.
							AutoFade.LoadLevel(Application.loadedLevel + 1, 0.2f, 0.2f, Color.black);
							break;
							
							case "PlayButton" :
							UICommon.onPlay();
							break;
						}
					}
					break;
				case TouchPhaseEnum.MOVED :
					break;
				case TouchPhaseEnum.STATIONARY :
					break;
				case TouchPhaseEnum.ENDED :
					break;
				case TouchPhaseEnum.CANCELED :
					break;
					
			}
		}
		else
		{
		}
	}
}
