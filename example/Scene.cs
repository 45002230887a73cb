// The host's part of the game: what the engine would load from the game scene and from the
// 00_GameGlobal prefab, built by code with the names, tags, layers, components and inspector values
// that the run's scripts look up. No art: renderers, meshes, sounds and animations are the
// stand-in's plain objects. The example program and the tests of the run both build it from here.
using System.Collections.Generic;
using UnityEngine;

public static class Scene
{
	// Lanes sit at -LaneWidth, 0 and +LaneWidth on x (FoxfRunnerUnl.distanceCarriles).
	public const float LaneWidth = 3f;
	// Every track piece is this long; its "ref2" child, where the next one starts, is at its end.
	public const float PieceLength = 30f;
	// Layers the scripts check: 8 the runner, 18 pickups and track triggers (the scripts set it
	// themselves), 20 the walls that knock the runner down.
	public const int RunnerLayer = 8;
	public const int WallLayer = 20;

	// Track pieces: one string per design, a group of three lanes (left, middle, right) for each of
	// the piece's three stretches, front to back: 'c' a row of coins, 's' a shoe, 'w' a wall,
	// '.' nothing. Pool A (tag bs01) serves the first three batches and keeps the middle lane free
	// of walls; pool B (tag bs02) serves the rest. Each pool holds 12: a batch takes 9 while up to
	// 2 are still under the runner.
	public static readonly string[] PiecesA = {
		".c.|c.c|.c.", "cc.|.cw|.c.", ".c.|wcc|.s.", ".s.|cc.|.cw", "w.c|.c.|cc.", ".cc|ccw|.c.",
		"..c|.c.|wc.", "cc.|.s.|.cw", "c.w|.c.|.cc", ".c.|c.c|wc.", "w.s|.c.|c.c", ".c.|.cc|.c.",
	};
	public static readonly string[] PiecesB = {
		".w.|c.c|.c.", "c.w|.c.|w.c", ".c.|wcc|c.w", "cw.|.s.|.cw", ".cw|w.c|.c.", "c.c|.w.|c.c",
		"w.c|c.w|.s.", ".s.|wc.|.cw", "c.w|.w.|c.c", ".w.|s.c|c.w", "wc.|.cw|.c.", "..c|cw.|.cc",
	};

	public static GameObject Fox;                 // FoxNode
	public static FoxfRunnerUnl Runner;
	public static GameObject CollisionNode;       // the runner's body: CharacterController, FoxChocaCon, AnimationFoxUnl
	public static CharacterController Controller;
	public static AnimationFoxUnl FoxAnimation;
	public static FoxChocaCon FoxChoca;
	public static CameraRunnerUnl RailCamera;
	public static FollowNodeUnl GameCamera;
	public static Camera Camera;
	public static RandomLevel02 Generator;
	public static ScoreLocalUnl ScoreLocal;
	public static ColocaPowerUP PowerUps;
	public static MissionManager Missions;
	public static EnergyUnl Energy;
	public static coinsCount CoinsCounter;
	public static MenuGUI Menu;
	public static Windows_ngui Windows;
	public static pauseIxmevia Pause;
	public static ScoreWindow ScoreWindow;
	public static extralifeSingleUse ExtraLife;
	public static musicUnl Music;
	public static TouchesGestures Touches;
	public static GameObject[] Pieces;            // every pooled track piece, pool A then pool B

	public static GameGlobal Global { get { return GameGlobal.GetInstance(); } }
	public static GameProgress Progress { get { return GameGlobal.GetInstance().gameProgress; } }
	public static scoreGlobalUNL GlobalScore { get { return GameGlobal.GetInstance().gameProgressOLD; } }

	// The runner's lane: -1, 0 or 1, from the body's offset to the middle lane.
	public static int Lane { get { return Mathf.RoundToInt((CollisionNode.transform.position.x - Fox.transform.position.x) / LaneWidth); } }

	// The score window's panel (CrackedScreen's first child) shows once the run has ended.
	public static bool RunEnded { get { return ScoreWindow.transform.GetChild(0).gameObject.activeSelf; } }

	/// <summary>
	/// Clears the engine's scene and builds the game scene anew. PlayerPrefs (a file) is kept.
	/// </summary>
	public static void Build()
	{
		Host.Reset();
		// The singleton's object went with the old scene; the next GetInstance makes a new one.
		GameGlobal.Instance = null;
		Host.Load(BuildObjects);
	}

