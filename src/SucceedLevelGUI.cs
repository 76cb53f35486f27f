/*
 * Drives the level-complete screen once the static succeeded flag is true. Update calls
 * onSucceeded, whose body runs once: it computes the level score, decides which of score, time and
 * weight are new bests against the player record, counts stars from the level's weight and time
 * thresholds, writes the bests into the player record and starts the iTween animations. Those
 * animations report back through named completion callbacks that set flags. When the panel and
 * stars have settled and the score board has its scores, Update slides the score panel and this
 * panel sideways. Meanwhile the displayed score counts up from zero.
 */
using UnityEngine;
using System.Collections;

public class SucceedLevelGUI : MonoBehaviour
{
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start resets it, and SheepBehavior reads
	/// it to stop its face animation.
	/// </summary>
	public static bool succeeded = false;
	private bool showSuceeded = true;
	/// <summary>
	/// Set by the first SaveState call so the player record is written only once.
	/// </summary>
	private bool savedState = false;
	private bool newTimeHighScore = false;
	private bool newWeightHighScore = false;
	private bool newHighScore = false;
	private LevelManagement levelManagement;
	public LevelInstance levelInstance;
	private int selectedButton = 0;
	private PackedSprite packedSprite;
	private bool animationPlayed = false;
	private bool move_1;
	private bool move_2 ;
	private bool onSucceededDone;
	private bool TopScorePanelFinishedMoving;
	private bool starsFinishedMoving ;
	
	private GameObject go_sheep;

	public Material RedFontMaterial ;
	public Material GreenFontMaterial;
	private Material happySheepMaterial ;
	private Material yellowStarMaterial ;

	public GameObject TopScorePanel;
	public GameObject CompareYourScore;
	public GameObject go_levelCleared;
	public GameObject go_TimeThreshold;
	public GameObject go_WeightThreshold;
	public GameObject go_BestTime;
	public GameObject go_BestWeight;
	public GameObject go_BestScore;
	public GameObject go_TotalScore;
	public GameObject go_NewHighScore;
	public GameObject go_LevelCleared;

	public GameObject go_NewBestTimeText;
	public GameObject go_NewBestWeightText;

	public GameObject go_controlRestart;
	public GameObject go_controlNext;
	
	public GameObject go_succeededHappySheep;

	public GameObject go_Threshold_1_final_location;
	public GameObject go_Threshold_2_final_location;
	public GameObject go_Threshold_3_final_location;

	public GameObject go_Threshold_1;
	public GameObject go_Threshold_2;
	public GameObject go_Threshold_3;

	/// <summary>
	/// Starts at one star; verifyChallenges adds one for meeting the weight threshold and one for
	/// the time threshold, giving 1 to 3.
	/// </summary>
	private int gainedStars = 1;
	private bool succeededMovePanel = true;
	/// <summary>
	/// Distance this panel slides left once the top score panel comes in.
	/// </summary>
	private static float MOVE_LEFT_PANEL = 4.0f;

	public GameObject ZoomCamera ;
	
	private static Vector3[]happyPath ;
	private Vector3[]threshold_1_Path ;
	private Vector3[]threshold_2_Path;
	private Vector3[]threshold_3_Path;
	

	private float totalScoreLevel = 0f;
	/// <summary>
	/// Seconds since success, used to count the displayed score up over interpolateScoreDuration.
	/// </summary>
	private float t = 0.0f;
	private float interpolateScoreDuration = 4f;

	private float bestScore = 0f;
	/// <summary>
	/// Stays 0 when the record has no entry for this level, so any positive score then counts as a
	/// new best.
	/// </summary>
	private float bestScoreFromPlayerRecord ;

	private ScoreHelpers scoreHelpers;

