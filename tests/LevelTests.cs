/*
 * Plays the first real levels through loaded scenes: the HUD, the score countdown, restart and
 * pause, goals, the object pool, falling into Hell and the fail screen. Every action is sent by
 * object name through tap and enter commands. All times are game seconds run by the Player.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void PlayingShowsTheHudDecaysTheScoreRestartsAndPauses()
	{
		Load("level_1_1");
		Player.Run(3f);
		// After 3 s the labels show 3s, 0kg and the level name, and the score has dropped from
		// 1000 by about 13.
		Assert.Equal(new[] { "", "3s", "", "0kg", "Level : 1-1" }, Player.Labels);
		AssertNear(1000f - 13f, UICommon.scoreValue, 1f);
		Assert.Null(Find("ControlNextButton"));
		// A level without a record shows no next control. A restart shows in the level clock being
		// below 0.5 s after a 0.5 s run.
		Tap("ControlRestartButton");
		Player.Run(0.5f);
		Assert.Equal("level_1_1", Application.loadedLevelName);
		Assert.True(Time.timeSinceLevelLoad < 0.5f);
		Escape();
		// Escape pauses by setting the time scale to 0; the pause panel then slides in to x about
		// 1.91.
		Assert.Equal(0f, Time.timeScale);
		Player.Run(2.5f);
		AssertNear(1.914185f, Find("PausePanel").transform.position.x);
		float paused = UICommon.scoreValue, clock = Time.timeSinceLevelLoad;
		Tap("PlayButton");
		Player.Run(2.5f);
		// After Play the clock and score run again: 2.5 s later the clock is up by 2.5 and the
		// score down by about 12, and the panel has slid out to x about 36.
		AssertNear(clock + 2.5f, Time.timeSinceLevelLoad, 0.1f);
		AssertNear(paused - 12f, UICommon.scoreValue, 1f);
		AssertNear(36.0072f, Find("PausePanel").transform.position.x);
	}

	[Fact]
	public void NextControlIsShownOnlyForAPlayedLevelAndLoadsTheNextOne()
	{
		// The stored record for 1-1 makes the next control appear; in 1-2, which has no record, it
		// is absent.
		Record(1, 1, 900f, 10f, 5f);
		Load("level_1_1");
		Player.Run(0.1f);
		Assert.True(Find("ControlNextButton").activeInHierarchy);
		Tap("ControlNextButton");
		Player.Run(0.5f);
		Assert.Equal("level_1_2", Application.loadedLevelName);
		Player.Run(0.1f);
		Assert.Null(Find("ControlNextButton"));
	}

	[Fact]
	public void EatingEveryGoalGrowsTheSheepAndSucceeds()
	{
		Load("level_1_1");
		Player.Run(0.1f);
		Vector3 goal = Find("Goal_1").transform.position;
		Enter("MainSphere", "Goal_1");
		Assert.Null(Find("Goal_1"));
		// The goal is removed and the particle is placed where it stood. The mass goes to 1.2 at
		// once, while the scale reaches 1.2 only over the next 2 s.
		Assert.Equal(goal, Find("GoalTakenParticle").transform.position);
		Assert.Equal(1, UICommon.eatenGoals);
		AssertNear(1.2f, Find("MainSphere").rigidbody.mass, 0.001f);
		Assert.False(SucceedLevelGUI.succeeded);
		Player.Run(2f);
		AssertNear(1.2f, Find("MainSphere").transform.localScale.x, 0.001f);
		Enter("MainSphere", "Goal_2");
		Player.Run(0.1f);
		Assert.True(SucceedLevelGUI.succeeded);
	}

	[Fact]
	public void PoolHandsOutItsBufferThenNewCopiesUnlessOnlyPooled()
	{
		Load("level_1_1");
		Player.Run(0.1f);
		// The pool holds three GoalTakenParticle objects. With onlyPooled true it hands out those
		// three and then null; with false it makes a new copy. An unknown type gives null.
		for (int i = 0; i < 3; i++)
			Assert.Equal("GoalTakenParticle", ObjectPool.instance.GetObjectForType("GoalTakenParticle", true).name);
		Assert.Null(ObjectPool.instance.GetObjectForType("GoalTakenParticle", true));
		Assert.Equal("GoalTakenParticle(Clone)", ObjectPool.instance.GetObjectForType("GoalTakenParticle", false).name);
		Assert.Null(ObjectPool.instance.GetObjectForType("Unknown", false));
	}

	[Fact]
	public void FallingIntoHellFailsTheLevelAndFreezesTheClock()
	{
		Load("level_1_2");
		// The sheep falls in after 1 s, and the time label still reads 1s after the next 2 s, so
		// the clock stops on failure.
		Player.Run(1f);
		Enter("MainSphere", "Hell");
		Assert.Null(Find("MainSphere"));
		Assert.True(FailLevelGUI.failed);
		Player.Run(2f);
		AssertNear(6.705817f, Find("FailedPanel").transform.position.y);
		Assert.Equal("Level 1-2 Failed", Text(Find("FailedLevelFailedText")));
		Assert.Equal("1s", Player.Labels[1]);
	}

	[Fact]
	public void HellAfterSuccessDoesNotFailAndRemovesLinesAndAnythingElse()
	{
		Load("level_1_1");
		Player.Run(0.1f);
		Enter("MainSphere", "Goal_1");
		Enter("MainSphere", "Goal_2");
		Player.Run(1.5f);
		// Hell after a win does not fail, and the fail panel stays parked at y 30. A drawnLine
		// segment takes its parent Line with it, and any other body is removed as well.
		Enter("MainSphere", "Hell");
		Player.Run(2f);
		Assert.False(Hell.failed);
		Assert.Equal(30f, Find("FailedPanel").transform.position.y);
		GameObject line = new GameObject("Line"), segment = new GameObject("Segment"), stone = Body("Stone", 0f, 0f);
		segment.tag = "drawnLine";
		segment.transform.parent = line.transform;
		segment.AddComponent<BoxCollider>();
		Enter("Segment", "Hell");
		Enter("Stone", "Hell");
		Assert.Null(Find("Line"));
		Assert.Null(Find("Stone"));
	}

	[Fact]
	public void FailScreenRestartsTheLevelOrGoesHome()
	{
		Load("level_1_2");
		Enter("MainSphere", "Hell");
		Player.Run(2f);
		// Both taps arrive before any time runs; the checks show the restart takes effect, and the
		// second fall then leads home.
		Tap("FailedRestartButton");
		Tap("FailedHomeButton");
		Player.Run(0.5f);
		Assert.Equal("level_1_2", Application.loadedLevelName);
		Assert.False(FailLevelGUI.failed);
		Assert.NotNull(Find("MainSphere"));
		Enter("MainSphere", "Hell");
		Player.Run(2f);
		Tap("FailedHomeButton");
		Player.Run(0.5f);
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ATouchWorksAsTheMouseDoes()
	{
		Load("level_1_1");
		Player.Run(1f);
		Vector3 restart = Camera.main.WorldToScreenPoint(Find("ControlRestartButton").transform.position);
		// A single touch in its Began phase at the restart button's screen point restarts the
		// level, just as a click there would.
		Player.SetTouches(new Touch { position = restart, phase = TouchPhase.Began });
		Player.Run(0.5f);
		Assert.True(Time.timeSinceLevelLoad < 0.5f);
	}
}
