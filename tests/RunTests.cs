// Jobs 1, 2, 3, 5, 7 and 8: a run, steering, the endless track, energy, obstacles, continue or end.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RunTests : GameTest, IDisposable
{
	public new void Dispose()
	{
		Host.Platform = RuntimePlatform.Android;
		Screen.dpi = 240f;
		base.Dispose();
	}

	internal static Vector3 Body { get { return Scene.CollisionNode.transform.position; } }
	static bool Offer { get { return Scene.ExtraLife.transform.GetChild(0).gameObject.activeSelf; } }

	// The game scene (a desktop player unless said otherwise: the arrow keys jump and slide), with
	// the test's own objects and inspector values from build, and the home screen's play pressed.
	internal static void Play(Action build = null, RuntimePlatform platform = RuntimePlatform.WindowsPlayer)
	{
		Host.Platform = platform;
		UnityEngine.Random.seed = 1;
		Scene.Build();
		if (build != null)
			Host.Load(build);
		Host.Frame();
		Scene.Menu.Click_Play();
	}

	// Takes the walls off the pooled pieces, for steering tests that leave the middle lane.
	internal static void NoWalls()
	{
		foreach (GameObject piece in Scene.Pieces)
			foreach (Transform t in piece.transform)
				if (t.CompareTag("Wall"))
					t.gameObject.SetActive(false);
	}

	// A trigger box across the three lanes at z with the script T.
	static T Gate<T>(float z) where T : Component
	{
		GameObject go = Scene.Make(typeof(T).Name, null, new Vector3(0f, 1f, z), null);
		Scene.Box(go, new Vector3(3f * Scene.LaneWidth, 2f, 1f), true);
		return go.AddComponent<T>();
	}

	// A wall like the track's, in the lane at x.
	static GameObject Wall(float x, float z)
	{
		GameObject wall = Scene.Make("TestWall", null, new Vector3(x, 1.5f, z), "Wall");
		wall.layer = Scene.WallLayer;
		Scene.Box(wall, new Vector3(Scene.LaneWidth - 0.4f, 3f, 1f), false);
		return wall;
	}

	// A power-up pickup at z in the middle lane, as the placer's prefabs are built: a root and a
	// child with the trigger, the script and its two renderers (and sound, and the HUD's x2 tween).
	internal static Component PowerUp(Type script, float z)
	{
		GameObject pickup = Scene.Make("pickup", Scene.Make(script.Name, null, new Vector3(0f, 0f, z), null).transform, new Vector3(0f, 1f, 0f), null);
		Scene.Box(pickup, new Vector3(1.5f, 2f, 1.5f), true);
		pickup.AddComponent<AudioSource>();
		Component c = pickup.AddComponent(script);
		foreach (string name in new[] { "render1", "render2" })
		{
			FieldInfo f = script.GetField(name);
			if (f != null)
				f.SetValue(c, Scene.Make(name, pickup.transform, Vector3.zero, null).AddComponent<MeshRenderer>());
		}
		if (c is multiplierPU_ingame)
			((multiplierPU_ingame)c).multiplierTween = pickup.AddComponent<TweenScale>();
		return c;
	}

	// A wall ahead in the body's lane once an earlier continue's ghost is over; true when the
	// continue offer shows.
	static bool CrashAndOffer()
	{
		Assert.True(Host.RunUntil(() => !Scene.Runner.isInvisibleBoostUnl, 10f));
		Wall(Body.x, Body.z + 8f);
		return Host.RunUntil(() => Offer, 10f);
	}

	static void AssertRunsOn()
	{
		Assert.True(Host.RunUntil(() => !Scene.Runner.placaje && !Offer, 4f));
		float z = Body.z;
		Host.Run(0.5f);
		Assert.True(Body.z - z > 5f);
	}

	[Fact]
	public void ARunMovesTheFoxForwardOnGeneratedTrackEverFasterWithTheCamerasDistanceAndScore()
	{
		Play();
		Host.Run(3f);
		float z = Body.z, speed = Scene.Runner.speed, distance = Scene.Progress.distanceRunned, score = Scene.Progress.currentScore;
		Host.Run(5f);

		Assert.InRange(Body.z - z, 60f, 75f);
		Assert.Contains(Scene.Generator.currentTracks, t => t != null && t.activeInHierarchy && t.transform.position.z <= Body.z && Body.z < t.transform.position.z + Scene.PieceLength);
		// +0.3 every 1.2 s.
		Assert.InRange(Scene.Runner.speed - speed, 1.1f, 1.3f);
		Assert.InRange(Scene.RailCamera.transform.position.z - Body.z, -2f, 2f);
		Vector3 view = Scene.Camera.transform.position;
		Assert.InRange(Body.z - view.z, 4f, 12f);
		Assert.InRange(view.y - Body.y, 2f, 8f);
		float run = Scene.Progress.distanceRunned - distance;
		Assert.InRange(run, 60f, 75f);
		// 25 points a metre a second at multiplier 1.
		Assert.Equal(run * 25f * Host.FrameTime, Scene.Progress.currentScore - score, 0.1);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void KeysChangeToTheNextLaneJumpAndSlideAndSwappedControlsSwapThem()
	{
		Play(NoWalls);
		Host.Run(Program.IntroSeconds);
		// Right twice (the second at the edge), then left twice with the other keys, and back.
		KeyCode[] keys = { KeyCode.RightArrow, KeyCode.D, KeyCode.A, KeyCode.LeftArrow, KeyCode.RightArrow };
		int[] lanes = { 1, 1, 0, -1, 0 };
		for (int i = 0; i < keys.Length; i++)
		{
			Host.PressKey(keys[i]);
			Host.Run(0.8f);
			Assert.InRange(Body.x, lanes[i] * Scene.LaneWidth - 0.2f, lanes[i] * Scene.LaneWidth + 0.2f);
		}

		float highest = 0f;
		Host.PressKey(KeyCode.UpArrow);
		Assert.True(Host.RunUntil(() => (highest = Mathf.Max(highest, Body.y)) > 0f && Scene.Controller.isGrounded, 1f));
		Assert.InRange(highest, 1.8f, 2.3f);
		Assert.Equal(0f, Body.y);

		Host.PressKey(KeyCode.DownArrow);
		Host.Frame();
		Assert.True(Scene.Runner.isDown);
		float t = Time.time;
		Assert.True(Host.RunUntil(() => !Scene.Runner.isDown, 1f));
		Assert.InRange(Time.time - t, 0.69f, 0.72f);

		// Swapped, the right key goes left, the up key slides and the down key jumps.
		Gate<TriggerChangeControls>(Body.z + 5f);
		Gate<TriggerChangeControlsOFF>(Body.z + 45f);
		Host.Run(0.5f);
		Assert.True(Scene.Runner.changeControls);
		Host.PressKey(KeyCode.RightArrow);
		Host.Run(0.8f);
		Assert.InRange(Body.x, -Scene.LaneWidth - 0.2f, -Scene.LaneWidth + 0.2f);
		Host.PressKey(KeyCode.UpArrow);
		Host.Frame();
		Assert.True(Scene.Runner.isDown);
		Host.Run(0.8f);
		Host.PressKey(KeyCode.DownArrow);
		Host.Frame();
		Assert.True(Scene.Runner.saltando && !Scene.Runner.isDown);
		Assert.True(Host.RunUntil(() => !Scene.Runner.changeControls && Scene.Controller.isGrounded, 3f));
		Host.PressKey(KeyCode.UpArrow);
		Host.Frame();
		Assert.True(Scene.Runner.saltando);

		// The delayed jump presses jump 0.1 s later.
		Assert.True(Host.RunUntil(() => Scene.Controller.isGrounded, 2f));
		Scene.Runner.StartCoroutine(Scene.Runner.retrasoSalto());
		Assert.True(Host.RunUntil(() => Body.y > 0.5f, 0.5f));
		Assert.Empty(Host.Errors);
	}

	// Rising shows the jump pose and falling the fall; a scare cut short by a restart leaves the
	// next scare free to play.
	[Fact]
	public void TheFoxPosesForRisingAndFallingAndScaresAgainAfterARestart()
	{
		Play();
		Host.Run(Program.IntroSeconds);
		Animation anim = GameObject.FindWithTag("FoxMalla").GetComponent<Animation>();
		Host.PressKey(KeyCode.UpArrow);
		Assert.True(Host.RunUntil(() => Body.y > 0.5f, 0.5f));
		Assert.True(Scene.Controller.velocity.y > 0f && anim.IsPlaying("salto"));
		Assert.True(Host.RunUntil(() => Scene.Controller.velocity.y < 0f, 1f));
		Host.Frame();
		Assert.True(Body.y > 0f && anim.IsPlaying("Caer"));

		AnimationState scare = anim["Scare_2layer"];
		Scene.FoxAnimation.StartCoroutine(Scene.FoxAnimation.ScareAnim());
		Host.Frame();
		Assert.True(scare.enabled);
		Scene.Menu.resetScene(true);
		Assert.False(scare.enabled);
		Host.Run(Program.IntroSeconds);
		Scene.FoxAnimation.StartCoroutine(Scene.FoxAnimation.ScareAnim());
		Host.Frame();
		Assert.True(scare.enabled);
		Assert.Empty(Host.Errors);
	}

	// One finger down, dragged by delta in the next frame, lifted in the one after.
	static void Swipe(float dx, float dy)
	{
		Vector2 from = new Vector2(400f, 240f);
		Host.Touch(new Touch { fingerId = 1, position = from, phase = TouchPhase.Began });
		Host.Frame();
		Host.Touch(new Touch { fingerId = 1, position = from + new Vector2(dx, dy), phase = TouchPhase.Moved });
		Host.Frame();
		Host.Touch(new Touch { fingerId = 1, position = from + new Vector2(dx, dy), phase = TouchPhase.Ended });
		Host.Frame();
	}

	[Fact]
	public void SwipesOnAPhoneChangeLaneJumpAndSlide()
	{
		Play(NoWalls, RuntimePlatform.Android);
		Host.Run(Program.IntroSeconds);
		Swipe(100f, 0f);
		Host.Run(0.8f);
		Assert.Equal(1, Scene.Lane);
		Swipe(0f, 100f);
		Assert.True(Body.y > 0f && Scene.Runner.saltando);
		Host.Run(1f);
		Swipe(0f, -100f);
		Assert.True(Scene.Runner.isDown);
		Swipe(-100f, 0f);
		Host.Run(0.8f);
		Assert.Equal(0, Scene.Lane);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheTwoOtherTouchControlsTurnSwipesIntoTheirCommands()
	{
		TouchesGestures2 two = null;
		TouchesGestures22_10_2015 perStep = null;
		Host.Load(() =>
		{
			GameObject go = new GameObject("ControlTactil");
			two = go.AddComponent<TouchesGestures2>();
			perStep = go.AddComponent<TouchesGestures22_10_2015>();
		});
		Host.Frame();
		// The first slides on a left drag and jumps on a right one; the second reads the four
		// directions, past a twentieth of an inch (12 pixels at 240 dpi) per frame.
		Swipe(-60f, 0f);
		Assert.True(two.GetSlideDownPressed_());
		Assert.True(perStep.GetLeftPressed_());
		Swipe(60f, 0f);
		Assert.True(two.GetSaltoPressed_());
		Assert.True(perStep.GetRightPressed_());
		Swipe(0f, 60f);
		Assert.False(two.GetSaltoPressed_());
		Assert.True(perStep.GetSaltoPressed_());
		Swipe(0f, -60f);
		Assert.False(two.GetSlideDownPressed_());
		Assert.True(perStep.GetSlideDownPressed_());
		Swipe(10f, 0f);
		Assert.False(perStep.GetRightPressed_());

		// Every frame's touch counts, though the physics steps only every other frame.
		Time.fixedDeltaTime = 2f * Host.FrameTime;
		Swipe(60f, 0f);
		Assert.True(perStep.GetRightPressed_());
		Swipe(-60f, 0f);
		Assert.True(perStep.GetLeftPressed_());

		// A screen that reports no dpi counts as 160: a twentieth of an inch is 8 pixels.
		Screen.dpi = 0f;
		TouchesGestures22_10_2015 noDpi = null;
		Host.Load(() => noDpi = new GameObject("ControlTactil2").AddComponent<TouchesGestures22_10_2015>());
		Host.Frame();
		Swipe(5f, 0f);
		Assert.False(noDpi.GetRightPressed_());
		Swipe(10f, 0f);
		Assert.True(noDpi.GetRightPressed_());
		Assert.Empty(Host.Errors);
	}

	static float[] PlacedZ(int skip)
	{
		return Scene.Generator.currentTracks.Where(t => t != null).Skip(skip).Select(t => t.transform.position.z).ToArray();
	}

	[Fact]
	public void TheTrackChainsPiecesRecyclesPassedOnesAndItsSpeedPieceLaysTheNextBatchFaster()
	{
		Play();
		RandomLevel02 level = Scene.Generator;
		// Nine pieces of pool A and, eighth, the speed piece, each starting at the end of the one before.
		Assert.Equal(new[] { 30f, 60f, 90f, 120f, 150f, 180f, 210f, 270f, 300f }, PlacedZ(0));
		Assert.Equal(240f, level.emptySpeed.transform.position.z);
		GameObject first = level.currentTracks[0];
		Assert.DoesNotContain(first, level.tracksA);

		Assert.True(Host.RunUntil(() => Body.z > 61f, 5f));
		Assert.Contains(first, level.tracksA);
		Assert.Equal(60f, level.currentTracks[0].transform.position.z);

		Assert.True(Host.RunUntil(() => Body.z > 267f, 20f));
		float speed = Scene.Runner.speed;
		Host.Run(1.1f);
		Assert.InRange(Scene.Runner.speed - speed, 2f, 2.7f);
		Assert.True(Host.RunUntil(() => PlacedZ(0).Last() == 600f, 3f));
		Assert.Equal(new[] { 330f, 360f, 390f, 420f, 450f, 480f, 510f, 570f, 600f }, PlacedZ(PlacedZ(0).Length - 9));
		Assert.Equal(540f, level.emptySpeed2.transform.position.z);
		Assert.Empty(Host.Errors);
	}

	// Over three batches of pool A, into pool B: a placed piece is in no pool, every passed piece is
	// back in its own pool within a piece, and no piece is lost or placed twice.
	[Fact]
	public void TheTrackPoolTakesBackEveryPassedPieceIntoItsOwnPool()
	{
		Play(() => Scene.Energy.energySpeed = 0f);
		RandomLevel02 level = Scene.Generator;
		GameObject[] poolA = Scene.Pieces.Where(p => p.CompareTag("bs01")).ToArray();
		GameObject[] poolB = Scene.Pieces.Where(p => p.CompareTag("bs02")).ToArray();
		Func<bool> check = () =>
		{
			GameObject[] placed = level.currentTracks.Where(t => t != null).ToArray();
			GameObject[] freeA = level.tracksA.Where(t => t != null).ToArray();
			Assert.Empty(placed.Intersect(freeA.Concat(level.tracksB)));
			Assert.Equal(poolA.Length, freeA.Concat(placed).Intersect(poolA).Count());
			Assert.Equal(placed.Length, placed.Distinct().Count());
			Assert.All(level.tracksB.Where(t => t != null), t => Assert.Contains(t, poolB));
			// The newest may still be on its way, as the batch lays one piece a frame.
			GameObject[] laid = placed.Take(placed.Length - 1).ToArray();
			Assert.All(laid, t => Assert.True(t.transform.position.z + Scene.PieceLength > Body.z - Scene.PieceLength));
			Assert.Equal(laid.OrderBy(t => t.transform.position.z), laid);
			return placed.Any(t => t.CompareTag("bs02"));
		};
		Assert.True(Host.RunUntil(check, 80f));
		Assert.True(Body.z > 850f);
		Assert.Empty(Host.Errors);
	}

	// A full pool's last piece is drawn like the others; with all twenty laid pieces recorded,
	// handing back the oldest frees the last place for the next.
	[Fact]
	public void TheGeneratorDrawsAPoolsLastSlotAndRecordsPastAFullRecord()
	{
		Play();
		RandomLevel02 level = Scene.Generator;
		GameObject[] poolA = Scene.Pieces.Where(p => p.CompareTag("bs01")).ToArray();
		int lastDrawn = 0;
		for (int i = 0; i < 120; i++)
		{
			Array.Copy(poolA, level.tracksA, poolA.Length);
			if (level.getRandomTrackA(0) == poolA[poolA.Length - 1])
				lastDrawn++;
		}
		Assert.InRange(lastDrawn, 3, 20);

		GameObject[] laid = level.currentTracks;
		while (laid[19] == null)
			level.addTrackCurrent(new GameObject("Laid"));
		GameObject oldest = laid[0], newest = laid[19], next = new GameObject("Next");
		Assert.Same(oldest, level.shiftCurrent());
		Assert.Same(newest, laid[18]);
		level.addTrackCurrent(next);
		Assert.Same(next, laid[19]);
	}

	// The generator's other version: pieces joined by their ref1 on the last one's ref2, with the
	// camera's waypoints; its setMovable hides the oldest piece and hands it back for the next batch.
	[Fact]
	public void TheOtherGeneratorJoinsPiecesRefToRefWithWaypointsAndReusesTheOldest()
	{
		RandomLevel02_29_12 level = null;
		GameObject[] pieces = new GameObject[13];
		Host.Load(() =>
		{
			Scene.Make("00_GameGlobal", null, Vector3.zero, "Singleton").AddComponent<GameProgress>();
			Scene.Make("RailCamera", null, Vector3.zero, "RailCam").AddComponent<CameraRunnerUnl>();
			Transform pool = Scene.Make("baseTracks", null, Vector3.zero, "baseTracks").transform;
			for (int i = 0; i < pieces.Length; i++)
			{
				string tag = i < 3 ? new[] { "emptyTrack", "emptySpeed", "emptySpeed2" }[i] : "bs01";
				pieces[i] = Scene.Make(tag + i, pool, new Vector3(0f, 0f, -100f), tag);
				Scene.Make("ref1", pieces[i].transform, Vector3.zero, null);
				Scene.Make("refcentro", pieces[i].transform, new Vector3(0f, 0f, Scene.PieceLength / 2f), null);
				Scene.Make("ref2", pieces[i].transform, new Vector3(0f, 0f, Scene.PieceLength), null);
			}
			level = Scene.Make("Generator", null, Vector3.zero, "generator").AddComponent<RandomLevel02_29_12>();
		});
		Host.Frame();
		Func<float[]> placedZ = () => pieces.Skip(3).Where(p => p.activeInHierarchy).Select(p => p.transform.position.z).OrderBy(z => z).ToArray();
		Assert.Equal(new[] { 30f, 60f, 90f, 120f, 150f, 180f, 210f, 270f, 300f }, placedZ());
		Assert.Equal(240f, pieces[1].transform.position.z);
		Transform points = GameObject.Find("PointsToGo").transform;
		Assert.Equal(21, points.childCount);
		Assert.Equal(new Vector3(0f, 0f, 285f), points.Find("point018").position);
		Assert.Equal(new Vector3(0f, 0f, 330f), points.Find("point021").position);

		GameObject oldest = pieces.Single(p => p.activeInHierarchy && p.transform.position.z == 30f);
		level.StartCoroutine(level.setMovable());
		Host.Run(1.1f);
		Assert.False(oldest.activeSelf);
		for (int i = 0; i < 8; i++)
			level.StartCoroutine(level.setMovable());
		Host.Run(1.1f);
		level.StartCoroutine(level.rePosition(2));
		Host.Run(4f);
		Assert.Equal(new[] { 330f, 360f, 390f, 420f, 450f, 480f, 510f, 570f, 600f }, placedZ());
		Assert.Equal(540f, pieces[2].transform.position.z);
		Assert.Equal(41, points.childCount);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EnergyDrainsWarnsUnder40AndAnEmptyBarKnocksTheFoxDown()
	{
		Play(() => Scene.Energy.energySpeed = 25f);
		Host.Run(1f);
		Assert.InRange(Scene.Energy.energy, 74f, 76f);
		Assert.Equal(Scene.Energy.energy / 100f, Scene.Energy.energyBarra.sliderValue, 0.01);
		Assert.False(Scene.Energy.energyTween.enabled);

		Assert.True(Host.RunUntil(() => Scene.Energy.energy < 40f, 2f));
		Host.Frame();
		Assert.True(Scene.Energy.energyTween.enabled);
		Assert.Equal(UITweener.Style.Loop, Scene.Energy.energyTween.style);
		Assert.True(GameObject.FindWithTag("lowEnergy1").GetComponent<AudioSource>().isPlaying);

		Assert.False(Scene.Runner.placaje);
		Assert.True(Host.RunUntil(() => Scene.Runner.placaje, 3f));
		Assert.True(Scene.Energy.energy <= 0f);
		float z = Body.z;
		Host.Run(0.5f);
		Assert.Equal(z, Body.z, 0.01);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheOtherEnergyBarLosesAPointAnIntervalFlashesUnder40AndKnocksTheFoxDownWhenEmpty()
	{
		EnergyUnl1 energy = null;
		Transform bar = null;
		Play(() =>
		{
			Scene.Energy.energySpeed = 0f;
			energy = Scene.Make("EnergyBar1", null, Vector3.zero, null).AddComponent<EnergyUnl1>();
			energy.seconds = 0.05f;
			bar = Scene.Make("Bar", energy.transform, Vector3.zero, "BarraEnergy").transform;
			bar.gameObject.AddComponent<MeshRenderer>();
		});
		Host.Run(1f);
		Assert.InRange(energy.energy, 79f, 81f);
		Assert.Equal(energy.energy / 103f, bar.localScale.x, 0.02);
		Assert.True(Host.RunUntil(() => energy.energy < 40f, 3f));
		Assert.True(Host.RunUntil(() => bar.renderer.material.color == Color.red, 0.5f));
		Assert.False(Scene.Runner.placaje);
		Assert.True(Host.RunUntil(() => Scene.Runner.placaje, 3f));
		Assert.Equal(0f, energy.energy);
		Assert.Empty(Host.Errors);
	}

	// Without a bar object, Home still resets the other energy bar and the rest of the run.
	[Fact]
	public void HomeResetsTheOtherEnergyBarWithoutABar()
	{
		EnergyUnl1 energy = null;
		Play(() =>
		{
			energy = Scene.Make("EnergyBar1", null, Vector3.zero, null).AddComponent<EnergyUnl1>();
			energy.seconds = 0.05f;
		});
		Host.Run(1f);
		Assert.True(energy.energy < 90f);
		Scene.Menu.resetScene(false);
		Host.Run(1f);
		Assert.Equal(100f, energy.energy);
		Assert.Equal(0, Scene.CoinsCounter.coins);
		Assert.Empty(Host.Errors);
	}

	// Empty, the bar stops draining and the warnings stop; a continue fills it and it drains again
	// a second later.
	[Fact]
	public void RunningOutOfEnergyStopsTheDrainAndAContinueRefillsIt()
	{
		PlayerPrefs.SetInt("totalCoins", 150);
		Play(() => Scene.Energy.energySpeed = 50f);
		Assert.True(Host.RunUntil(() => Scene.Runner.placaje, 5f));
		float empty = Scene.Energy.energy;
		Assert.InRange(empty, -1f, 0f);
		Host.Run(0.5f);
		Assert.Equal(empty, Scene.Energy.energy);
		Assert.False(GameObject.FindWithTag("lowEnergy1").GetComponent<AudioSource>().isPlaying);

		Assert.True(Host.RunUntil(() => Offer, 5f));
		Scene.ExtraLife.Click_ExtraLife();
		AssertRunsOn();
		Assert.Equal(100f, Scene.Energy.energy);
		Host.Run(1f);
		Assert.InRange(Scene.Energy.energy, 60f, 80f);
		Assert.Empty(Host.Errors);
	}

	// An obstacle at z 20 in the middle lane, and what the fox has when it gets there: a shield
	// or ghost from a pickup at z 8, or a jump or slide just before.
	[Theory]
	[InlineData("wall", "", true)]
	[InlineData("wall", "ghost", false)]
	[InlineData("capsule1", "", true)]
	[InlineData("capsule1", "shield", false)]
	[InlineData("capsule2", "", true)]
	[InlineData("capsule2", "slide", false)]
	[InlineData("enemy3", "", true)]
	[InlineData("enemy3", "jump", false)]
	[InlineData("enemy3", "ghost", false)]
	[InlineData("web", "", true)]
	[InlineData("web", "jump", false)]
	[InlineData("log", "", true)]
	public void AnObstacleKnocksTheFoxDownUnlessAShieldGhostJumpOrSlideGetsItPast(string obstacle, string protection, bool knocked)
	{
		const float at = 20f;
		GameObject thing = null;
		Play(() =>
		{
			if (protection == "ghost")
				PowerUp(typeof(fantasmaPU), 8f);
			if (protection == "shield")
				PowerUp(typeof(EscudoUnl), 8f);
			switch (obstacle)
			{
			case "wall":
				thing = Wall(0f, at);
				break;
			case "capsule1":
				thing = Gate<CapsuleEnemyUNL1>(at).gameObject;
				break;
			case "capsule2":
				thing = Gate<CapsuleEnemyUNL2>(at).gameObject;
				break;
			case "enemy3":
				// Its trigger ahead, the enemy (the capsule, its slow-motion node, its animated body) at z 20.
				Transform root = Scene.Make("Enemy3", null, Vector3.zero, null).transform;
				thing = Scene.Make("Capsule", root, new Vector3(0f, 1f, at), null);
				Scene.Box(thing, new Vector3(Scene.LaneWidth - 0.4f, 2f, 1f), true);
				Scene.Make("CapsuleSlowMotion", thing.transform, Vector3.zero, null);
				Scene.Make("Malo03", thing.transform, Vector3.zero, null).AddComponent<Animation>();
				GameObject trigger = Scene.Make("Trigger", root, new Vector3(0f, 1f, at - 8f), null);
				Scene.Box(trigger, new Vector3(3f * Scene.LaneWidth, 2f, 1f), true);
				trigger.AddComponent<EnemieTrigger3UNL>().capsuleChoque = thing.AddComponent<CapsuleEnemyUNL3>();
				break;
			case "web":
				Transform web = Scene.Make("Web", null, new Vector3(0f, 0f, at), null).transform;
				thing = Scene.Make("TelaArana", web, new Vector3(0f, 1f, 0.5f), null);
				Scene.Box(thing, new Vector3(Scene.LaneWidth, 2f, 0.2f), false);
				Scene.Box(Scene.Make("Trigger", web, new Vector3(0f, 1f, 0f), null), new Vector3(Scene.LaneWidth, 2f, 1f), true).gameObject.AddComponent<TriggerTelarana>();
				break;
			case "log":
				thing = Scene.Make("Log", null, new Vector3(0f, 0.5f, at), null);
				thing.AddComponent<AudioSource>();
				thing.AddComponent<Rigidbody>();
				thing.AddComponent<TroncoDesparrame>();
				break;
			}
		});
		if (protection == "jump" || protection == "slide")
		{
			Assert.True(Host.RunUntil(() => Body.z > at - 3.5f, 3f));
			Host.PressKey(protection == "jump" ? KeyCode.UpArrow : KeyCode.DownArrow);
		}
		if (obstacle == "log")
		{
			// The stand-in moves no rigid bodies, so the log's collision comes as the engine would send it.
			Assert.True(Host.RunUntil(() => Body.z > at - 1f, 3f));
			thing.GetComponent<TroncoDesparrame>().OnCollisionEnter(new Collision { collider = Scene.Controller });
		}
		if (obstacle == "enemy3" && protection == "ghost")
		{
			// The fast or invisible runner passes: the enemy hides for 1.5 s.
			Assert.True(Host.RunUntil(() => !thing.activeSelf, 2f));
			Host.Run(1.6f);
			Assert.True(thing.activeSelf);
		}
		Assert.Equal(knocked, Host.RunUntil(() => Scene.Runner.placaje, 3f));
		if (knocked)
			Assert.InRange(Body.z, at - 2f, at + 1f);
		else
			Assert.True(Body.z > at + 10f);
		if (obstacle == "web")
			Assert.Equal(!knocked, thing.GetComponent<Collider>().isTrigger);
		if (protection == "shield")
			Assert.False(thing.GetComponent<CapsuleEnemyUNL1>().attack);
		if (obstacle == "enemy3" && protection == "jump")
		{
			// The shield-hit sound fades by 0.3 a second as it plays, and the next hit plays at full
			// volume.
			EnemieTrigger3UNL enemy = thing.transform.parent.GetComponentInChildren<EnemieTrigger3UNL>();
			AudioSource hit = GameObject.FindWithTag("shieldHit").GetComponent<AudioSource>();
			enemy.StartCoroutine(enemy.playHit());
			Host.Run(0.25f);
			Assert.True(hit.isPlaying);
			Assert.InRange(hit.volume, 0.9f, 0.95f);
			Assert.True(Host.RunUntil(() => !hit.isPlaying, 1f));
			enemy.StartCoroutine(enemy.playHit());
			Assert.True(hit.isPlaying);
			Assert.InRange(hit.volume, 0.99f, 1f);
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TurboOffCutsTheBoostUntilTurboOffTerminate()
	{
		PlayerPrefs.SetInt("global_numTurboPU", 5);
		Play(() => PowerUp(typeof(turboUnl), 8f));
		Host.Run(Program.IntroSeconds + 0.5f);
		Func<bool> boosted = () => Mathf.Abs(Scene.Runner.speed - Scene.Runner.original_speed * 1.7f) < 0.01f;
		Assert.True(boosted());
		Gate<TurboOFF>(Body.z + 5f);
		Host.Run(1.5f);
		Assert.True(Scene.Runner.invalidateBoost);
		Assert.Equal(Scene.Runner.original_speed, Scene.Runner.speed);
		Gate<TurboOFF_terminate>(Body.z + 5f);
		Host.Run(1f);
		Assert.False(Scene.Runner.invalidateBoost);
		Assert.True(boosted());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ContinuesCost150Then300CoinsAndWithoutOneTheScoreWindowBanksTheRun()
	{
		PlayerPrefs.SetInt("totalCoins", 500);
		Play();
		foreach (int price in new[] { 150, 300 })
		{
			int before = Scene.Progress.totalCoins;
			Assert.True(CrashAndOffer());
			Assert.Equal("Price of extra life : " + price, Scene.ExtraLife.mText.text);
			Scene.ExtraLife.Click_ExtraLife();
			AssertRunsOn();
			Assert.Equal(before - price, Scene.Progress.totalCoins);
			Assert.Equal(before - price, PlayerPrefs.GetInt("totalCoins"));
			Assert.Equal(100f, Scene.Energy.energy);
		}

		Assert.True(CrashAndOffer());
		Assert.False(Scene.RunEnded);
		Assert.True(Host.RunUntil(() => Scene.RunEnded, 4f));
		GameProgress progress = Scene.Progress;
		Assert.True(progress.currentCoins > 0);
		Assert.Equal(50 + progress.currentCoins, progress.totalCoins);
		Assert.Equal(progress.currentScore, progress.totalScore);
		Assert.Equal(progress.totalCoins, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal(progress.totalScore, PlayerPrefs.GetFloat("totalScore"));
		Assert.Equal("" + progress.currentCoins, Scene.ScoreWindow.coinsText.text);
		Assert.Equal("" + (int)progress.currentScore, Scene.ScoreWindow.scoreText.text);
		Assert.Equal("" + (int)progress.distanceRunned, Scene.ScoreWindow.distanceText.text);
		Assert.Empty(Host.Errors);
	}

	// 200 coins pay the first continue but not the second, at double the price; the next run's
	// first continue costs 150 again.
	[Fact]
	public void TooFewCoinsBuyNoContinueAndTheNextRunStartsAgainAt150()
	{
		PlayerPrefs.SetInt("totalCoins", 200);
		Play();
		Assert.True(CrashAndOffer());
		Scene.ExtraLife.Click_ExtraLife();
		AssertRunsOn();
		Assert.True(CrashAndOffer());
		Assert.Equal("Price of extra life : 300", Scene.ExtraLife.mText.text);
		Scene.ExtraLife.Click_ExtraLife();
		Host.Frame();
		Assert.True(Offer);
		Assert.Equal(50, Scene.Progress.totalCoins);
		Assert.True(Host.RunUntil(() => Scene.RunEnded, 4f));
		Assert.True(Scene.Runner.placaje);

		Scene.Pause.Click_Restart();
		Assert.True(CrashAndOffer());
		Assert.Equal("Price of extra life : 150", Scene.ExtraLife.mText.text);
		Assert.Empty(Host.Errors);
	}

	// A set of costume items at level 6 gives one free continue; an owned extra life is a
	// button on the offer, tapped here with the mouse.
	[Fact]
	public void ACostumeLifeAndAnOwnedExtraLifeContinueForNoCoins()
	{
		foreach (string key in new[] { "current_hat", "current_jacket", "current_trouser" })
			PlayerPrefs.SetInt(key, 6);
		PlayerPrefs.SetInt("global_numextraLifePU", 1);
		extralifeSingleUse1 button = null;
		Play(() =>
		{
			Scene.Make("GUICamera", null, new Vector3(0f, -50f, 0f), "GUICam").AddComponent<Camera>();
			GameObject go = Scene.Make("ExtraLife1", null, new Vector3(0f, -50f, 10f), null);
			button = go.AddComponent<extralifeSingleUse1>();
			button.pauseCollider = Scene.Box(go, new Vector3(4f, 4f, 1f), false);
			button.mRender = go.AddComponent<MeshRenderer>();
			button.renderText = Scene.Make("Count", go.transform, Vector3.zero, null).AddComponent<MeshRenderer>();
			button.mText = button.renderText.gameObject.AddComponent<TextMesh>();
		});
		Assert.Equal(1, Scene.Progress.costumeExtraLife);
		Assert.Equal("01", button.mText.text);

		Wall(0f, Body.z + 8f);
		Assert.True(Host.RunUntil(() => Scene.Runner.placaje, 2f));
		AssertRunsOn();
		Assert.Equal(0, Scene.Progress.costumeExtraLife);

		Assert.True(CrashAndOffer());
		Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		Host.MouseDown(0, centre);
		Host.Frame();
		Host.MouseUp(0, centre);
		AssertRunsOn();
		Assert.Equal(0, Scene.GlobalScore.numextraLifePU);
		Assert.False(button.mRender.enabled);
		Assert.Equal(0, Scene.Progress.totalCoins);
		Assert.Empty(Host.Errors);
	}
}
