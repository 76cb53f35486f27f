/*
 * Runs the in-level HUD and level state. Start resets the static score counters and starts a timed
 * score countdown. OnGUI draws elapsed time, line weight and level number. Update watches for
 * success (all goals eaten), failure (Hell.failed) and pause. Static members let other scripts
 * report eaten goals, change the score, and pause or resume; pause and failure freeze
 * Time.timeScale and turn off line drawing. Success and failure both stop the countdown and freeze
 * the displayed time.
 */
using UnityEngine;

public class UICommon : MonoBehaviour {

	/// <summary>
	/// Static, so any script can read or change it and it persists across scene loads, which is why
	/// Start resets it for each level.
	/// </summary>
	public static float scoreValue;

	public static int eatenGoals;
	
	public static int totalLineDrawn;
	
	public static float totalWeightLine;
	
	public static int INITIAL_SCORE = 1000;
	
	public GUISkin UICommonSkin;

	public GUIStyle weightStyle;
	public GUIStyle timeStyle;

	public Texture replayTexture;
	public Texture pauseTexture;

	public GUIStyle guistyle;

	public static bool isPaused;
	public static bool isPlayButtonPressed;
	
	int numberOfGoals;

	public GameObject BackgroundImage;

	public GameObject DrawingLine;

	public Texture weightIcon;
	public Texture TimeIcon;

	GameObject pausePanel;
	
	bool succeededDone = false;

	float timeFinished;

	public GameObject worldsAndLevelsInformation_prefab;
	WorldsAndLevelInformation worldsAndLevelsInformation;

	bool coroutineSucceededDone = false;
	bool coroutineFailedDone = false;

	LevelManagement levelManagement;

	public LevelInstance levelInstance;
	public GameObject ControlNextButton;

	public GameObject ControlRestartButton;
	
	void Awake() {

		worldsAndLevelsInformation = worldsAndLevelsInformation_prefab.GetComponent<WorldsAndLevelInformation>();

		// Counted once in Awake, so goals added later are not counted, and a level with no goals
		// succeeds on the first Update.
		numberOfGoals=GameObject.FindGameObjectsWithTag("goal").Length;

		pausePanel = GameObject.Find("PausePanel");
		
		levelManagement = LevelManagement.Instance;
		
	}
	
	// Use this for initialization
	void Start () {

		ScreenPlacementExtension.ScreenPlacement(ControlRestartButton, ScreenPosition.UpperRight, new Vector2(Screen.width*0.04f, Screen.height*0.08f));

		// The Next button is shown only when the player record already holds this world and level.
		if(levelManagement.PlayerRecord.worldRecords.ContainsKey(levelInstance.LoadedWorld) && levelManagement.PlayerRecord.worldRecords[levelInstance.LoadedWorld].levels.ContainsKey(levelInstance.LoadedLevel))
		{
		Debug.Log("UI common : level exist");
		ControlNextButton.active = true;
			ScreenPlacementExtension.ScreenPlacement(ControlNextButton, ScreenPosition.LowerRight, new Vector2(Screen.width*0.04f, Screen.height*0.08f));
		}

		BackgroundImage.GetComponent<MeshRenderer>().material=worldsAndLevelsInformation.Worlds[levelInstance.LoadedWorld-1].BackgroundImage;
		
		//set score value to INITIAL
		totalLineDrawn = 0;
		eatenGoals = 0;
		totalWeightLine = 0;
		scoreValue = INITIAL_SCORE;
		
		// Starts after 0.5 s and ticks every 0.2 s, i.e. 5 points per second: from 1000, the score
		// reaches 0 after about 200 s unless decrementScore lowers it sooner.
		InvokeRepeating("DecrementScoreContinuously", 0.5f, 0.2f);

		
	}
	