	static void BuildObjects()
	{
		RegisterGameGlobal();
		// The singleton is made first, so its GameProgress restores the save before any scene
		// script's Start reads or saves progress.
		GameGlobal.GetInstance();
		BuildSounds();
		BuildFox();
		BuildCameras();
		BuildGui();
		BuildMissions();
		BuildTrack();
		// The generator comes last, so every piece has woken before RandomLevel02.Awake lays the
		// first batch out and hides the pool.
		BuildGenerator();
	}

	// --- 00_GameGlobal: the prefab GameGlobal instantiates through Resources.Load ---

	static void RegisterGameGlobal()
	{
		GameObject prefab = Host.NewPrefab("00_GameGlobal");
		prefab.tag = "Singleton";
		prefab.AddComponent<GameProgress>();
		prefab.AddComponent<scoreGlobalUNL>();
		prefab.AddComponent<Translate>();
		Host.Register("00_GameGlobal", prefab);
	}

	// --- sounds, found by tag or by name under the object tagged "Sounds" ---

	static void BuildSounds()
	{
		GameObject sounds = Make("Sounds", null, Vector3.zero, "Sounds");
		foreach (string name in new[] { "sTurboIn", "sTurboOut", "sTurboLoop", "sMovement", "crashSound", "lentaEntSound", "lentSalSound" })
			Sound(name, sounds.transform, null);
		string[][] tagged = {
			new[] { "coinSound", "coinS" }, new[] { "zapaSound", "zapaS" }, new[] { "fantasmaSound", "fantasmaSound" },
			new[] { "lowEnergySound", "lowEnergy1" }, new[] { "energyFoxSound1", "energyFox1" }, new[] { "energyFoxSound2", "energyFox2" },
			new[] { "imanSound", "imanSound" }, new[] { "escudoSound", "escudoSound" }, new[] { "shieldHitSound", "shieldHit" },
			new[] { "clickSound", "clickSound" },
		};
		foreach (string[] s in tagged)
			Sound(s[0], sounds.transform, s[1]);

		GameObject music = Make("Music", null, Vector3.zero, "musicUNL");
		Music = music.AddComponent<musicUnl>();
		Music.music1 = Sound("music1", music.transform, null, 120f);
		Music.music2 = Sound("music2", music.transform, null, 120f);
	}

	// --- the fox: FoxNode, its Rail and its body Collision_Node ---

