/*
 * Runs the level-failed panel: a tap raycast that hits FailedHomeButton fades to the main menu,
 * and one that hits FailedRestartButton reloads the current level. Start resets the static failed
 * flag; once it is true, Update rewrites the label from levelInstance on every frame.
 */
using UnityEngine;

public class FailLevelGUI : MonoBehaviour
{
	
	public static bool failed;
	public GameObject FailedLevelFailedText;
	private TextMesh FailedText;
	public LevelInstance levelInstance;
	
	
	void Start ()
	{
		failed = false;
		// The TextMesh is cached once here so that Update does not look it up on every frame.
		FailedText = FailedLevelFailedText.GetComponent<TextMesh>();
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
							switch(hit.collider.gameObject.name)
							{
								case "FailedHomeButton" :
								Debug.Log("just before home button");
								 AutoFade.LoadLevel("mainMenu", 0.2f, 0.2f, Color.black);
								break;
								
								case "FailedRestartButton" :
								AutoFade.LoadLevel(Application.loadedLevel, 0.2f, 0.2f, Color.black);
								break;
							}
							Debug.Log(hit.collider.gameObject.name);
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

		if(failed)
		{
			// With LoadedWorld 2 and LoadedLevel 3, the label reads "Level 2-3 Failed".
			FailedText.text = "Level " + levelInstance.LoadedWorld + "-" + levelInstance.LoadedLevel + " Failed";
		}
	}
	
	
}
