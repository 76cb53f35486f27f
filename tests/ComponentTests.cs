/*
 * Drives single game components on hand-built objects through the scripted Player and checks what
 * each does to positions, velocities, materials, fades and the log. Time advances either frame by
 * frame or in set stretches of game time. Each test builds only the objects and named paths its
 * components look up, then runs time and asserts on the result. The helpers press the mouse at
 * screen points, read material alpha and create named iTween paths. Static flags such as the win
 * flag and the end-demo flag are set mid-test here, and GameTest clears them before the next test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ComponentTests : GameTest
{
	/// <summary>
	/// The mouse state is set first and then one frame is run, so every press or release is seen by
	/// exactly one update.
	/// </summary>
	static void Press(Vector3 point, bool held) { Player.SetMouse(point, held); Player.Frame(); }
	/// <summary>
	/// A press and a release at the screen origin over two frames, for components that react to any
	/// click rather than to a hit object.
	/// </summary>
	static void TapAnywhere() { Press(Vector3.zero, true); Press(Vector3.zero, false); }
	/// <summary>
	/// Fading is read from the alpha of the renderer's material colour: 1 when opaque and 0 once
	/// faded out.
	/// </summary>
	static float Alpha(GameObject go) { return go.renderer.material.color.a; }

	/// <summary>
	/// The tested components are given only a path name, so the pathName set here must match the
	/// one they use; the nodes are copied into a new list.
	/// </summary>
	static void Path(string name, params Vector3[] nodes)
	{
		iTweenPath path = new GameObject(name).AddComponent<iTweenPath>();
		path.pathName = name;
		path.nodes = new List<Vector3>(nodes);
	}

	[Fact]
	public void SheepFaceBlinksWhileStillSleepsAfterTenSecondsAndStopsOnceWon()
	{
		// Expected timeline for a still sheep: it blinks by about 2.1 s, has open eyes again 0.2 s
		// later and shows the sleeping face by about 10 s. Any movement restores the normal face
		// on the next frame.
		GameObject sheep = Body("Sheep", 0f, 0f);
		sheep.AddComponent<SheepBehavior>();
		sheep.rigidbody.velocity = new Vector3(1f, 0f, 0f);
		Player.Frame();
		Assert.Equal("SheepMaterials/sheep_normal_face", sheep.renderer.material.name);
		sheep.rigidbody.velocity = Vector3.zero;
		Player.Run(2.1f);
		Assert.Equal("SheepMaterials/sheep_blinking_eyes", sheep.renderer.material.name);
		Player.Run(0.2f);
		Assert.Equal("SheepMaterials/sheep_normal_face", sheep.renderer.material.name);
		Player.Run(8f);
		Assert.Equal("SheepMaterials/sheep_sleeping_left_eyes", sheep.renderer.material.name);
		sheep.rigidbody.velocity = new Vector3(1f, 0f, 0f);
		Player.Frame();
		Assert.Equal("SheepMaterials/sheep_normal_face", sheep.renderer.material.name);
		// Once the level counts as won, eleven more seconds of stillness still leave the normal
		// face, so the idle faces stop.
		SucceedLevelGUI.succeeded = true;
		sheep.rigidbody.velocity = Vector3.zero;
		Player.Run(11f);
		Assert.Equal("SheepMaterials/sheep_normal_face", sheep.renderer.material.name);
	}

	[Fact]
	public void LevelPropsActOnTheBodiesTheyMeet()
	{
		MainCamera();
		// The bodies are spaced 3 apart along y 5 so none of them touch; each gets one component
		// and is checked after a single frame.
		GameObject bar = Body("Bar", -10f, 5f), sleeper = Body("Sleeper", -7f, 5f), ball = Body("Ball", -4f, 5f), pushed = Body("Pushed", -1f, 5f);
		bar.AddComponent<BarWithAxisRotation>();
		pushed.AddComponent<HelpersLvl2_4>();
		sleeper.rigidbody.Sleep();
		sleeper.AddComponent<KeepAwake>();
		Player.Frame();
		// One frame is enough for the bar to have turned about z, for the put-to-sleep body to be
		// awake, and for the pushed body to move at (-4, 0).
		Assert.True(bar.transform.rotation.eulerAngles.z > 0f);
		Assert.False(sleeper.rigidbody.IsSleeping());
		Assert.Equal(-4f, pushed.rigidbody.velocity.x);
		Assert.Equal(0f, pushed.rigidbody.velocity.y);

		// Falling at -4 on y, the ball leaves the trampoline contact at -8, so the contact doubles
		// the speed and keeps its sign.
		ball.rigidbody.velocity = new Vector3(0f, -4f, 0f);
		Player.Collide(ball, Body("Trampoline", 0f, -5f).AddComponent<Trampoline>().gameObject);
		Assert.Equal(new Vector3(0f, -8f, 0f), ball.rigidbody.velocity);

		Teleporter from = Body("From", 4f, -5f).AddComponent<Teleporter>(), to = Body("To", 8f, -5f).AddComponent<Teleporter>();
		// The two teleporters point at each other. The checks below show the ball arrives at the
		// other one's position, and entering that destination right after arriving does not send
		// it back.
		from.destination = to;
		to.destination = from;
		Player.Enter(ball, from.gameObject);
		Assert.Equal(to.transform.position, ball.transform.position);
		Player.Exit(ball, from.gameObject);
		Player.Enter(ball, to.gameObject);
		Assert.Equal(to.transform.position, ball.transform.position);

		// The bomb is parented to Box, so a missing Box shows the explosion removes the parent and
		// not only the bomb. The sheep is named MainSphere like the level's sheep and sits at x 9,
		// left of the bomb at x 10, so being pushed away means a negative x velocity.
		GameObject box = new GameObject("Box"), bomb = Body("Bomb", 10f, 0f), explode = new GameObject("Explode"), sheep = Body("MainSphere", 9f, 0f);
		bomb.transform.parent = box.transform;
		explode.AddComponent<PackedSprite>();
		// The explosion template starts inactive; the clone, named Explode(Clone), is the object
		// that plays the Explode animation.
		explode.active = false;
		bomb.AddComponent<BombExplosion>().Explode = explode;
		Body("Engrenage", 5f, 5f).AddComponent<Engrenage>();
		GameObject held = Body("Held", -10f, -5f);
		held.AddComponent<HelpersLvl3_15>();
		Body("PressButton", -5f, -5f);
		// One frame before the contact lets the newly added components run their first update.
		Player.Frame();
		Player.Enter(sheep, bomb);
		Player.Frame();
		Assert.Null(GameObject.Find("Box"));
		Assert.Equal("Explode", GameObject.Find("Explode(Clone)").GetComponent<PackedSprite>().playingAnimation);
		Assert.True(sheep.rigidbody.velocity.x < 0f);

		// Tapping the gear is checked only through its log line. Tapping PressButton must change
		// the held body's constraints to freeze z movement and x and y rotation.
		Tap("Engrenage");
		Assert.Contains("hit engrenage", log.ToString());
		Tap("PressButton");
		Assert.Equal(RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY, held.rigidbody.constraints);
	}

	[Fact]
	public void MoversFollowTheirTweensPathsAndDrags()
	{
		new GameObject("PingPong").AddComponent<PingPong>();
		GameObject boat = new GameObject("Boat"), cloud = new GameObject("Cloud"), ship1 = new GameObject("Ship1"), ship2 = new GameObject("Ship2");
		// The boat path goes right 10 and then up 10. After 30 s the boat is at (10, 0), and by
		// 79.2 s it rests exactly on the last node.
		Path("boatpath", Vector3.zero, new Vector3(10f, 0f, 0f), new Vector3(10f, 10f, 0f));
		new GameObject("MovingBoat").AddComponent<MovingBoat>().boat = boat;
		cloud.transform.position = new Vector3(60f, 5f, 0f);
		cloud.AddComponent<MovingCloud>();
		// Two single-leg paths, 5 along x and 5 along y. Ship1 finishes its path while ship2 is
		// still at its start, so the ships run one after the other.
		Path("spaceshipPath1", Vector3.zero, new Vector3(5f, 0f, 0f));
		Path("spaceshipPath2", Vector3.zero, new Vector3(0f, 5f, 0f));
		MovingSpaceship ships = new GameObject("Ships").AddComponent<MovingSpaceship>();
		ships.spaceship1 = ship1;
		ships.spaceship2 = ship2;
		Player.Run(3f);
		// PingPong is sampled at 3 s and 5.2 s, at about 1.8 and 0.48 on y. The cloud starts at x
		// 60, is near x 30 after 3 s and is back beyond x 55 by 5.2 s.
		AssertNear(1.8f, GameObject.Find("PingPong").transform.position.y);
		AssertNear(30f, cloud.transform.position.x, 0.1f);
		Player.Run(2.2f);
		Assert.True(cloud.transform.position.x > 55f);
		AssertNear(0.48f, GameObject.Find("PingPong").transform.position.y);
		Player.Run(24.8f);
		AssertNear(10f, boat.transform.position.x);
		AssertNear(0f, boat.transform.position.y);
		Player.Run(49.2f);
		Assert.Equal(new Vector3(10f, 10f, 0f), boat.transform.position);
		AssertNear(5f, ship1.transform.position.x, 0.01f);
		Assert.Equal(Vector3.zero, ship2.transform.position);
		Player.Run(2f);
		Assert.True(ship2.transform.position.y > 0f);

		// Only the Facebook icon touches the floor, yet 2.1 s later both icons are kinematic at
		// fixed points, with the Twitter icon turned 90 degrees about x.
		MoveSocialIcons icons = Body("IconsFloor", 0f, -9f).AddComponent<MoveSocialIcons>();
		icons.FacebookIcon = Body("FacebookIcon", -14f, 8f);
		icons.TwitterIcon = Body("TwitterIcon", -11f, 8f);
		Player.Enter(icons.FacebookIcon, icons.gameObject);
		Player.Run(2.1f);
		Assert.Equal(new Vector3(-7.203333f, -2.241376f, -0.8390234f), icons.FacebookIcon.transform.position);
		Assert.Equal(new Vector3(-5.118918f, -2.241376f, -0.8390234f), icons.TwitterIcon.transform.position);
		Assert.True(icons.FacebookIcon.rigidbody.isKinematic && icons.TwitterIcon.rigidbody.isKinematic);
		Assert.Equal(90f, icons.TwitterIcon.transform.rotation.eulerAngles.x);

		GameObject cube = new GameObject("Cube");
		cube.AddComponent<DraggingCubeScreenshots>();
		Player.Run(0.5f);
		// The cube stays unrotated until the end-demo flag is set, and then it spins about y.
		Assert.Equal(Vector3.zero, cube.transform.rotation.eulerAngles);
		SucceededActionButtons.EndDemoPanelDisplayed = true;
		Player.Run(1f);
		Assert.True(cube.transform.rotation.eulerAngles.y > 0f);
		// A 10-pixel upward drag across two held frames is expected to give exactly 100 degrees
		// about x.
		Press(new Vector3(400f, 240f), true);
		Press(new Vector3(400f, 250f), true);
		Assert.Equal(100f, cube.transform.rotation.eulerAngles.x);
	}

	[Fact]
	public void TutorialAdvicesMoveChainAndFade()
	{
		Path("underSheepLinePath", Vector3.zero, new Vector3(4f, 0f, 0f));
		// Nine bodies start at x 20; o[8] gets no component and stays opaque as the control for
		// the fade checks.
		GameObject[] o = new GameObject[9];
		for (int i = 0; i < o.Length; i++) o[i] = Body("Advice" + i, 20f, 0f);
		HelpersLvl1 lvl1 = new GameObject("Lvl1").AddComponent<HelpersLvl1>();
		lvl1.advice1 = o[0];
		lvl1.advice2 = o[1];
		HelpersLvl2 lvl2 = new GameObject("Lvl2").AddComponent<HelpersLvl2>();
		lvl2.advice1 = o[2];
		lvl2.advice2 = o[3];
		lvl2.hand = o[4];
		HelpersLvl3 lvl3 = new GameObject("Lvl3").AddComponent<HelpersLvl3>();
		lvl3.hand = o[5];
		lvl3.advice1 = o[6];
		o[7].AddComponent<HelpersLvl3_6>();
		// At 4.1 s the first level-1 advice has slid to x about -2.89 with its tween removed. The
		// level-3 hand has reached the end of underSheepLinePath at (4, 0, 0), and the level-3
		// advice is in place and fully opaque.
		Player.Run(4.1f);
		AssertNear(-2.887849f, o[0].transform.position.x);
		Assert.Empty(o[0].GetComponents<iTween>());
		Assert.Equal(6f, o[2].transform.position.y);
		Assert.Equal(new Vector3(4f, 0f, 0f), o[5].transform.position);
		Assert.Equal(new Vector3(-16.3409f, -2.23f, 4.5f), o[6].transform.position);
		Assert.Equal(1f, Alpha(o[6]));
		// Any click, followed by one more frame, destroys the level-2 hand.
		TapAnywhere();
		Player.Frame();
		Assert.Null(GameObject.Find("Advice4"));
		// Three seconds after the click the second advices have moved in. After 6.1 s more, every
		// shown advice has faded to alpha 0.
		Player.Run(3f);
		AssertNear(14.25066f, o[1].transform.position.x);
		Assert.Equal(50f, o[3].transform.position.y);
		Assert.Equal(1f, Alpha(o[1]));
		Player.Run(6.1f);
		foreach (int faded in new[] { 0, 1, 3, 5, 6, 7 }) Assert.Equal(0f, Alpha(o[faded]));
		Assert.Equal(1f, Alpha(o[8]));
	}

	[Fact]
	public void ScreenPlacementPutsObjectsAtAnchorsAtTheirOwnDepth()
	{
		MainCamera();
		GameObject corner = new GameObject("Corner"), middle = new GameObject("Middle");
		// The camera is at z -10, so this object at z 5 is 15 deep. The asserted points show a
		// screen of 800 by 480.
		corner.transform.position = new Vector3(0f, 0f, 5f);
		ScreenPlacement placement = corner.AddComponent<ScreenPlacement>();
		placement.position = ScreenPosition.UpperRight;
		placement.pixelOffset = new Vector2(40f, 20f);
		Player.Frame();
		// The upper-right anchor minus the pixel offset gives (800 - 40, 480 - 20) = (760, 460),
		// and the depth stays at 15.
		Assert.Equal(new Vector3(760f, 460f, 15f), Camera.main.WorldToScreenPoint(corner.transform.position));
		// In the extension form, the middle (400, 240) plus 10 on x and minus 10 on y gives (410,
		// 230); the depth is 10 because the object starts at z 0.
		middle.ScreenPlacement(ScreenPosition.Middle, new Vector2(10f, 10f));
		Assert.Equal(new Vector3(410f, 230f, 10f), Camera.main.WorldToScreenPoint(middle.transform.position));
		// With no offset the lower-left anchor lands on screen point (0, 0), checked within 0.001.
		middle.transform.ScreenPlacement(ScreenPosition.LowerLeft);
		Vector3 lowerLeft = Camera.main.WorldToScreenPoint(middle.transform.position);
		AssertNear(0f, lowerLeft.x, 0.001f);
		AssertNear(0f, lowerLeft.y, 0.001f);
	}

	[Fact]
	public void MaterialsGetTheirQueuesAndTileScale()
	{
		GameObject queued = new GameObject("Queued"), tiled = new GameObject("Tiled");
		Material first = new Material(), second = new Material(), tile = new Material();
		// For a renderer with two materials, SetRenderQueue gives the first 3000 and the second
		// 2000, and does so as soon as it is added, with no frame run.
		queued.AddComponent<MeshRenderer>().materials = new[] { first, second };
		queued.AddComponent<SetRenderQueue>();
		Assert.Equal(3000, first.renderQueue);
		Assert.Equal(2000, second.renderQueue);
		// A scale of (1, 3, 7) gives a texture scale of (7, 3), the z and then the y of the local
		// scale. The given material instance itself becomes the renderer's material.
		tiled.transform.localScale = new Vector3(1f, 3f, 7f);
		tiled.AddComponent<MeshRenderer>();
		tiled.AddComponent<AutomaticTileTextures>().material = tile;
		Player.Frame();
		Assert.Same(tile, tiled.renderer.material);
		Assert.Equal(new Vector2(7f, 3f), tile.mainTextureScale);
	}

	[Fact]
	public void WeightLabelShowsScalesRisesFadesAndGoes()
	{
		// The TextMesh sits on a child named ScoreMeshText under the label that holds the
		// component.
		GameObject label = new GameObject("Weight");
		GameObject text = Body("ScoreMeshText", 0f, 0f);
		text.AddComponent<TextMesh>();
		text.transform.parent = label.transform;
		WeightInformation weight = label.AddComponent<WeightInformation>();
		// Expected course: the text reads 70kg and the scale x is 1.4, the label rises from y 2 to
		// 3 over 2 s, is partly faded by 2.5 s and is destroyed by 3.1 s.
		weight.setWeight(70f);
		weight.setScale();
		weight.setPosition(new Vector3(0f, 2f, 0f));
		weight.enableDrawing();
		Player.Frame();
		Assert.Equal("70kg", text.GetComponent<TextMesh>().text);
		AssertNear(1.4f, label.transform.localScale.x, 0.001f);
		Player.Run(2f);
		AssertNear(3f, label.transform.position.y, 0.01f);
		Player.Run(0.5f);
		Assert.True(Alpha(text) < 1f);
		Player.Run(0.6f);
		Assert.Null(GameObject.Find("Weight"));
	}

	[Fact]
	public void PurchasePlanesAnswerUnpaidSaveAndTheNextButtonLoadsTheNextScene()
	{
		// After the menu scene is loaded, the purchase planes are moved to z -8 from the z 0 that
		// Body gives them.
		Load("mainMenu");
		new GameObject("IAP").AddComponent<IAP>();
		Body("PurchaseIAPBuyLevel", 0f, -9f).transform.position = new Vector3(0f, -9f, -8f);
		Body("PurchaseIAPBuyWholeWorld", 3f, -9f).transform.position = new Vector3(3f, -9f, -8f);
		Body("PurchaseNextLevelButton", 6f, -9f).transform.position = new Vector3(6f, -9f, -8f);
		Tap("PurchaseIAPBuyLevel");
		Tap("PurchaseIAPBuyWholeWorld");
		// Both purchases are logged as unpaid, and the save file is still written. After the next
		// button and 1.5 s, the scene at index 1 is loaded.
		Assert.Contains("purchase_level not bought (unpaid)", log.ToString());
		Assert.Contains("purchase_whole_world_1 not bought (unpaid)", log.ToString());
		Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "savedData.dat")));
		Tap("PurchaseNextLevelButton");
		Player.Run(1.5f);
		Assert.Equal(1, Application.loadedLevel);
	}
}