	static void BuildFox()
	{
		// FoxNode stays at the origin. It is turned a quarter to the right, so that its local z
		// runs across the lanes: the runner zeroes the Rail's local y and z each frame, which keeps
		// the Rail on the middle lane while it follows the body forward, and the body's offset from
		// the Rail is then its lane position.
		Fox = Make("FoxNode", null, Vector3.zero, "FoxTag");
		Fox.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Runner = Fox.AddComponent<FoxfRunnerUnl>();
		Runner.speed = 12f;
		Runner.gravity = 40f;
		Runner.jumpSpeed = 13f;
		Runner.velocidad_giro = 4f;
		Runner.minFOV = 60f;
		Runner.maxFOV = 75f;
		Runner.distanceCarriles = LaneWidth;

		Make("Rail", Fox.transform, Vector3.zero, null);

		CollisionNode = Make("Collision_Node", Fox.transform, Vector3.zero, "FoxCollider");
		CollisionNode.transform.position = new Vector3(0f, 0f, 2f);
		CollisionNode.transform.rotation = Quaternion.identity;
		CollisionNode.layer = RunnerLayer;
		Controller = CollisionNode.AddComponent<CharacterController>();
		Controller.center = new Vector3(0f, 1f, 0f);
		Controller.radius = 0.5f;
		Controller.height = 2f;
		FoxChoca = CollisionNode.AddComponent<FoxChocaCon>();
		FoxAnimation = CollisionNode.AddComponent<AnimationFoxUnl>();
		Transform body = CollisionNode.transform;
		foreach (string name in new[] { "pisadaTierraSound", "jumpSound", "jumpVoiceSound", "deslizSound" })
			Sound(name, body, null);

		GameObject malla = Make("FoxMalla", body, Vector3.zero, "FoxMalla");
		malla.AddComponent<Animation>();
		FoxAnimation.scareTransform = malla.transform;
		FoxAnimation.scareS = Sound("scareSound", body, null);
		FoxAnimation.scareS2 = Sound("scareSound2", body, null);

		// The costume: three materials (body, trousers, jacket) in a normal and a ghost look, a hat,
		// and the shop's three categories the textures and hat meshes come from.
		FoxChoca.malla = malla.AddComponent<MeshRenderer>();
		FoxChoca.matNormalArray = new[] { new Material(Shader.Find("Diffuse")), new Material(Shader.Find("Diffuse")), new Material(Shader.Find("Diffuse")) };
		FoxChoca.matFantasmaArray = new[] { new Material(Shader.Find("Transparent/Diffuse")), new Material(Shader.Find("Transparent/Diffuse")), new Material(Shader.Find("Transparent/Diffuse")) };
		FoxChoca.hatMat = new Material(Shader.Find("Diffuse"));
		FoxChoca.hatMat_gost = new Material(Shader.Find("Transparent/Diffuse"));
		GameObject hat = Make("Hat", malla.transform, new Vector3(0f, 1.8f, 0f), null);
		FoxChoca.hatFilter = hat.AddComponent<MeshFilter>();
		hat.AddComponent<MeshRenderer>();
		GameObject costumes = Make("Costumes", null, Vector3.zero, null);
		FoxChoca.hatSelection = Costume(costumes, "Hat");
		FoxChoca.jacketSelection = Costume(costumes, "Jacket");
		FoxChoca.trousersSelection = Costume(costumes, "Trousers");

		// Effects the runner finds by tag and hides at Start.
		Runner.destello = Make("Destello", body, Vector3.zero, null).transform;
		Make("Polvo", body, Vector3.zero, "polvoParticle").AddComponent<ParticleSystem>();
		foreach (string[] e in new[] { new[] { "TurboEffect", "turboEff" }, new[] { "SimpleBoost", "simpleBoost" }, new[] { "Escudo", "EscudoFox" }, new[] { "Iman", "ImanFox" }, new[] { "ControlsChange", "controlsChange" } })
			Make(e[0], body, Vector3.zero, e[1]);

		// Swipes come through ControlTactil even when the keyboard steers.
		Touches = Make("ControlTactil", null, Vector3.zero, null).AddComponent<TouchesGestures>();
	}

	static HatSelection Costume(GameObject costumes, string name)
	{
		HatSelection sel = Make(name, costumes.transform, Vector3.zero, null).AddComponent<HatSelection>();
		// As many items as GameProgress keeps owned flags for (11).
		sel.mTexture = new Texture[11];
		sel.mMeshes = new Mesh[11];
		for (int i = 0; i < 11; i++)
		{
			sel.mTexture[i] = new Texture2D(1, 1);
			sel.mTexture[i].name = name + i;
			sel.mMeshes[i] = new Mesh();
			sel.mMeshes[i].name = name + i;
		}
		return sel;
	}

	// --- cameras: the rail that measures the run, the target that follows the body, the view ---

	static void BuildCameras()
	{
		GameObject rail = Make("RailCamera", null, new Vector3(0f, 3f, 2f), "RailCam");
		RailCamera = rail.AddComponent<CameraRunnerUnl>();

		GameObject target = Make("CameraTarget", null, new Vector3(0f, 3f, 0f), null);
		railSystemCameraPos follow = target.AddComponent<railSystemCameraPos>();
		follow.railCamera = rail.transform;
		follow.controllerTarget = CollisionNode.transform;

		GameObject view = Make("GameCamera", null, new Vector3(0f, 6f, -5f), "gameCam");
		Camera = view.AddComponent<Camera>();
		Camera.fieldOfView = Runner.minFOV;
		view.AddComponent<Animation>();
		GameCamera = view.AddComponent<FollowNodeUnl>();
		GameCamera.newSystemTarget = target.transform;
		GameCamera.intro_cameraTarget = GameObject.FindWithTag("FoxMalla");
	}

	// --- the HUD, the menus, the pause, continue and score panels ---

