// The scenes a Unity project would hold, built in code (no scene files): "mainMenu", then
// "level_W_L" for each level of the world data made here. Each object carries just the components
// and inspector fields its scripts use.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Register and Data both loop over WORLDS and LEVELS, so the scene names and the world data
	/// always match in count. With 2 and 3 that gives level_1_1 to level_2_3, six level scenes
	/// after the menu. GOALS sets how many goal objects each level gets.
	/// </summary>
	public const int WORLDS = 2, LEVELS = 3, GOALS = 2;

	/// <summary>Registers the scenes in build order.</summary>
	public static void Register()
	{
		Player.AddScene("mainMenu", MainMenu);
		// Levels are added world by world, so level_1_3 is followed by level_2_1, and every level
		// scene is built by the same Level method.
		for (int w = 1; w <= WORLDS; w++)
			for (int l = 1; l <= LEVELS; l++)
				Player.AddScene("level_" + w + "_" + l, Level);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent; with no
	/// parent they are world coordinates.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Each object gets its own Material, so changing one object's colour or alpha never touches
	/// another's. With visible false only the renderer is off, and the object stays active.
	/// </summary>
	static GameObject Shown(string name, float x, float y, float z, GameObject parent = null, bool visible = true)
	{
		GameObject go = Obj(name, x, y, z, parent);
		go.AddComponent<MeshRenderer>().material = new Material { name = name };
		go.renderer.enabled = visible;
		return go;
	}

	/// <summary>
	/// Every button starts at scale 2 by 2 by 1 with a BoxCollider. Callers that need another size
	/// set localScale again afterwards, as for WorldButton and PlayBackgroundButton.
	/// </summary>
	static GameObject Button(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject go = Shown(name, x, y, z, parent);
		go.transform.localScale = new Vector3(2f, 2f, 1f);
		go.AddComponent<BoxCollider>();
		return go;
	}

	static GameObject Text(string name, float x, float y, float z, GameObject parent, bool visible = true)
	{
		GameObject go = Shown(name, x, y, z, parent, visible);
		go.AddComponent<TextMesh>();
		return go;
	}

	/// <summary>
	/// A deactivated object is left out of name and tag lookups and is not drawn, and the same
	/// holds for its children, so it serves only as a template.
	/// </summary>
	static GameObject Prefab(GameObject go)
	{
		go.active = false;
		return go;
	}

	/// <summary>
	/// With orthographicSize 10, a camera at the origin sees y from -10 to 10, so panels placed
	/// below at y 25 to 34 start outside the view. Only the main camera is tagged MainCamera.
	/// </summary>
	static void AddCamera(string name, bool main)
	{
		GameObject go = Obj(name, 0f, 0f, -10f);
		go.AddComponent<Camera>().orthographicSize = 10f;
		if (main) go.tag = "MainCamera";
	}

	/// <summary>The world data prefab: 2 worlds of 3 levels, world 1 authorized.</summary>
	static GameObject Data()
	{
		// Each call builds a new inactive data object. MainMenu and Level each call it once and
		// give that same object to every script that needs it.
		GameObject data = Prefab(Obj("WorldsAndLevelsInformation", 0f, 0f, 0f));
		WorldsAndLevelInformation info = data.AddComponent<WorldsAndLevelInformation>();
		info.WorldButton = Prefab(Button("WorldButton", -6f, 30f, 0f));
		info.WorldButton.transform.localScale = new Vector3(5f, 4f, 1f);
		Shown("World_PadLock", 0f, 0f, -0.1f, info.WorldButton);
		foreach (string text in new[] { "World_Number", "World_Score", "World_Star_Score" })
			Text(text, 0f, 0f, -0.1f, info.WorldButton);
		info.LevelButton = Prefab(Button("LevelButton", -8f, 28f, 0f));
		foreach (string text in new[] { "Level", "Score" })
			Text(text, 0f, 0f, -0.1f, info.LevelButton);
		foreach (string star in new[] { "1_star", "2_star", "3_star" })
			Shown(star, 0f, -1f, -0.1f, info.LevelButton, false);
		info.Worlds = new World[WORLDS];
		for (int w = 0; w < WORLDS; w++)
		{
			LevelThreshold[] levels = new LevelThreshold[LEVELS];
			for (int l = 0; l < LEVELS; l++)
				levels[l] = new LevelThreshold { Time_threshold = 20f + 10f * l, Weight_threshold = 10f + 5f * l };
			// Only the first world (w = 0) is authorized. Material names carry the 1-based world
			// number, such as World2 and Background2.
			info.Worlds[w] = new World
			{
				WorldMaterial = new Material { name = "World" + (w + 1) }, LevelMaterial = new Material { name = "Level" },
				LevelBlockedMaterial = new Material { name = "LevelBlocked" }, BackgroundImage = new Material { name = "Background" + (w + 1) },
				IsWorldAuthorized = w == 0, LevelsNumber = levels
			};
		}
		return data;
	}

	static void MainMenu()
	{
		AddCamera("Main Camera", true);
		GameObject data = Data();
		Obj("ScoreHelpers", 0f, 0f, 0f).AddComponent<ScoreHelpers>().worldsAndLevelsInformation_prefab = data;
		GUIMainMenuManager menu = Obj("GUIMainMenuManager", 0f, 0f, 0f).AddComponent<GUIMainMenuManager>();
		menu.worldsAndLevelsInformation_prefab = data;
		// At z 10 the background lies behind everything else, which sits at z 0 or nearer the
		// camera.
		menu.BackgroundImage = Shown("BackgroundImage", 0f, 0f, 10f);
		menu.PlayBackgroundButton = Button("PlayBackgroundButton", 30f, -2f, 0f);
		menu.PlayBackgroundButton.transform.localScale = new Vector3(6f, 2f, 1f);
		Button("RateUsBackgroundButton", -10f, -7f, 0f);
		menu.GravityTitle = Shown("GravityTitle", -30f, 6f, 0f);
		menu.SheepTitle = Shown("SheepTitle", 30f, 6f, 0f);
		// The container sits at y 33.59, and its back button at local y -12 ends up at world y
		// 21.59, so both are outside the view.
		menu.WorldPanelContainer = Obj("WorldPanelContainer", 0f, 33.59455f, 0f);
		Button("WorldPanelBackButton", 10f, -12f, 0f, menu.WorldPanelContainer);
		menu.CommonObjectsLevelPanel = new[] { Prefab(Button("LevelPanelBackButton", 10f, 17f, 0f)) };
		menu.FeatureNotAvailablePanel = Obj("FeatureNotAvailablePanel", 10f, -8f, -1f);
		Button("FeatureNotAvailableGoBack", -2f, 0f, 0f, menu.FeatureNotAvailablePanel);
		Button("FeatureNotAvailableGoPlayStore", 2f, 0f, 0f, menu.FeatureNotAvailablePanel);
		menu.FacebookIcon = Button("FacebookIcon", -14f, 8f, 0f);
		menu.TwitterIcon = Button("TwitterIcon", -11f, 8f, 0f);
		menu.FacebookIcon.AddComponent<Rigidbody>().useGravity = false;
		menu.TwitterIcon.AddComponent<Rigidbody>().useGravity = false;
	}

	static void Level()
	{
		AddCamera("Main Camera", true);
		AddCamera("ZoomCamera", false);
		// Unity runs Awake inside AddComponent, so every field assigned below is set only after
		// that component's Awake.
		LevelInstance levelInstance = Obj("LevelInstance", 0f, 0f, 0f).AddComponent<LevelInstance>();
		GameObject data = Data();
		ScoreHelpers scoreHelpers = Obj("ScoreHelpers", 0f, 0f, 0f).AddComponent<ScoreHelpers>();
		scoreHelpers.levelInstance = levelInstance;
		scoreHelpers.worldsAndLevelsInformation_prefab = data;
		ObjectPool pool = Obj("ObjectPool", 0f, 0f, 0f).AddComponent<ObjectPool>();
		pool.objectPrefabs = new[] { Prefab(Shown("GoalTakenParticle", 0f, 0f, 0f)) };
		GameObject background = Shown("BackgroundImage", 0f, 0f, 10f);

		GameObject sheep = Shown("MainSphere", -8f, 0f, 0f);
		sheep.AddComponent<SheepBehavior>();
		sheep.AddComponent<Rigidbody>().useGravity = false;
		sheep.AddComponent<BoxCollider>();
		sheep.AddComponent<TrailRenderer>().enabled = false;
		for (int g = 1; g <= GOALS; g++)
		{
			// Goals are spaced 6 apart from the origin: with GOALS 2, Goal_1 is at x 0 and Goal_2
			// at x 6. The trigger colliders register the sphere's entry without blocking it.
			GameObject goal = Shown("Goal_" + g, 6f * (g - 1), 0f, 0f);
			goal.tag = "goal";
			goal.AddComponent<BoxCollider>().isTrigger = true;
			goal.AddComponent<goal>();
		}

		// Hell is an invisible trigger strip, 40 wide and 2 high, at y -12, just below the
		// camera's lower edge at -10.
		GameObject hell = Obj("Hell", 0f, -12f, 0f);
		hell.transform.localScale = new Vector3(40f, 2f, 1f);
		hell.AddComponent<BoxCollider>().isTrigger = true;
		GameObject failedPanel = Obj("FailedPanel", 0f, 30f, -5f);
		hell.AddComponent<Hell>().FailedPanel = failedPanel;
		FailLevelGUI failGUI = Obj("FailLevelGUI", 0f, 0f, 0f).AddComponent<FailLevelGUI>();
		failGUI.FailedLevelFailedText = Text("FailedLevelFailedText", 0f, 0f, 0f, failedPanel);
		failGUI.levelInstance = levelInstance;
		Button("FailedHomeButton", -3f, -5f, 0f, failedPanel);
		Button("FailedRestartButton", 3f, -5f, 0f, failedPanel);
		// PausePanel is created inline as the play button's parent and is kept in no field.
		Button("PlayButton", 0f, 0f, -0.5f, Obj("PausePanel", 36f, 0f, -5f));

		GameObject ui = Obj("UICommon", 0f, 0f, 0f);
		UICommon common = ui.AddComponent<UICommon>();
		ui.AddComponent<ControlButtons>();
		common.worldsAndLevelsInformation_prefab = data;
		common.levelInstance = levelInstance;
		common.BackgroundImage = background;
		// The restart and next buttons share one spot at z -6. Next starts as an inactive
		// template, while restart is active.
		common.ControlRestartButton = Button("ControlRestartButton", 0f, 0f, -6f);
		common.ControlNextButton = Prefab(Button("ControlNextButton", 0f, 0f, -6f));

		GameObject panel = Obj("SucceededPanel", 2.726f, 25f, -3.159473f);
		SucceedLevelGUI success = panel.AddComponent<SucceedLevelGUI>();
		SucceededActionButtons actions = panel.AddComponent<SucceededActionButtons>();
		success.levelInstance = actions.levelInstance = levelInstance;
		success.worldsAndLevelsInformation_prefab = actions.worldsAndLevelsInformation_prefab = data;
		success.RedFontMaterial = new Material { name = "RedFont" };
		success.GreenFontMaterial = new Material { name = "GreenFont" };
		// Both fields get the same text object.
		success.go_levelCleared = success.go_LevelCleared = Text("LevelCleared", 0f, 4f, -0.1f, panel);
		success.go_TotalScore = Text("TotalScore", 0f, 3f, -0.1f, panel);
		success.go_NewHighScore = Text("NewHighScore", 3f, 3f, -0.1f, panel, false);
		success.go_BestScore = Text("BestScore", 0f, 2.3f, -0.1f, panel, false);
		success.go_TimeThreshold = Text("TimeThreshold", -3f, 1.5f, -0.1f, panel);
		success.go_BestTime = Text("BestTime", 0f, 1.5f, -0.1f, panel, false);
		success.go_NewBestTimeText = Text("NewBestTimeText", 3f, 1.5f, -0.1f, panel, false);
		success.go_WeightThreshold = Text("WeightThreshold", -3f, 0.8f, -0.1f, panel);
		success.go_BestWeight = Text("BestWeight", 0f, 0.8f, -0.1f, panel, false);
		success.go_NewBestWeightText = Text("NewBestWeightText", 3f, 0.8f, -0.1f, panel, false);
		success.CompareYourScore = Text("CompareYourScore", 0f, -0.5f, -0.1f, panel);
		Button("SuccededNextButton", 3f, -3f, -0.5f, panel);
		Button("SuccededRestartButton", 0f, -3f, -0.5f, panel);
		Button("SuccededScoresButton", -3f, -3f, -0.5f, panel);
		success.go_succeededHappySheep = actions.go_succeededHappySheep = Button("TouchableMainShere", 5f, 1f, -0.5f, panel);
		success.go_succeededHappySheep.AddComponent<PackedSprite>();
		// These are the same button objects that UICommon holds, not copies.
		success.go_controlRestart = common.ControlRestartButton;
		success.go_controlNext = common.ControlNextButton;
		// The threshold images start low on the left at y -8. Their final-location objects are
		// empty markers at y 8.5, spaced 2 apart around x 0.
		success.go_Threshold_1 = Shown("Threshold_1", -12f, -8f, -4f);
		success.go_Threshold_2 = Shown("Threshold_2", -11f, -8f, -4f);
		success.go_Threshold_3 = Shown("Threshold_3", -10f, -8f, -4f);
		success.go_Threshold_1_final_location = Obj("Threshold_1_final_location", -2f, 8.5f, -4f);
		success.go_Threshold_2_final_location = Obj("Threshold_2_final_location", 0f, 8.5f, -4f);
		success.go_Threshold_3_final_location = Obj("Threshold_3_final_location", 2f, 8.5f, -4f);

		// TopScorePanel has no parent, carries the ScoreBoard, and is shared by both success
		// scripts.
		success.TopScorePanel = actions.TopScorePanel = Text("TopScorePanel", 30f, 6.597237f, -3.159473f, null);
		ScoreBoard board = success.TopScorePanel.AddComponent<ScoreBoard>();
		board.succeedLevelGUI = success;
		board.levelInstance = levelInstance;
		// EndWorldPanel is placed at y 30, above the camera's view.
		actions.EndWorldPanel = Obj("EndWorldPanel", 2.070589f, 30f, -4.785375f);
		Button("EndWorldNextButton", 0f, -2f, -0.5f, actions.EndWorldPanel);
		actions.EndDemoPanel = Obj("EndDemoPanel", -30.03681f, 4f, -4.8f);
		Button("EndDemoBackButton", -3f, -2f, -0.5f, actions.EndDemoPanel);
		Button("EndDemoPlayButton", 0f, -2f, -0.5f, actions.EndDemoPanel);
		Button("RateUs", 3f, -2f, -0.5f, actions.EndDemoPanel);
	}
}
