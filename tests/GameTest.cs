/*
 * Base for all tests: the constructor isolates static game state, the save folder and console
 * output, and Dispose puts them back. Protected helpers build bodies and a camera, write level
 * records in memory, load scenes, send taps and commands, and compare floats with a tolerance.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a clean engine, a fresh save folder and a fresh record, with the game's log captured.</summary>
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Collects everything the game writes to the console, such as OpenURL and quit lines, for
	/// tests to search.
	/// </summary>
	protected readonly StringWriter log = new StringWriter();
	readonly TextWriter stdout = Console.Out;
	/// <summary>
	/// A new folder for each instance, so no test reads another test's save file.
	/// </summary>
	readonly string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		// This is set before the new LevelManagement below, so any save it loads comes from this
		// empty folder.
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
		Player.Reset();
		// Static flags outlive a test, so they are cleared here. Parallel runs are turned off
		// because tests share this state in sequence.
		UICommon.isPaused = SucceedLevelGUI.succeeded = FailLevelGUI.failed = Hell.failed = false;
		GUIMainMenuManager.goToScoresMenu = SucceededActionButtons.EndDemoPanelDisplayed = false;
		Console.SetOut(log);
		new LevelManagement();
	}

	public void Dispose()
	{
		Console.SetOut(stdout);
		if (Directory.Exists(folder)) Directory.Delete(folder, true);
	}

	protected static void Load(string scene)
	{
		Scenes.Register();
		Player.Load(Player.SceneIndex(scene));
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static GameObject Child(string parent, string child) { return Find(parent).transform.FindChild(child).gameObject; }
	protected static string Text(GameObject go) { return go.GetComponent<TextMesh>().text; }
	protected static void Tap(string name) { Program.Tap(name); }
	protected static void Enter(string a, string b) { Program.Execute("enter " + a + " " + b); }
	protected static void Escape() { Program.Execute("key escape"); }

	/// <summary>
	/// Adds or replaces one level's record in memory only, creating the world entry on first use;
	/// nothing reaches disk until the game saves.
	/// </summary>
	protected static void Record(int world, int level, float score, float time, float weight)
	{
		PlayerRecord record = LevelManagement.Instance.PlayerRecord;
		if (!record.worldRecords.ContainsKey(world))
			record.worldRecords[world] = new WorldRecord { levels = new SerializableGenerics.SerializableDictionary<int, LevelRecord>() };
		record.worldRecords[world].levels[level] = new LevelRecord(score, 0, weight, time);
	}

	protected static GameObject Body(string name, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0f);
		// Without gravity, a placed body stays where it is put unless a component moves it. The
		// material is named after the object so tests can compare material names.
		go.AddComponent<Rigidbody>().useGravity = false;
		go.AddComponent<BoxCollider>();
		go.AddComponent<MeshRenderer>().material = new Material { name = name };
		return go;
	}

	protected static void MainCamera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>().orthographicSize = 10f;
	}

	/// <summary>
	/// The default tolerance is 0.05, and a failure message shows both values.
	/// </summary>
	protected static void AssertNear(float expected, float actual, float tolerance = 0.05f)
	{
		Assert.True(Math.Abs(expected - actual) <= tolerance, "expected " + expected + " but was " + actual);
	}
}