	static void BuildGui()
	{
		GameObject hud = Make("HUD", null, Vector3.zero, null);
		GameObject counter = Make("CoinsCounter", hud.transform, Vector3.zero, "PlusPunt");
		counter.AddComponent<TextMesh>();
		CoinsCounter = counter.AddComponent<coinsCount>();

		GameObject energy = Make("EnergyBar", hud.transform, Vector3.zero, "Energy");
		Energy = energy.AddComponent<EnergyUnl>();
		Energy.energySpeed = 2.5f;
		Energy.suma = 10;
		Energy.energyBarra = energy.AddComponent<UISlider>();
		Energy.energyTween = Tween(Make("EnergyBlink", energy.transform, Vector3.zero, null), 0.4f);

		// The x2 badge the multiplier power-up blinks on the HUD.
		multiplierTween = Tween(Make("MultiplierX2", hud.transform, Vector3.zero, null), 0.5f);

		// Pause: its first child is the pause menu, its tween's sprite the dark cover.
		GameObject pause = Make("Pause", null, Vector3.zero, null);
		Make("PauseMenu", pause.transform, Vector3.zero, null).SetActive(false);
		Pause = pause.AddComponent<pauseIxmevia>();
		Pause.mTween = Tween(Make("PauseCover", pause.transform, Vector3.zero, null), 0.3f);

		// The continue offer after a crash.
		GameObject extra = Make("ExtraLife", null, Vector3.zero, "extralife");
		GameObject extraPanel = Make("ExtraLifePanel", extra.transform, Vector3.zero, null);
		ExtraLife = extra.AddComponent<extralifeSingleUse>();
		ExtraLife.mText = Make("Price", extraPanel.transform, Vector3.zero, null).AddComponent<UILabel>();
		ExtraLife.mTween = Tween(Make("ExtraLifeCover", extra.transform, Vector3.zero, null), 0.3f);
		extraPanel.SetActive(false);

		// The end of the run.
		GameObject cracked = Make("CrackedScreen", null, Vector3.zero, "CrackedScreen");
		GameObject scorePanel = Make("ScorePanel", cracked.transform, Vector3.zero, null);
		ScoreWindow = cracked.AddComponent<ScoreWindow>();
		ScoreWindow.scoreText = Make("Score", scorePanel.transform, Vector3.zero, null).AddComponent<UILabel>();
		ScoreWindow.distanceText = Make("Distance", scorePanel.transform, Vector3.zero, null).AddComponent<UILabel>();
		ScoreWindow.coinsText = Make("Coins", scorePanel.transform, Vector3.zero, null).AddComponent<UILabel>();
		scorePanel.SetActive(false);

		// The menu's window list under nGUI_root, all closed during the run. The run opens window 6,
		// the "mission complete" popup (MissionManager.CompleteMission); 0 to 5 stand for the menus
		// this scene leaves out.
		GameObject root = Make("nGUI_root", null, Vector3.zero, "nGUI_root");
		Windows = root.AddComponent<Windows_ngui>();
		Windows.windows = new Window_state[7];
		for (int i = 0; i < Windows.windows.Length; i++)
		{
			GameObject w = Make(i == 6 ? "MissionCompleteWindow" : "Window" + i, root.transform, Vector3.zero, null);
			Make("Panel", w.transform, Vector3.zero, null).SetActive(false);
			Window_state state = new Window_state();
			state.mWindow = w;
			state.showGameCamera = true;
			Windows.windows[i] = state;
		}
		Windows.background = Make("Background", root.transform, Vector3.zero, null).AddComponent<UISprite>();
		Windows.background.color = new Color(0f, 0f, 0f, 0f);
		Windows.background.enabled = false;
		missionTween = Tween(Make("MissionCompleteBanner", Windows.windows[6].mWindow.transform.GetChild(0), Vector3.zero, null), 0.5f);

		GameObject menu = Make("GUI_menu", null, Vector3.zero, "GUI_menu");
		Menu = menu.AddComponent<MenuGUI>();
	}

	static TweenScale multiplierTween;
	static TweenScale missionTween;

	static TweenScale Tween(GameObject go, float duration)
	{
		go.AddComponent<UISprite>();
		TweenScale tween = go.AddComponent<TweenScale>();
		tween.from = Vector3.one;
		tween.to = new Vector3(1.2f, 1.2f, 1.2f);
		tween.duration = duration;
		tween.enabled = false;
		return tween;
	}