	void OnGUI() {
		GUI.skin = UICommonSkin;
		
		GUILayout.BeginArea (new Rect(0, 0, 100, 200));
		GUILayout.BeginVertical();
	 		
			GUILayout.BeginHorizontal();
				GUILayout.Label (TimeIcon);
			// After success or failure the label shows the frozen finish time; otherwise it shows
			// live time rounded to one decimal, e.g. 12.345 becomes 12.3s.
			if(SucceedLevelGUI.succeeded || FailLevelGUI.failed)
				GUILayout.Label (System.Math.Round(timeFinished, 1) + "s", timeStyle);
			else
				GUILayout.Label (System.Math.Round(Time.timeSinceLevelLoad, 1) + "s", timeStyle);
			GUILayout.EndHorizontal();
		  		
			GUILayout.BeginHorizontal();
				GUILayout.Label (weightIcon);
				GUILayout.Label (totalWeightLine + "kg", weightStyle);
			GUILayout.EndHorizontal();
		
		GUILayout.EndVertical();
		GUILayout.EndArea();

		GUILayout.BeginArea (new Rect(0, Screen.height-23, 100, 100));
		GUILayout.Label ("Level : "+ levelInstance.LoadedWorld + "-" + levelInstance.LoadedLevel);
		GUILayout.EndArea();
	}
	
	public static void onFailed() {
		meshRenderer.enableDrawing = false;
		// A timeScale of 0 stops physics and scaled time until onPlay restores it to 1.
		Time.timeScale = 0;
	}

	public static void onPause() {
		meshRenderer.enableDrawing = false;
		isPaused = true;
		isPlayButtonPressed = false;
		Time.timeScale = 0;
	}

	public static void onPlay() {
		meshRenderer.enableDrawing = true;
		isPaused = false;
		isPlayButtonPressed = true;
		Time.timeScale = 1;
	}
	void Update () {

		if(numberOfGoals == eatenGoals)
		{
			// The first matching frame starts the success routine and sets coroutineSucceededDone;
			// later frames fall to the else branch, so success is triggered only once per level.
			if(!succeededDone && !coroutineSucceededDone) {
				StartCoroutine ("suceeded");
				coroutineSucceededDone = true;
			}
			else {
				succeededDone = true;
			}
		}
		if(Hell.failed && !coroutineFailedDone) {
			StartCoroutine ("failed");
			coroutineFailedDone = true;
		}
		
		//pause
		if(Input.GetKeyDown(KeyCode.Escape) && !SucceedLevelGUI.succeeded && !FailLevelGUI.failed) {
			onPause();
		}
		
		if ( isPaused == true ) {
			// ignoretimescale lets this tween move while onPause holds timeScale at 0; the tween
			// is reissued every frame while isPaused stays true.
			iTween.MoveTo(pausePanel, iTween.Hash("position", new Vector3(1.914185f,pausePanel.transform.position.y,pausePanel.transform.position.z), "time", 2f, "ignoretimescale" , true));
		}
		
		
		if(isPlayButtonPressed){
			
			// Slides the pause panel off screen after onPlay, using scaled time since timeScale is
			// back to 1.
			iTween.MoveTo(pausePanel, iTween.Hash("position", new Vector3(36.0072f,pausePanel.transform.position.y,pausePanel.transform.position.z),"time",2f) );
		}
		
	}
	
	void DecrementScoreContinuously() {
		// Stops the repeating call once the score is exactly zero.
		if(scoreValue == 0){
			CancelInvoke("DecrementScoreContinuously");
		}else{
			scoreValue = scoreValue-1;
		}
	}
	public static void incrementEatenGoal(){
		eatenGoals++;
	}
	
	void suceeded() {
		CancelInvoke("DecrementScoreContinuously");
		SucceedLevelGUI.succeeded = true;
		// Captured here so OnGUI keeps showing the time at completion.
		timeFinished = Time.timeSinceLevelLoad;
	}
	 
	void failed() {
		CancelInvoke("DecrementScoreContinuously");
		FailLevelGUI.failed = true;
		meshRenderer.enableDrawing = false;
		timeFinished = Time.timeSinceLevelLoad;
	}

	public static void decrementScore(float score) {
		// Adds the argument, so a negative value lowers the score; the result is clamped at zero,
		// e.g. 5 + (-8) gives 0.
		scoreValue = scoreValue+score ;
		if(scoreValue <= 0) {
			scoreValue = 0;
		}
	}

}
