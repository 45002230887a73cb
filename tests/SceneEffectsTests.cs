// Job 20: scene effects and HUD (movers, cameras, shadow, HUD texts, effects that show, hide or fade).
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SceneEffectsTests : GameTest, IDisposable
{
	public new void Dispose()
	{
		Screen.width = 800;
		Screen.height = 480;
		QualitySettings.currentLevel = QualityLevel.Good;
		base.Dispose();
	}

	static T Add<T>(string name, Vector3 position) where T : Component
	{
		return Scene.Make(name, null, position, null).AddComponent<T>();
	}

	[Fact]
	public void MoversMoveAndTurnInTheHostsFrames()
	{
		Scene.Build();
		Transform turner = null, track = null, list = null, orbitTarget = null, shadow = null;
		LookAtTarget_editMode orbit = null, late = null;
		LookAtTarget_realTime look = null;
		Host.Load(() => {
			turner = Add<RotateY>("Turner", Vector3.zero).transform;
			track = Add<moveTrack>("Track", Vector3.zero).transform;
			list = Scene.Make("List", null, Vector3.zero, null).transform;
			Add<moveLista>("Scroller", Vector3.zero).lista = list.gameObject;
			// The menu's orbiting camera: the target yaws, its child pitches, the camera zooms.
			orbitTarget = Scene.Make("OrbitTarget", null, new Vector3(50f, 0f, 10f), null).transform;
			Scene.Make("Pitch", orbitTarget, Vector3.zero, null);
			orbit = Add<LookAtTarget_editMode>("OrbitCamera", new Vector3(50f, 0f, 0f));
			orbit.target = orbitTarget;
			orbit.accel_right = 90f;
			orbit.accel_zoom = 1f;
			orbit.shouldUpdate = true;
			// Another, given its target only after it started.
			late = Add<LookAtTarget_editMode>("LateCamera", new Vector3(70f, 0f, 0f));
			late.accel_right = 90f;
			late.shouldUpdate = true;
			look = Add<LookAtTarget_realTime>("LookCamera", new Vector3(60f, 5f, 0f));
			look.target = Scene.Make("LookTarget", null, new Vector3(60f, 0f, 10f), null).transform;
			look.shouldUpdate = true;
			// A shadow 3 above a floor away from the track.
			Scene.Box(Scene.Make("Floor", null, new Vector3(100f, -0.5f, 0f), null), new Vector3(10f, 1f, 10f), false);
			GameObject caster = Scene.Make("Caster", null, new Vector3(100f, 3f, 0f), null);
			shadow = Scene.Make("Shadow", caster.transform, Vector3.zero, null).transform;
			caster.AddComponent<ShadowCharacter>();
		});
		Host.Frame();
		late.target = Scene.Make("LateTarget", null, new Vector3(70f, 0f, 10f), null).transform;
		Scene.Make("Pitch", late.target, Vector3.zero, null);
		Scene.Menu.Click_Play();
		Host.Run(1f);

		// One second and a frame: 1 degree, 10 back, 30 up, 90 degrees, 1 closer from 0.2 away.
		Assert.InRange(turner.eulerAngles.y, 1f, 1.02f);
		Assert.InRange(track.position.z, -10.2f, -10f);
		Assert.InRange(list.position.y, 30f, 30.5f);
		Assert.InRange(orbitTarget.eulerAngles.y, 90f, 92f);
		Assert.InRange(orbit.transform.position.z, 10.8f, 10.82f);
		Assert.InRange(late.target.eulerAngles.y, 90f, 92f);
		Assert.Equal(0.2f, Vector3.Distance(look.transform.position, look.target.position), 3);
		Assert.Equal(1f, Vector3.Dot(look.transform.forward, (look.target.position - look.transform.position).normalized), 3);
		// The camera target rides 2 behind the running fox at the rail camera's height.
		Transform cameraTarget = GameObject.Find("CameraTarget").transform;
		Assert.Equal(Scene.CollisionNode.transform.position.z - 2f, cameraTarget.position.z, 0);
		Assert.Equal(Scene.RailCamera.transform.position.y + Scene.Runner.safetyAltura, cameraTarget.position.y, 3);
		Assert.Equal(0.01f, shadow.position.y, 3);
		Assert.Equal(1f / 3.5f + 0.5f, shadow.localScale.x, 3);
		Assert.Empty(Host.Errors);
	}

	// A GUIText laid out for a 320-pixel-wide screen.
	static GUIText Label<T>(string name) where T : Component
	{
		GUIText text = Add<GUIText>(name, Vector3.zero);
		text.pixelOffset = new Vector2(10f, 20f);
		text.gameObject.AddComponent<T>();
		return text;
	}

	[Fact]
	public void HudTextsShowTheirValuesOnATallScreen()
	{
		Screen.width = 720;
		Screen.height = 1280;
		PlayerPrefs.SetInt("totalCoins", 42);
		PlayerPrefs.SetInt("global_totalCoins", 7);
		Scene.Build();
		GUIText fps = null, shoes = null;
		Transform[] hud = new Transform[7];
		UILabel coins = null, globalCoins = null;
		Font big = new Font("Font2x");
		Host.Load(() => {
			fps = Label<FPS>("FPS");
			shoes = Label<ZapaScoreScene>("ShoesScore");
			shoes.GetComponent<ZapaScoreScene>().font2x = big;
			AndroidInGameGUI layout = Add<AndroidInGameGUI>("InGameGUI", Vector3.zero);
			for (int i = 0; i < hud.Length; i++)
				hud[i] = Scene.Make("Gui" + i, layout.transform, Vector3.one, null).transform;
			layout.gui1 = hud[0]; layout.gui2 = hud[1]; layout.gui3 = hud[2]; layout.gui4 = hud[3];
			layout.gui5 = hud[4]; layout.gui6 = hud[5]; layout.gui7 = hud[6];
			coins = Add<UILabel>("TotalCoins", Vector3.zero);
			coins.gameObject.AddComponent<totalCoins>().coinsText = coins;
			globalCoins = Add<UILabel>("GlobalCoins", Vector3.zero);
			globalCoins.gameObject.AddComponent<viewTotalCoins>();
			// Scripts that only print: a parsed amount, a Unicode line, an unset mission.
			GameObject printers = Scene.Make("Printers", null, Vector3.zero, null);
			printers.AddComponent<testString>();
			printers.AddComponent<unicode2>();
			printers.AddComponent<borrarme>();
		});
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { Host.Run(0.6f); }
		finally { Console.SetOut(console); }

		Assert.Equal("60.00", fps.text);
		Assert.Equal(new Vector2(22.5f, 45f), fps.pixelOffset);
		Assert.Same(big, shoes.font);
		Assert.Equal(new Vector2(20f, 40f), shoes.pixelOffset);
		Assert.Equal(new Vector3(-0.5204514f, 5.814961f, 1.435135f), hud[0].localPosition);
		Assert.Equal(new Vector3(0.2691645f, 0.2691645f, 0.2691645f), hud[3].localScale);
		Assert.Equal(Vector3.one, hud[4].localPosition);
		Assert.Equal("42", coins.text);
		Assert.Equal("00007", globalCoins.text);
		string[] lines = log.ToString().Split(Environment.NewLine);
		Assert.Contains("432", lines);
		Assert.Contains("A another  another A another \u00C1\u9884", lines);
		Assert.Equal(36, Array.FindAll(lines, l => l == "null").Length);
		Assert.Empty(Host.Errors);
	}

	// A model with its map animation, and its second look (a renderer with its own animation).
	static Renderer Look(string name)
	{
		GameObject model = Scene.Make(name, null, Vector3.zero, null);
		model.AddComponent<Animation>();
		GameObject second = Scene.Make(name + "2", model.transform, Vector3.zero, null);
		second.AddComponent<Animation>();
		return second.AddComponent<MeshRenderer>();
	}

	[Fact]
	public void EffectsShowHideBendAndFade()
	{
		QualitySettings.currentLevel = QualityLevel.Fastest;
		Scene.Build();
		Shader plain = Shader.Find("Mobile/Unlit (Supports Lightmap)");
		Material road = new Material(plain);
		// The curved shader's bend property.
		road.SetFloat("_Dist", 0f);
		// A material of a setup told to leave its materials alone.
		Shader curved = Shader.Find("00_ZallaNia/Curved/Unlit_FogColor_NO_Alpha");
		Material kept = new Material(curved);
		kept.SetFloat("_Dist", 7f);
		CurvedSetup curve = null, keep = null;
		Renderer exclamation = null, aby = null, motero = null;
		abyPrincipal abyModel = null;
		motero2Principal moteroModel = null;
		GameObject shoe = null;
		Collider obstacle = null;
		ParticleEmitter dust = null;
		Host.Load(() => {
			curve = Add<CurvedSetup>("Curve", Vector3.zero);
			curve.additionalMaterials = new[] { road };
			curve.distance = 50f;
			keep = Add<CurvedSetup>("CurveKept", Vector3.zero);
			keep.additionalMaterials = new[] { kept };
			keep.dontApply = true;
			exclamation = Add<MeshRenderer>("Exclamation", Vector3.zero);
			exclamation.gameObject.AddComponent<Exclamation>();
			aby = Look("Aby");
			abyModel = aby.transform.parent.gameObject.AddComponent<abyPrincipal>();
			abyModel.aby2 = aby;
			motero = Look("Motero");
			moteroModel = motero.transform.parent.gameObject.AddComponent<motero2Principal>();
			moteroModel.aby2 = motero;
			// A shoe and an obstacle in front of the game camera.
			shoe = Scene.Make("Shoe", null, new Vector3(0f, 5f, 10f), null);
			GameObject shoeRender = Scene.Make("ShoeRender", shoe.transform, Vector3.zero, null);
			shoeRender.AddComponent<MeshRenderer>();
			shoeRender.AddComponent<zapatillaRender>().zapaP = shoe;
			GameObject wall = Scene.Make("Obstacle", null, new Vector3(0f, 5f, 12f), null);
			obstacle = Scene.Box(Scene.Make("Box", wall.transform, Vector3.zero, null), Vector3.one, false);
			wall.AddComponent<MeshRenderer>();
			wall.AddComponent<pruebaCollider>().parent = wall;
			dust = Add<ParticleEmitter>("Dust", Vector3.zero);
			dust.gameObject.AddComponent<FoxParticleLow>();
		});
		Assert.False(obstacle.enabled);
		Host.Frame();

		Assert.Same(curved, road.shader);
		Assert.Equal(50f, road.GetFloat("_Dist"));
		curve.enabled = false;
		Assert.Same(plain, road.shader);
		Assert.Equal(1e+06f, road.GetFloat("_Dist"));
		keep.enabled = false;
		Assert.Same(curved, kept.shader);
		Assert.Equal(7f, kept.GetFloat("_Dist"));
		Assert.False(exclamation.enabled);
		// Seen by the camera: the shoe counts as visible and the obstacle's collider comes on.
		Assert.Equal("ZapaVis", shoe.tag);
		Assert.True(obstacle.enabled);
		shoe.transform.position = new Vector3(0f, 5f, -20f);
		Host.Frame();
		Assert.Equal("Zapatilla", shoe.tag);

		// Each model shows its second look for its 1 s play (forward and back for Aby), then hides it.
		Assert.False(aby.enabled || motero.enabled);
		abyModel.StartCoroutine(abyModel.animate());
		moteroModel.StartCoroutine(moteroModel.animate());
		Host.Run(0.9f);
		Assert.True(aby.enabled && motero.enabled);
		Host.Run(0.3f);
		Assert.True(aby.enabled);
		Assert.False(motero.enabled);
		Assert.True(Host.RunUntil(() => !aby.enabled, 1f));
		Assert.True(abyModel.animation.IsPlaying("Aby_mapa"));

		// Dust under the running fox, none while it turbos (possible after the 2.5 s intro).
		Scene.Menu.Click_Play();
		Host.Run(3f);
		Assert.True(dust.emit);
		Scene.Runner.boostStateUNL = true;
		Host.Frame();
		Assert.False(dust.emit);

		// The run's music, then a fade to half and back.
		Assert.True(Scene.Music.music2.isPlaying);
		Assert.False(Scene.Music.music1.isPlaying);
		Scene.Music.StartCoroutine(Scene.Music.slowVolumen());
		Host.Run(1f);
		Assert.Equal(0.5f, Scene.Music.music2.volume);
		Scene.Music.StartCoroutine(Scene.Music.highVolumen());
		Host.Run(1f);
		Assert.Equal(1f, Scene.Music.music2.volume);
		Assert.Empty(Host.Errors);
	}
}