	// --- missions: nine in groups of three, children of the MissionManager ---

	static readonly object[][] MissionList = {
		new object[] { kindOfMission.CoinsSingleRace, 10, "" }, new object[] { kindOfMission.JumpSingleRun, 1, "" }, new object[] { kindOfMission.DistanceSingleRace, 200, "" },
		new object[] { kindOfMission.CoinsTotal, 100, "" }, new object[] { kindOfMission.SlideTotal, 3, "" }, new object[] { kindOfMission.Crash, 1, "Wall" },
		new object[] { kindOfMission.DistanceTotal, 3000, "" }, new object[] { kindOfMission.ScoreSingleRace, 5000, "" }, new object[] { kindOfMission.UsePowerUp, 2, "" },
	};

	static void BuildMissions()
	{
		GameObject manager = Make("Missions", null, Vector3.zero, "MissionManager");
		for (int i = 0; i < MissionList.Length; i++)
		{
			GenericMission m = Make("Mission" + i, manager.transform, Vector3.zero, null).AddComponent<GenericMission>();
			m.posInArray = i;
			m.missionKind = (kindOfMission)MissionList[i][0];
			m.amountToComplete = (int)MissionList[i][1];
			m.item_mision = (string)MissionList[i][2];
		}
		Missions = manager.AddComponent<MissionManager>();
		Missions.completeTweener = missionTween;
		// Not under the manager, whose children are all missions.
		Missions.completeSound = Sound("completeSound", GameObject.Find("Sounds").transform, null);
	}

	// --- the track: the pool of pieces under baseTracks, the start and the two speed pieces ---

	static void BuildTrack()
	{
		GameObject pool = Make("baseTracks", null, Vector3.zero, "baseTracks");
		List<GameObject> pieces = new List<GameObject>();
		for (int i = 0; i < PiecesA.Length; i++)
			pieces.Add(Piece("TrackA" + i, "bs01", PiecesA[i], pool.transform, false));
		for (int i = 0; i < PiecesB.Length; i++)
			pieces.Add(Piece("TrackB" + i, "bs02", PiecesB[i], pool.transform, false));
		Pieces = pieces.ToArray();
		// The start piece has no trigger; the speed pieces' triggers lay out the next batch.
		Piece("StartTrack", "emptyTrack", "...|...|...", pool.transform, false);
		Piece("SpeedTrack1", "emptySpeed", ".c.|.c.|.c.", pool.transform, true);
		Piece("SpeedTrack2", "emptySpeed2", "c.c|c.c|c.c", pool.transform, true);
	}

	static GameObject Piece(string name, string tag, string layout, Transform pool, bool speedPiece)
	{
		GameObject piece = Make(name, pool, Vector3.zero, tag);
		Make("ref2", piece.transform, new Vector3(0f, 0f, PieceLength), null);
		// The power-up slot ColocaPowerUP fills: DUMMYPU's first child, in the middle lane.
		GameObject slot = Make("DUMMYPU", piece.transform, Vector3.zero, null);
		Make("slot", slot.transform, new Vector3(0f, 1f, PieceLength / 2f), null);
		if (tag != "emptyTrack")
		{
			// At the piece's end: the runner leaving it hands it back to its pool (or, on a speed
			// piece, lays out the next batch and speeds up).
			GameObject trigger = Make("setMovable", piece.transform, new Vector3(0f, 1f, PieceLength - 1f), null);
			Box(trigger, new Vector3(3f * LaneWidth, 4f, 1f), true);
			trigger.AddComponent<setMovableTrack>().repositionTrack = speedPiece;
		}
		string[] stretches = layout.Split('|');
		for (int h = 0; h < stretches.Length; h++)
		{
			float z = 3f + h * (PieceLength / stretches.Length);
			for (int lane = 0; lane < 3; lane++)
			{
				float x = (lane - 1) * LaneWidth;
				string item = name + "_" + h + lane;
				switch (stretches[h][lane])
				{
				case 'c':
					for (int c = 0; c < 3; c++)
						Coin(item + "_coin" + c, piece.transform, new Vector3(x, 1f, z + c * 2.5f));
					break;
				case 's':
					Shoe(item + "_shoe", piece.transform, new Vector3(x, 1f, z + 2.5f));
					break;
				case 'w':
					GameObject wall = Make(item + "_wall", piece.transform, new Vector3(x, 1.5f, z + 2.5f), "Wall");
					wall.layer = WallLayer;
					Box(wall, new Vector3(LaneWidth - 0.4f, 3f, 1f), false);
					break;
				}
			}
		}
		return piece;
	}