	public GameObject worldsAndLevelsInformation_prefab;
	private WorldsAndLevelInformation worldsAndLevelsInformation;
	private string inputName;

	
	//==================================================================
	private void Awake(){

		move_1 = true;
		move_2 = true;
		onSucceededDone = false;
		TopScorePanelFinishedMoving= false;

		// Objects are looked up by scene name; Awake runs before Start, so Start can read
		// go_sheep's position. The found camera replaces whatever was assigned to ZoomCamera.
		ZoomCamera = GameObject.Find("ZoomCamera");
		happySheepMaterial = Resources.Load("SheepMaterials/sheep_ear-up_laught", typeof(Material)) as Material;
		yellowStarMaterial = Resources.Load("Stars/Materials/Star_yellow", typeof(Material)) as Material;
		
		go_sheep = GameObject.Find("MainSphere");
		// The happy sheep sprite comes from the PackedSprite component on go_succeededHappySheep
		// and is used by startSheepAnimation.
		packedSprite = go_succeededHappySheep.GetComponent("PackedSprite") as PackedSprite;
		worldsAndLevelsInformation = worldsAndLevelsInformation_prefab.GetComponent<WorldsAndLevelInformation>();
		scoreHelpers = (ScoreHelpers)GameObject.Find("ScoreHelpers").GetComponent(typeof(ScoreHelpers));


	}
	//==================================================================
	private void Start()
	{
		// succeeded is static and would otherwise keep its value when the scene is reloaded.
		succeeded = false;
		savedState = false;
		newTimeHighScore = false;
		newWeightHighScore = false;
		newHighScore = false;
		levelManagement = LevelManagement.Instance;

		// Each path starts where its object is, passes three random waypoints (x in -10..15, y in
		// -2..10) and ends at its final spot, so every run flies a different curve.
		happyPath = new Vector3[]{go_sheep.transform.localPosition,
			new Vector3(Random.Range(-10f,15f), Random.Range(-2f,10f), -3.547376f),
			new Vector3(Random.Range(-10f,15f), Random.Range(-2f,10f), -3.547376f),
			new Vector3(Random.Range(-10f,15f), Random.Range(-2f,10f), -3.547376f),
			new Vector3(1.69406f, 9.25f, -3.547376f)};

		threshold_1_Path = new Vector3[]{go_Threshold_1.transform.position,
			new Vector3(Random.Range(-10f,15f), Random.Range(-2f,10f), go_Threshold_1.transform.position.z),
			new Vector3(Random.Range(-10f,15f), Random.Range(-2f,10f), go_Threshold_1.transform.position.z),
			new Vector3(Random.Range(-10f,15f), Random.Range(-2f,10f), go_Threshold_1.transform.position.z),
			go_Threshold_1_final_location.transform.position};

		threshold_2_Path = new Vector3[]{go_Threshold_2.transform.position,
			new Vector3(Random.Range(-10f,15f), Random.Range(-2f,10f), go_Threshold_1.transform.position.z),
			new Vector3(Random.Range(-10f,15f), Random.Range(-2f,10f), go_Threshold_1.transform.position.z),
			new Vector3(Random.Range(-10f,15f), Random.Range(-2f,10f), go_Threshold_1.transform.position.z),
			go_Threshold_2_final_location.transform.position};

		threshold_3_Path = new Vector3[]{go_Threshold_3.transform.position,
			new Vector3(Random.Range(-10f,15f), Random.Range(-2f,10f), go_Threshold_1.transform.position.z),
			new Vector3(Random.Range(-10f,15f), Random.Range(-2f,10f), go_Threshold_1.transform.position.z),
			new Vector3(Random.Range(-10f,15f), Random.Range(-2f,10f), go_Threshold_1.transform.position.z),
			go_Threshold_3_final_location.transform.position};


		//if the percistance has loaded stuff or not
		if(levelManagement.PlayerRecord.worldRecords.ContainsKey(levelInstance.LoadedWorld)
		   && levelManagement.PlayerRecord.worldRecords[levelInstance.LoadedWorld].levels.ContainsKey(levelInstance.LoadedLevel)){

			Debug.Log("contains this level");
			bestScoreFromPlayerRecord = scoreHelpers.getBestScoreForCurrentLevelFromPlayerRecord();
				}
	
		} 
	//==================================================================
	private void onSucceeded(){
		
		// Update calls this every frame after success, so this guard makes the whole sequence run
		// once.
		if(!onSucceededDone){
			// Restores normal gravity if it was left inverted, before the sheep is animated.
			if(Physics.gravity.Equals(RevertGravity.INVERTED_GRAVITY_VECTOR)){
				Physics.gravity = RevertGravity.NORMAL_GRAVITY_VECTOR;
			}
			meshRenderer.enableDrawing = false;
			meshRenderer.draggingSheep = false;
			ZoomCamera.camera.enabled = false;
			// The score comes from the time since level load and the drawn line weight; it must be
			// computed before checkNewHighScore compares it.
			totalScoreLevel = scoreHelpers.getTotalPoints(levelInstance.LoadedWorld,levelInstance.LoadedLevel,Time.timeSinceLevelLoad,UICommon.totalWeightLine);
			// Order matters: setNewHighScore sets the time and weight flags, checkNewHighScore
			// then overrides newHighScore from the score alone, verifyChallenges counts the stars
			// that assignStarsMaterial colours, and SaveState reads all the flags.
			setNewHighScore();
			checkNewHighScore();
			verifyChallenges();
			assignStarsMaterial();

				if(!savedState){
				Debug.Log ("saving state");
				savedState = SaveState();
			}
			//For colorize each row on the topscore panel we set here wether or not is new highscore
			if(newHighScore){
				// Records are indexed directly here, without the ContainsKey checks used
				// elsewhere, after SaveState has called SanityLevelCheck for this level.
				levelManagement.PlayerRecord.worldRecords[levelInstance.LoadedWorld].levels[levelInstance.LoadedLevel].Shared_score = false;
			}
		
		if(move_1){
			if(go_sheep != null){
				// The sheep switches to its happy face before it starts to fly.
				go_sheep.GetComponent<MeshRenderer>().material = happySheepMaterial;
				StartCoroutine(onFinishedMoved1());
				
			}
			move_1 = false;
		}
		
		if(succeededMovePanel){
			// Restart slides to y 15 and Next to y -7 over three seconds.
			iTween.MoveTo (go_controlRestart,iTween.Hash("position",new Vector3(go_controlRestart.transform.position.x,15,go_controlRestart.transform.position.z),"time",3f));
			iTween.MoveTo (go_controlNext,iTween.Hash("position",new Vector3(go_controlNext.transform.position.x,-7,go_controlNext.transform.position.z),"time",3f));

			// This panel moves to y 3.76 with a bounce ease after a one-second delay; iTween calls
			// the oncomplete method by name on oncompletetarget, so renaming
			// onTopScorePanelFinishedMoving breaks the hand-off back to Update.
			iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(gameObject.transform.position.x,3.762482f,gameObject.transform.position.z),"time",2f
			                                     ,"delay",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","onTopScorePanelFinishedMoving","oncompletetarget",gameObject));
			succeededMovePanel = false;
		}

		// Shows world and level as numbers, e.g. world 2 level 3 gives Level 2-3 Cleared.
		go_levelCleared.GetComponent<TextMesh>().text = "Level "+levelInstance.LoadedWorld+"-"+levelInstance.LoadedLevel+" Cleared";
		onSucceededDone = true;
	}
}

