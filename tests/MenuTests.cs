/*
 * Walks the main menu: the saved record feeds the world and level buttons with scores, star
 * counts, padlocks and blocked levels. Taps on panels, back buttons and Escape move between
 * screens, open levels or links, or quit. Links and quitting are checked through the captured log.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuShowsTheSavedProgressAndOpensALevel()
	{
		// One level scored 980 earns three stars, so world 1 shows 3 of 9, which is three levels
		// at three stars each, and world 2 stays padlocked.
		Record(1, 1, 980f, 10f, 5f);
		Load("mainMenu");
		Player.Run(4f);
		Tap("PlayBackgroundButton");
		Player.Run(3f);
		Assert.Equal("World 1", Text(Child("WorldButton_1", "World_Number")));
		Assert.Equal("980", Text(Child("WorldButton_1", "World_Score")));
		Assert.Equal("3/9", Text(Child("WorldButton_1", "World_Star_Score")));
		Assert.True(Child("WorldButton_2", "World_PadLock").active);
		Tap("WorldButton_1");
		Player.Run(3f);
		Assert.Equal("980", Text(Child("LevelButton_1", "Score")));
		Assert.True(Child("LevelButton_1", "3_star").renderer.enabled);
		Assert.Equal("Level", Find("LevelButton_2").renderer.material.name);
		// Level 2 follows a played level and is open. Level 3 is blocked, and tapping it leaves
		// the menu loaded.
		Assert.Equal("LevelBlocked", Find("LevelButton_3").renderer.material.name);
		Tap("LevelButton_3");
		Player.Run(1.5f);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Tap("LevelButton_2");
		Player.Run(1.5f);
		Assert.Equal("level_1_2", Application.loadedLevelName);
		// The fade object exists right after loading and is gone a second later.
		Assert.NotNull(Find("AutoFade"));
		Player.Run(1f);
		Assert.Null(Find("AutoFade"));
	}

	[Fact]
	public void StarsCountThresholdsAndAFullyPlayedWorldUnlocksTheNext()
	{
		// Worked stars: 900 in 25 s at 5 kg gives two, a zero record gives none and N/A, and 700
		// in 30 s at 20 kg gives three. That makes 5/9 and a world score of 900 + 0 + 700 = 1600.
		Record(1, 1, 900f, 25f, 5f);
		Record(1, 2, 0f, 0f, 0f);
		Record(1, 3, 700f, 30f, 20f);
		Load("mainMenu");
		Player.Run(0.1f);
		GameObject first = Find("LevelButton_1"), second = Find("LevelButton_2"), third = Find("LevelButton_3");
		Assert.True(first.transform.FindChild("2_star").renderer.enabled);
		Assert.False(first.transform.FindChild("3_star").renderer.enabled);
		Assert.Equal("N/A", Text(second.transform.FindChild("Score").gameObject));
		Assert.False(second.transform.FindChild("1_star").renderer.enabled);
		Assert.True(third.transform.FindChild("3_star").renderer.enabled);
		Assert.Equal("5/9", Text(Child("WorldButton_1", "World_Star_Score")));
		Assert.Equal("1600", Text(Child("WorldButton_1", "World_Score")));
		// With every level of world 1 recorded, the zero one included, world 2 is unlocked and the
		// background switches.
		Assert.False(Child("WorldButton_2", "World_PadLock").active);
		Assert.Equal("World 2", Text(Child("WorldButton_2", "World_Number")));
		Assert.Equal("Background2", Find("BackgroundImage").renderer.material.name);
	}

	[Fact]
	public void BackButtonsAndEscapeStepBackAndALockedWorldStaysShut()
	{
		Load("mainMenu");
		Player.Run(4f);
		Tap("PlayBackgroundButton");
		Player.Run(3f);
		// The locked world 2 does not open, so its levels panel stays at y 0.
		Tap("WorldButton_2");
		Player.Run(2.5f);
		Assert.Equal(0f, Find("LevelsPanelWorld_2").transform.position.y);
		Tap("WorldButton_1");
		Player.Run(2.5f);
		AssertNear(-23.03697f, Find("LevelsPanelWorld_1").transform.position.y);
		Tap("LevelPanelBackButton(Clone)");
		Player.Run(2.5f);
		Assert.Equal(0f, Find("LevelsPanelWorld_1").transform.position.y);
		AssertNear(6.6f, Find("WorldPanelContainer").transform.position.y);
		Tap("WorldButton_1");
		Player.Run(2.5f);
		// The first Escape leaves the level panel for the world panel, the second returns to the
		// start screen, and only the third quits.
		Escape();
		Player.Run(2.5f);
		AssertNear(6.6f, Find("WorldPanelContainer").transform.position.y);
		Escape();
		Player.Run(3.5f);
		AssertNear(33.59455f, Find("WorldPanelContainer").transform.position.y);
		AssertNear(2.2766f, Find("PlayBackgroundButton").transform.position.x);
		Assert.DoesNotContain("Application.Quit", log.ToString());
		Escape();
		Assert.Contains("Application.Quit", log.ToString());
	}

	[Fact]
	public void LinksOpenAndTheSocialIconsDropTwoAndFourSecondsIn()
	{
		Load("mainMenu");
		// Each link tap only logs an OpenURL line; the panel opened by the rate button is closed
		// again by its back button.
		Tap("RateUsBackgroundButton");
		Tap("TwitterIcon");
		Tap("FacebookIcon");
		Tap("FeatureNotAvailableGoPlayStore");
		Tap("FeatureNotAvailableGoBack");
		string opened = log.ToString();
		Assert.Contains("OpenURL market://details?id=" + GUIMainMenuManager.PAID_VERSION_PACKAGE, opened);
		Assert.Contains("OpenURL https://twitter.example/gamepage", opened);
		Assert.Contains("OpenURL http://www.facebook.example/GamePage", opened);
		// Gravity starts on the Facebook icon between 1.6 and 1.9 s after load, and on the Twitter
		// icon between 1.9 and 3.9 s.
		Player.Run(1.6f);
		Assert.False(Find("FacebookIcon").rigidbody.useGravity);
		Player.Run(0.3f);
		Assert.True(Find("FacebookIcon").rigidbody.useGravity);
		Assert.False(Find("TwitterIcon").rigidbody.useGravity);
		Player.Run(2f);
		Assert.True(Find("TwitterIcon").rigidbody.useGravity);
		AssertNear(30f, Find("FeatureNotAvailablePanel").transform.position.y);
	}
}