	// A coin: the group (tag coinsVis, which the magnet pulls) holds the trigger with Coins and the
	// place of the coin's look, CoinRender/coin, which Coins hides and shows.
	static void Coin(string name, Transform parent, Vector3 localPos)
	{
		GameObject coin = Make(name, parent, localPos, "coinsVis");
		GameObject trigger = Make("CoinCollider", coin.transform, Vector3.zero, null);
		Box(trigger, new Vector3(1f, 1f, 1f), true);
		trigger.AddComponent<Coins>();
		GameObject render = Make("CoinRender", coin.transform, Vector3.zero, null);
		Make("coin", render.transform, Vector3.zero, null);
	}

	// A shoe: refills energy (EnergyUnl.suma) and counts for the shoe missions.
	static void Shoe(string name, Transform parent, Vector3 localPos)
	{
		GameObject shoe = Make(name, parent, localPos, "ZapaVis");
		Box(shoe, new Vector3(1f, 1f, 1f), true);
		Make("ShoeRender", shoe.transform, Vector3.zero, null).AddComponent<MeshRenderer>();
		ZapatillaUnl z = shoe.AddComponent<ZapatillaUnl>();
		z.zapaPparent = shoe.transform;
		z.zapaP = Make("ShoeSparkle", shoe.transform, Vector3.zero, null);
	}

	// --- the generator: the track, the local score and the power-up placer ---

	static void BuildGenerator()
	{
		GameObject generator = Make("Generator", null, Vector3.zero, "generator");
		Generator = generator.AddComponent<RandomLevel02>();
		ScoreLocal = generator.AddComponent<ScoreLocalUnl>();
		PowerUps = generator.AddComponent<ColocaPowerUP>();
		PowerUps.imanPU = PowerUp("PU_Iman", typeof(ImanUNL));
		PowerUps.fantasmaPU = PowerUp("PU_Fantasma", typeof(fantasmaPU));
		PowerUps.multiplierPU = PowerUp("PU_Multiplier", typeof(multiplierPU_ingame));
	}

	// A power-up prefab: the root the placer copies and a pickup child with the script, its trigger
	// and its two renderers.
	static GameObject PowerUp(string name, System.Type script)
	{
		GameObject prefab = Host.NewPrefab(name);
		GameObject pickup = Make(name + "_pickup", prefab.transform, Vector3.zero, null);
		Box(pickup, new Vector3(1.5f, 2f, 1.5f), true);
		Renderer r1 = Make("Render1", pickup.transform, Vector3.zero, null).AddComponent<MeshRenderer>();
		Renderer r2 = Make("Render2", pickup.transform, Vector3.zero, null).AddComponent<MeshRenderer>();
		Component c = pickup.AddComponent(script);
		if (c is ImanUNL) { ((ImanUNL)c).render1 = r1; ((ImanUNL)c).render2 = r2; }
		if (c is fantasmaPU) { ((fantasmaPU)c).render1 = r1; ((fantasmaPU)c).render2 = r2; }
		if (c is multiplierPU_ingame)
		{
			multiplierPU_ingame m = (multiplierPU_ingame)c;
			m.render1 = r1;
			m.render2 = r2;
			m.multiplierTween = multiplierTween;
			// Its pickup sound sits on the pickup itself.
			pickup.AddComponent<AudioSource>().clip = AudioClip.Create(name, 22050, 1, 44100, false);
		}
		return prefab;
	}

	// --- helpers ---

	// A named object under parent at a local position, with a tag.
	public static GameObject Make(string name, Transform parent, Vector3 localPos, string tag)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		go.transform.localPosition = localPos;
		if (tag != null)
			go.tag = tag;
		return go;
	}

	public static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	// An AudioSource with a clip of the given length, so isPlaying ends as a real sound would.
	public static AudioSource Sound(string name, Transform parent, string tag, float seconds = 0.5f)
	{
		AudioSource source = Make(name, parent, Vector3.zero, tag).AddComponent<AudioSource>();
		source.clip = AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
		return source;
	}
}
