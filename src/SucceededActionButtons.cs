/*
 * Handles taps on the level-success screen. Once SucceedLevelGUI.succeeded is set, each ended
 * touch is raycast from the main camera, and the hit collider's name picks the action. Most
 * buttons save progress through LevelManagement and then load a scene with AutoFade; others slide
 * panels with iTween or open a store page. A separate countdown in Update limits how often the
 * happy sheep can be shaken. Awake caches the world data before Start reads the LevelManagement
 * singleton.
 */
using UnityEngine;

public class SucceededActionButtons : MonoBehaviour {

	/// <summary>
	/// Static, so it outlives scene loads; Start sets it back to false when this component starts.
	/// </summary>
	public static bool EndDemoPanelDisplayed=false;
	private float shakeTimeDuration=3f;
	
	Vector3 mouseWorld =new Vector3(1000,1000,1000);
	LevelManagement levelManagement;

	public GameObject EndDemoPanel;
	public GameObject TopScorePanel;
	public GameObject EndWorldPanel;
	PackedSprite packedSprite;

	public GameObject go_succeededHappySheep;

	public GameObject worldsAndLevelsInformation_prefab;
	WorldsAndLevelInformation worldsAndLevelsInformation;

	
	public LevelInstance levelInstance;
	/// <summary>
	/// Cleared when the sheep is tapped and set again by Update once currentTime drops below zero,
	/// so taps during a running shake are ignored.
	/// </summary>
	private bool authorizeToClickOnSheep=true;
	float currentTime;

	// Use this for initialization
	void Start () {
		levelManagement = LevelManagement.Instance;
		currentTime=shakeTimeDuration;

		EndDemoPanelDisplayed=false;

	}
	
	void Awake() {

		// Reads the component from the assigned prefab reference; Update indexes its Worlds array
		// with LoadedWorld-1, so world numbers start at 1.
		worldsAndLevelsInformation = worldsAndLevelsInformation_prefab.GetComponent<WorldsAndLevelInformation>();
	
	}


	// Update is called once per frame
	void Update () {

		//check if the happy sheep is expanded
		if(! authorizeToClickOnSheep)
		{
			// Counts down only while tapping is blocked; with the 3 s duration, the sheep becomes
			// tappable again a little over 3 s after the tap that started the shake.
			currentTime -= Time.deltaTime;
			if(currentTime < 0){
				authorizeToClickOnSheep=true;
			}
		}

		if (SucceedLevelGUI.succeeded ){
			TouchPhaseEnum touchPhaseType;
			// Only touch 0 is read, and only its ENDED phase triggers a raycast, so every action
			// fires on release.
			if(TouchManager.GetTouchPhase(0,out touchPhaseType)){
				Ray ray;
			RaycastHit hit;

			switch(touchPhaseType){
			case TouchPhaseEnum.ENDED:
				ray=Camera.main.ScreenPointToRay(TouchManager.getPosition);
				if(Physics.Raycast(ray,out hit)){

					switch (hit.collider.gameObject.name)
					{
					case "SuccededNextButton":
						levelManagement.LevelPersistance.SaveLevel();
						
						// A LoadedLevel equal to the world's level count means the last level;
						// e.g. with 10 levels, finishing level 10 slides in the end-of-world panel
						// instead of loading the next scene.
						if (levelInstance.LoadedLevel.Equals(worldsAndLevelsInformation.Worlds[levelInstance.LoadedWorld-1].LevelsNumber.Length))
					 {
						iTween.MoveTo(TopScorePanel, iTween.Hash("position", new Vector3(26.09437f,6.597237f,-3.159477f),"time",2f) );
						iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(gameObject.transform.position.x, 21.012f, -3.159473f),"time",2f) );
						
						iTween.MoveTo(EndWorldPanel, iTween.Hash("position", new Vector3(2.070589f,4.604493f,-4.785375f),"time",2f) );
						
					}
					else
					{
						// Loads the scene with the next build index, fading out and in over half a
						// second each.
						AutoFade.LoadLevel(Application.loadedLevel+1, 0.5f, 0.5f, Color.black);
					}
						
						break;
					case "SuccededRestartButton":
						levelManagement.LevelPersistance.SaveLevel();
						AutoFade.LoadLevel(Application.loadedLevel, 0.5f, 0.5f, Color.black);
						break;
					case "SuccededScoresButton":
						Debug.Log (levelInstance.LoadedWorld);
						// Set before the scene load; being static, the flag survives the load into
						// the main menu.
						GUIMainMenuManager.goToScoresMenu = true;
						
						levelManagement.LevelPersistance.SaveLevel();
						AutoFade.LoadLevel("mainMenu", 0.5f, 0.5f, Color.black);				
						break;

					case "TouchableMainShere":
						//check that happy sheep is authorized to be clickde
						if(authorizeToClickOnSheep)
						{
							// The shake lasts shakeTimeDuration, and the same value reseeds the
							// cooldown, so the sheep cannot be shaken again mid-animation.
							iTween.ShakeScale(go_succeededHappySheep,iTween.Hash("amount",new Vector3(0.1f,0.1f,0.1f),"time",shakeTimeDuration));
							authorizeToClickOnSheep=false;
							currentTime=shakeTimeDuration;
						}
						break;
					case "EndDemoBackButton":
						// The end-demo dismissal depends on whether the score board has retrieved
						// scores: with scores, this panel and the score board both move; otherwise
						// only this panel moves.
						if(TopScorePanel.GetComponent<ScoreBoard>().isRetrievedScore()){
						iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(-1.274001f,3.762482f,-3.159473f),"time",2f) );
						iTween.MoveTo(TopScorePanel, iTween.Hash("position", new Vector3(9.752338f,6.597237f,-3.159473f),"time",2f) );}
						else
						{
							iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(2.168118f,3.762482f,-3.159473f),"time",2f) );
						}
						
						iTween.MoveTo(EndDemoPanel, iTween.Hash("position", new Vector3(-30.03681f, EndDemoPanel.transform.position.y, EndDemoPanel.transform.position.z),"time",2f) );
						break;

						case "EndDemoPlayButton":
						// Opens a store page for the package named by a GUIMainMenuManager
						// constant.
						Application.OpenURL("market://details?id="+GUIMainMenuManager.PAID_VERSION_PACKAGE);
						break;
					case "EndWorldNextButton":
						AutoFade.LoadLevel("mainMenu", 0.2f, 0.2f, Color.black); 
						break;
					case "RateUs" :
						
						Application.OpenURL("market://details?id="+GUIMainMenuManager.FREE_VERSION_PACKAGE);
						break;
						
					default:
						
						break;
					}
					// Logs every hit name, including names that no case handles.
					Debug.Log(hit.collider.gameObject.name);

				}
				
				break;
			default:
				break;
				
			}
			}
		}

	}

}