	private bool isLevelBought(){
		// A stored best time of exactly 0 returns true, and setNewHighScore then treats every
		// result as a new best.
		return scoreHelpers.getBestTimeFromPlayerRecord().Equals(0f)?true:false;
	}

	/// <summary>
	/// Lower is better for both time and weight. When the world or level is missing from the
	/// record, or its best time is 0, everything is marked new. Otherwise time and weight are each
	/// compared strictly against their stored bests, and a tie or worse shows the stored value
	/// instead.
	/// </summary>
	private void setNewHighScore(){
		if(levelManagement.PlayerRecord.worldRecords.ContainsKey(levelInstance.LoadedWorld)){
			if(levelManagement.PlayerRecord.worldRecords[levelInstance.LoadedWorld].levels.ContainsKey(levelInstance.LoadedLevel)){
				Debug.Log ("levelManagement.PlayerRecord.wordRecords[levelInstance.LoadedWorld].levels.ContainsKey(levelInstance.LoadedLevel");
							//in case the level is not buyed yet both wil be 0
							if(isLevelBought()){
								setHighScores();
							}
							else{
								if(Time.timeSinceLevelLoad < scoreHelpers.getBestTimeFromPlayerRecord() ){
									Debug.Log("new best time detected detected");
									go_NewBestTimeText.renderer.enabled=true;
									newTimeHighScore = true;

								}else{

									Debug.Log("no best time detected detected, but display the best from the file");
									Debug.Log(levelManagement.PlayerRecord.worldRecords[levelInstance.LoadedWorld].levels[levelInstance.LoadedLevel].Time);
									go_BestTime.renderer.enabled = true;
									// Rounded to two decimals, e.g. a stored 12.3456 shows as
									// Best: 12.35s.
									go_BestTime.GetComponent<TextMesh>().text= "Best: "+System.Math.Round( scoreHelpers.getBestTimeFromPlayerRecord() ,2)+ "s";
									newTimeHighScore = false;
								}
								
								//Weight
								if(UICommon.totalWeightLine < scoreHelpers.getBestWeightFromPlayerRecord()){
									Debug.Log("new best weight detected detected");
									go_NewBestWeightText.renderer.enabled = true;
									newWeightHighScore = true;
								}else{
									// The drawn weight is not below the stored best, so the stored
									// value shows with three decimals, e.g. 1.23456 shows as Best:
									// 1.235kg.
									go_BestWeight.GetComponent<TextMesh>().text = "Best: "+System.Math.Round(scoreHelpers.getBestWeightFromPlayerRecord(),3)+"kg";
									go_BestWeight.renderer.enabled = true;
									newWeightHighScore = false;
								}
								
								
							}
						
				

			}else{
				//the level does not exist yet in the world
				Debug.Log(" level does not exist ");
				setHighScores();
			}
		}else{
			Debug.Log(" world does not exist ");
			//Just needed the when he choose the world and level by file we do not have new highscore neither we note
			//the completion of the level here and the level does no appear into playerrecord, we need to note it here
		
				setHighScores();
		
		}

		Debug.Log("go_NewBestTime"+newTimeHighScore);
		Debug.Log("newWeightHighScore"+newWeightHighScore);

	}
	//==================================================================
	private void setHighScores(){
		newHighScore = true;
		newTimeHighScore = true;
		newWeightHighScore = true;
		go_NewBestTimeText.renderer.enabled = true;
		go_NewBestWeightText.renderer.enabled = true;
		go_NewHighScore.renderer.enabled = true;
	}
	//==================================================================
	public bool isSaved(){
		return savedState;
	}
	//==================================================================
	private void Update()
	{
		// Escape works only after success; the level state is saved before fading to the main
		// menu.
		if (Input.GetKeyDown(KeyCode.Escape) && succeeded){
			Debug.Log("loading mainmenu");
			levelManagement.LevelPersistance.SaveLevel();
			AutoFade.LoadLevel("mainMenu",.5f,.5f,Color.black);
		}
		
		if(succeeded && showSuceeded){
			onSucceeded();
		}

		if(succeeded){
			t += Time.deltaTime;
			// Lerp clamps t/4 at 1, so the text reaches the full score after four seconds; e.g. a
			// score of 200 reads 50 after one second.
			go_TotalScore.GetComponent<TextMesh>().text = "Score: "+System.Math.Round(Mathf.Lerp(0,totalScoreLevel, t/interpolateScoreDuration),1);

		}

			// The panel callback, the stars callback and the score board must all be ready;
			// clearing TopScorePanelFinishedMoving makes these moves start once.
			if(succeeded && TopScorePanelFinishedMoving && starsFinishedMoving && TopScorePanel.GetComponent<ScoreBoard>().isRetrievedScore()){
				
				iTween.MoveTo(TopScorePanel,iTween.Hash("position",new Vector3(9.752338f,TopScorePanel.transform.position.y,TopScorePanel.transform.position.z),"time",2f));
				// Moves this panel left by MOVE_LEFT_PANEL from wherever it is, while the top
				// score panel slides to x 9.75.
				iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(gameObject.transform.position.x-MOVE_LEFT_PANEL,gameObject.transform.position.y,gameObject.transform.position.z),"time",2f));
				TopScorePanelFinishedMoving = false;

			}
	}
	//==================================================================
	//after the sheep moved along its path, it is hidden and stops moving
	private void onFinishedMoved2(){
		go_sheep.GetComponent<TrailRenderer>().enabled = false;
		go_sheep.rigidbody.isKinematic = true;
		go_sheep.gameObject.renderer.enabled = false;
		
	}

	//====================================================================
	private void OnDrawPathGizmos (){
		iTween.DrawPath(iTweenPath.GetPath("WonLevel2"));
	}
	//====================================================================
	//after a short wait the sheep flies along its path and the stars move to their places
	private IEnumerator onFinishedMoved1(){
		yield return new WaitForSeconds(1f);
		if(move_2){
			// Trigger, so the sheep passes through colliders on its way; onFinishedMoved2 runs
			// when the four-second path ends.
			go_sheep.collider.isTrigger = true;
			go_sheep.GetComponent<TrailRenderer>().enabled = true;
			iTween.MoveTo(go_sheep,iTween.Hash("path",happyPath,"time",4f,"oncomplete","onFinishedMoved2","oncompletetarget",gameObject));

			// Fades over the same four seconds as the path.
			iTween.FadeTo (go_sheep, 0, 4f);

			move_2 = false;
		}
		
		if(!starsFinishedMoving){
			// Only the first star reports completion; all three take two seconds, so its callback
			// stands for all of them.
			iTween.MoveTo(go_Threshold_1,iTween.Hash("path",threshold_1_Path,"time",2f,"oncomplete","onStarsFinishedMoving","oncompletetarget",gameObject));
			iTween.MoveTo(go_Threshold_2,iTween.Hash("path",threshold_2_Path,"time",2f));
			iTween.MoveTo(go_Threshold_3,iTween.Hash("path",threshold_3_Path,"time",2f));
		}
		
	}
	//====================================================================
	private void onStarsFinishedMoving(){
		// Read by Update as one of the conditions for sliding the panels.
		starsFinishedMoving = true;
	}
	//====================================================================
	private void onTopScorePanelFinishedMoving(){
		TopScorePanelFinishedMoving = true;
	}
	//====================================================================
	public bool isSucceededDone(){
		return onSucceededDone;
	}
	//====================================================================
	private void  assignStarsMaterial(){
		Debug.Log("assign stars material"+totalScoreLevel);
		// Each count colours that many stars yellow, from the first upward; other counts change
		// nothing.
		if(gainedStars.Equals(1)){
			go_Threshold_1.renderer.material = yellowStarMaterial;
		}
		if(gainedStars.Equals(2)){
			go_Threshold_1.renderer.material = yellowStarMaterial;
			go_Threshold_2.renderer.material = yellowStarMaterial;
		}
		if(gainedStars.Equals(3)){
			go_Threshold_1.renderer.material = yellowStarMaterial;
			go_Threshold_2.renderer.material = yellowStarMaterial;
			go_Threshold_3.renderer.material = yellowStarMaterial;
		}
	}
	//====================================================================
	private void verifyChallenges(){
		string comparator;
		//weight
		
		if(UICommon.totalWeightLine > worldsAndLevelsInformation.Worlds[levelInstance.LoadedWorld-1].LevelsNumber[levelInstance.LoadedLevel-1].Weight_threshold){
			comparator = " > ";
			go_WeightThreshold.GetComponent<MeshRenderer>().material = RedFontMaterial;
		}
		else if(UICommon.totalWeightLine.Equals( worldsAndLevelsInformation.Worlds[levelInstance.LoadedWorld-1].LevelsNumber[levelInstance.LoadedLevel-1].Weight_threshold )) { 
			comparator = " = ";
			go_WeightThreshold.GetComponent<MeshRenderer>().material = GreenFontMaterial;
			gainedStars++;
		}
		else {
			comparator = " < ";
			go_WeightThreshold.GetComponent<MeshRenderer>().material = GreenFontMaterial;
			gainedStars++;
		}
		
		go_WeightThreshold.GetComponent<TextMesh>().text = comparator+worldsAndLevelsInformation.Worlds[levelInstance.LoadedWorld-1].LevelsNumber[levelInstance.LoadedLevel-1].Weight_threshold+"kg";
		
		//time
		if(Time.timeSinceLevelLoad >= worldsAndLevelsInformation.Worlds[levelInstance.LoadedWorld-1].LevelsNumber[levelInstance.LoadedLevel-1].Time_threshold) {
			comparator = " > ";
			go_TimeThreshold.renderer.material = RedFontMaterial;
		}	
		else { 
			comparator = " < ";
			go_TimeThreshold.renderer.material = GreenFontMaterial;
			gainedStars++;
		}
		
		go_TimeThreshold.GetComponent<TextMesh>().text = comparator+worldsAndLevelsInformation.Worlds[levelInstance.LoadedWorld-1].LevelsNumber[levelInstance.LoadedLevel-1].Time_threshold+"s";
		
	}
	//====================================================================
	private void startSheepAnimation(){
		Debug.Log ("sheeeeeeeeee");
		// Guarded so the happy sheep animation plays once.
		if(!animationPlayed){
			packedSprite.PlayAnim("HappySheepAnimation2");
			animationPlayed = true;
		}
	}
	//====================================================================
	public float getBestScoreEver(){
		return bestScore;
	}
	//====================================================================
	private bool isTimeAndWeightHighScore(){
		return newTimeHighScore && newWeightHighScore;	
	}
	//====================================================================
	private bool isTimeHighScoreOnly(){
		return newTimeHighScore && !newWeightHighScore;	
	}
	//====================================================================
	private bool isWeightHighScoreOnly(){
		return !newTimeHighScore && newWeightHighScore;	
	}
	//====================================================================
	private bool notOverAnyHighScore(){
		return !newTimeHighScore && !newWeightHighScore ;	
	}
	//====================================================================
	private bool atLeastOneNewHighScoreDetected(){
		return isTimeHighScoreOnly() || isWeightHighScoreOnly();
	}
	//====================================================================
	private void checkNewHighScore(){
		//if score is higher
		if(totalScoreLevel > bestScoreFromPlayerRecord ){
			bestScore = totalScoreLevel;
			newHighScore = true;
			go_NewHighScore.renderer.enabled = true;
		}
		else{
			//if we are under the highscore in the file we keep the one from the file
			bestScore = bestScoreFromPlayerRecord;
			newHighScore = false;
			go_NewHighScore.renderer.enabled = false;
			go_BestScore.renderer.enabled = true;
			go_BestScore.GetComponent<TextMesh>().text = "Best: "+System.Math.Round(bestScoreFromPlayerRecord,1);
		

		}
	}
	//====================================================================
	private bool SaveState(){
		Debug.Log ("save state");
		scoreHelpers.SanityLevelCheck(levelInstance.LoadedWorld,levelInstance.LoadedLevel);
		if(newHighScore){
			Debug.Log ("newHighScore");
			levelManagement.PlayerRecord.worldRecords[levelInstance.LoadedWorld].levels[levelInstance.LoadedLevel].Score = totalScoreLevel ;
		}
		if(isTimeAndWeightHighScore()){
			Debug.Log ("newTimeHighScore && newWeightHighScore");
			levelManagement.PlayerRecord.worldRecords[levelInstance.LoadedWorld].levels[levelInstance.LoadedLevel].Time = Time.timeSinceLevelLoad ;
			levelManagement.PlayerRecord.worldRecords[levelInstance.LoadedWorld].levels[levelInstance.LoadedLevel].Weight = UICommon.totalWeightLine;
		}else if(isTimeHighScoreOnly()){
			Debug.Log ("newTimeHighScore && !newWeightHighScore");
			levelManagement.PlayerRecord.worldRecords[levelInstance.LoadedWorld].levels[levelInstance.LoadedLevel].Time = Time.timeSinceLevelLoad ;
			
		}else if(isWeightHighScoreOnly()){
			Debug.Log ("!newTimeHighScore && newWeightHighScore");
			levelManagement.PlayerRecord.worldRecords[levelInstance.LoadedWorld].levels[levelInstance.LoadedLevel].Weight = UICommon.totalWeightLine;
		}
		return true;
	}
	//==============================================================================
	private delegate void GUIMethod();
}
