/*
 * Runs levels to success and checks the success screen: score, stars, thresholds and best marks,
 * the saved record, the panel animations, its buttons, and the end-world and end-demo panels.
 * Succeed eats both goals 0.1 s after load, and OnSuccessScreen then waits 6 s so the panels have
 * finished moving in.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SuccessTests : GameTest
{
	static void Succeed(string level)
	{
		Load(level);
		// The short run lets the level set itself up before the goals are eaten.
		Player.Run(0.1f);
		Enter("MainSphere", "Goal_1");
		Enter("MainSphere", "Goal_2");
	}

	static void OnSuccessScreen(string level)
	{
		Succeed(level);
		Player.Run(6f);
	}

	static string SaveFile { get { return Path.Combine(Application.persistentDataPath, "savedData.dat"); } }

	[Fact]
	public void SuccessScreenScoresStarsSavesAndAnimates()
	{
		Succeed("level_1_1");
		float left = UICommon.scoreValue, time = Time.timeSinceLevelLoad;
		// The final score is the score left, plus the whole seconds under 20, plus 10. For
		// example, 987 left at 2.1 s gives 987 + 17 + 10 = 1014, since the cast truncates 17.9 to
		// 17.
		float total = left + (int)(20f - time) + 10f;
		Player.Run(6f);
		Assert.Equal("Level 1-1 Cleared", Text(Find("LevelCleared")));
		Assert.Equal("Score: " + total, Text(Find("TotalScore")));
		// A first clear sets new bests for score, time and weight. Under 20 s the time threshold
		// is green and all three stars turn yellow.
		Assert.True(Find("NewHighScore").renderer.enabled && Find("NewBestTimeText").renderer.enabled && Find("NewBestWeightText").renderer.enabled);
		Assert.Equal(" < 20s", Text(Find("TimeThreshold")));
		Assert.Equal("GreenFont", Find("TimeThreshold").renderer.material.name);
		Assert.Equal(" < 10kg", Text(Find("WeightThreshold")));
		foreach (string star in new[] { "Threshold_1", "Threshold_2", "Threshold_3" })
			Assert.Equal("Stars/Materials/Star_yellow", Find(star).renderer.material.name);
		Assert.Equal(Find("Threshold_3_final_location").transform.position, Find("Threshold_3").transform.position);
		// The saved record holds the total and the clock value at the moment of success.
		LevelRecord saved = LevelManagement.Instance.PlayerRecord.worldRecords[1].levels[1];
		Assert.Equal(total, saved.Score);
		Assert.Equal(time, saved.Time);
		Assert.False(Find("MainSphere").renderer.enabled);
		Assert.True(Find("MainSphere").rigidbody.isKinematic);
		AssertNear(3.762482f, Find("SucceededPanel").transform.position.y);
		AssertNear(2.726f - 4f, Find("SucceededPanel").transform.position.x);
		AssertNear(9.752338f, Find("TopScorePanel").transform.position.x);
		// The top score panel lists the level and its score, two spaces apart, followed by a
		// newline.
		Assert.Equal("1-1  " + total + "\n", Text(Find("TopScorePanel")));
		// Escape on the success screen goes to the menu, and by then the save file is on disk.
		Escape();
		Player.Run(1.5f);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.True(File.Exists(SaveFile));
	}

	[Fact]
	public void ANewBestTimeAloneIsSavedAndTheOtherBestsAndThresholdsAreShown()
	{
		// The stored bests are 5000 points, 30 s and 0 kg. Only the time is beaten by this 21 s
		// run, so the score and weight bests stay and the new time is saved.
		Record(1, 1, 5000f, 30f, 0f);
		Load("level_1_1");
		Player.Run(21f);
		// A line weight of exactly 10 gives the "= 10kg" threshold, shown green, while 21 s is
		// over 20 s and shown red.
		UICommon.totalWeightLine = 10f;
		Enter("MainSphere", "Goal_1");
		Enter("MainSphere", "Goal_2");
		Player.Run(0.5f);
		Assert.Equal("Best: 5000", Text(Find("BestScore")));
		Assert.False(Find("NewHighScore").renderer.enabled);
		Assert.True(Find("NewBestTimeText").renderer.enabled);
		Assert.False(Find("BestTime").renderer.enabled);
		Assert.Equal("Best: 0kg", Text(Find("BestWeight")));
		Assert.Equal(" > 20s", Text(Find("TimeThreshold")));
		Assert.Equal("RedFont", Find("TimeThreshold").renderer.material.name);
		Assert.Equal(" = 10kg", Text(Find("WeightThreshold")));
		Assert.Equal("GreenFont", Find("WeightThreshold").renderer.material.name);
		// Star 2 turns yellow while star 3 keeps its starting material.
		Assert.Equal("Stars/Materials/Star_yellow", Find("Threshold_2").renderer.material.name);
		Assert.Equal("Threshold_3", Find("Threshold_3").renderer.material.name);
		LevelRecord saved = LevelManagement.Instance.PlayerRecord.worldRecords[1].levels[1];
		Assert.Equal(5000f, saved.Score);
		Assert.Equal(0f, saved.Weight);
		AssertNear(21.1f, saved.Time, 0.1f);
	}

	[Fact]
	public void SuccessButtonsSaveThenGoOnRestartOrShowTheScores()
	{
		OnSuccessScreen("level_1_1");
		// Next loads the following level, and the save has been written.
		Tap("SuccededNextButton");
		Player.Run(1.5f);
		Assert.Equal("level_1_2", Application.loadedLevelName);
		Assert.True(File.Exists(SaveFile));
		OnSuccessScreen("level_1_2");
		// Restart reloads the level, clears the win flag and leaves the new 1-2 record saved on
		// disk.
		Tap("SuccededRestartButton");
		Player.Run(1.5f);
		Assert.Equal("level_1_2", Application.loadedLevelName);
		Assert.False(SucceedLevelGUI.succeeded);
		Assert.True(new LevelPersistance().LoadLevel().worldRecords[1].levels.ContainsKey(2));
		OnSuccessScreen("level_1_2");
		// The scores button goes to the menu, which then clears the goToScoresMenu flag and shows
		// the world panel at y 6.6.
		Tap("SuccededScoresButton");
		Player.Run(4f);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.False(GUIMainMenuManager.goToScoresMenu);
		AssertNear(6.6f, Find("WorldPanelContainer").transform.position.y);
	}

	[Fact]
	public void NextOnAWorldsLastLevelSlidesInTheEndWorldPanel()
	{
		// 1-3 ends world 1, so Next keeps the level loaded and slides in the end-world panel; that
		// panel's own next button then leads to the menu.
		OnSuccessScreen("level_1_3");
		Tap("SuccededNextButton");
		Player.Run(2.5f);
		Assert.Equal("level_1_3", Application.loadedLevelName);
		Assert.Equal(new Vector3(2.070589f, 4.604493f, -4.785375f), Find("EndWorldPanel").transform.position);
		Tap("EndWorldNextButton");
		Player.Run(1f);
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TheHappySheepShakesThenRestsThreeSeconds()
	{
		OnSuccessScreen("level_1_1");
		// The click lock is a private field read through reflection. A tap shakes the sheep and
		// blocks further taps, which are allowed again between 2.9 and 3.1 s later, when the scale
		// is restored.
		FieldInfo authorized = typeof(SucceededActionButtons).GetField("authorizeToClickOnSheep", BindingFlags.NonPublic | BindingFlags.Instance);
		SucceededActionButtons buttons = Find("SucceededPanel").GetComponent<SucceededActionButtons>();
		Vector3 scale = Find("TouchableMainShere").transform.localScale;
		Tap("TouchableMainShere");
		Assert.NotEqual(scale, Find("TouchableMainShere").transform.localScale);
		Assert.False((bool)authorized.GetValue(buttons));
		Player.Run(2.9f);
		Assert.False((bool)authorized.GetValue(buttons));
		Player.Run(0.2f);
		Assert.True((bool)authorized.GetValue(buttons));
		Assert.Equal(scale, Find("TouchableMainShere").transform.localScale);
	}

	[Fact]
	public void EndDemoButtonsOpenTheStoreAndGoBack()
	{
		OnSuccessScreen("level_1_1");
		// The end-demo panel is moved into view and its flag is set by hand before its buttons are
		// tapped.
		Find("EndDemoPanel").transform.position = new Vector3(0f, 4f, -4.8f);
		SucceededActionButtons.EndDemoPanelDisplayed = true;
		Tap("EndDemoPlayButton");
		Tap("RateUs");
		// Play and rate open the paid and free store pages. Back then slides the panel out to the
		// left and returns the success panel to its place.
		Assert.Contains("OpenURL market://details?id=" + GUIMainMenuManager.PAID_VERSION_PACKAGE, log.ToString());
		Assert.Contains("OpenURL market://details?id=" + GUIMainMenuManager.FREE_VERSION_PACKAGE, log.ToString());
		Tap("EndDemoBackButton");
		Player.Run(2.5f);
		AssertNear(-30.03681f, Find("EndDemoPanel").transform.position.x);
		Assert.Equal(new Vector3(-1.274001f, 3.762482f, -3.159473f), Find("SucceededPanel").transform.position);
	}
}
