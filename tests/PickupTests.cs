// Jobs 4 and 6: coins, shoes and crows picked up on the run; the power-ups, placed and picked up.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PickupTests : GameTest, IDisposable
{
	public new void Dispose()
	{
		Host.Platform = RuntimePlatform.Android;
		base.Dispose();
	}

	static Vector3 Body { get { return RunTests.Body; } }

	// A coin as the track's: a group holding the trigger with Coins and the coin's look.
	static Coins Coin(Vector3 at)
	{
		GameObject coin = Scene.Make("TestCoin", null, at, "coinsVis");
		Scene.Make("coin", Scene.Make("CoinRender", coin.transform, Vector3.zero, null).transform, Vector3.zero, null);
		GameObject trigger = Scene.Make("CoinCollider", coin.transform, Vector3.zero, null);
		Scene.Box(trigger, Vector3.one, true);
		return trigger.AddComponent<Coins>();
	}

	static GameObject Trigger(string name, Transform parent, float z)
	{
		GameObject go = Scene.Make(name, parent, new Vector3(0f, 1f, z), null);
		Scene.Box(go, Vector3.one, true);
		return go;
	}

	// On the empty start piece, in the middle lane: a coin at z 10, a shoe at 16, a crow at 22 and
	// a crow of particles at 26, each crow with its coin in the left lane.
	[Fact]
	public void CoinsShoesAndCrowsArePickedUpThroughTheirTriggers()
	{
		PlayerPrefs.SetInt("doubleCointMult", 2);
		Crows crow = null;
		Crows_particle particles = null;
		RunTests.Play(() =>
		{
			Scene.Energy.energySpeed = 20f;
			Scene.Missions.transform.GetChild(0).GetComponent<GenericMission>().missionKind = kindOfMission.CareCrow;
			Coin(new Vector3(0f, 1f, 10f));
			GameObject shoe = Trigger("TestShoe", null, 16f);
			ZapatillaUnl z = shoe.AddComponent<ZapatillaUnl>();
			z.zapaPparent = shoe.transform;
			z.zapaP = Scene.Make("Sparkle", shoe.transform, Vector3.zero, null);

			Transform flock = Scene.Make("Crows", null, Vector3.zero, null).transform;
			crow = Trigger("Crow", flock, 22f).AddComponent<Crows>();
			crow.mCoin = Coin(new Vector3(-Scene.LaneWidth, 1f, 22f));
			crow.mAnim = Scene.Make("Bird", crow.transform, Vector3.zero, null).AddComponent<Animation>();
			crow.mAnim.gameObject.AddComponent<MeshRenderer>();
			particles = Trigger("ParticleCrow", flock, 26f).AddComponent<Crows_particle>();
			particles.mCoin = Coin(new Vector3(-Scene.LaneWidth, 1f, 26f));
			particles.mParticleIDLE = Scene.Make("Idle", particles.transform, Vector3.zero, null).AddComponent<ParticleSystem>();
			particles.mParticleFLY = Scene.Make("Fly", particles.transform, Vector3.zero, null).AddComponent<ParticleSystem>();
		});
		TextMesh hud = Scene.CoinsCounter.GetComponent<TextMesh>();
		Assert.True(Host.RunUntil(() => Body.z > 12f, 2f));
		Assert.Equal(2, Scene.CoinsCounter.coins);
		Assert.Equal("2", hud.text);
		Assert.Equal(2, Scene.Progress.currentCoins);

		Assert.True(Host.RunUntil(() => Body.z > 14f, 1f));
		float energy = Scene.Energy.energy, t = Time.time;
		Assert.True(Host.RunUntil(() => Body.z > 18f, 1f));
		Assert.Equal(energy + 10f - Scene.Energy.energySpeed * (Time.time - t), Scene.Energy.energy, 0.5);
		Assert.Equal(1, Scene.ScoreLocal.shoes);

		Assert.True(Host.RunUntil(() => Body.z > 24f, 1f));
		Assert.Equal(1, Scene.Missions.active01.progress);
		Assert.True(crow.mCoin.transform.parent.Find("CoinRender/coin").gameObject.activeSelf);
		float y = crow.mAnim.transform.position.y;
		Assert.True(Host.RunUntil(() => Body.z > 28f, 1f));
		Assert.True(crow.mAnim.transform.position.y > y + 1f);
		Assert.True(particles.mCoin.transform.parent.Find("CoinRender/coin").gameObject.activeSelf);
		Assert.True(particles.mParticleFLY.enableEmission);
		Assert.False(particles.mParticleIDLE.gameObject.activeSelf);
		Assert.Equal(2, Scene.CoinsCounter.coins);
		Assert.Empty(Host.Errors);
	}

	// The placer shuffles the three power-ups and places them in that order, each a few seconds
	// after the one before has ended, on the fourth piece laid out ahead.
	[Fact]
	public void ThePlacerPutsThePowerUpsOnTheTrackInTurn()
	{
		Type[] kinds = { typeof(ImanUNL), typeof(fantasmaPU), typeof(multiplierPU_ingame) };
		RunTests.Play(() =>
		{
			// An order and layout where no slot comes due while fewer than four pieces are laid
			// (ColocaPowerUP skips such a slot).
			UnityEngine.Random.seed = 3;
			RunTests.NoWalls();
			Scene.PowerUps.secondsToNext = 5;
			Scene.Energy.energySpeed = 0f;
		});
		ColocaPowerUP placer = Scene.PowerUps;
		GameObject last = null;
		Type[] placed = new Type[3];
		for (int i = 0; i < placed.Length; i++)
		{
			Assert.True(Host.RunUntil(() => placer.newPowerUP != last, 20f));
			last = placer.newPowerUP;
			Assert.Equal(Scene.Generator.currentTracks[3].transform.Find("DUMMYPU").GetChild(0).position, last.transform.position);
			Assert.True(Body.z < last.transform.position.z);
			placed[i] = kinds.Single(k => last.GetComponentInChildren(k) != null);
		}
		Assert.Equal(kinds.OrderBy(k => k.Name), placed.OrderBy(k => k.Name));
		Assert.Empty(Host.Errors);
	}

	// A pickup at z 10 on the start piece, at the level from the player's saved upgrades; its
	// effect lasts the level's time (metres for the turbo), some with a fade after it.
	[Theory]
	[InlineData(typeof(ImanUNL), 3, 20f, 1.2f)]
	[InlineData(typeof(fantasmaPU), 2, 10f, 2f)]
	[InlineData(typeof(multiplierPU_ingame), 4, 20f, 0f)]
	[InlineData(typeof(agilidadUnl), 5, 30f, 0f)]
	[InlineData(typeof(EscudoUnl), 1, 4f, 1.2f)]
	[InlineData(typeof(turboUnl), 2, 200f, 0f)]
	public void APowerUpWorksForItsLevelsTimeOrDistanceThenEnds(Type script, int level, float length, float fade)
	{
		foreach (string key in new[] { "magnetMount", "ghostAmount", "multiplierPuAmount", "global_numAgility", "global_numTurboPU" })
			PlayerPrefs.SetInt(key, level);
		RunTests.Play(() =>
		{
			Scene.Energy.energySpeed = 0f;
			RunTests.PowerUp(script, 10f);
		});
		FoxfRunnerUnl fox = Scene.Runner;
		Func<bool> on = () => script == typeof(ImanUNL) ? fox.isIman
			: script == typeof(fantasmaPU) ? fox.isInvisibleBoostUnl
			: script == typeof(multiplierPU_ingame) ? Scene.Progress.tempMultiplierX2 == 2
			: script == typeof(agilidadUnl) ? fox.agility
			: script == typeof(EscudoUnl) ? fox.escudo
			: fox.boostStateUNL;
		Func<float> clock = () => script == typeof(turboUnl) ? Scene.RailCamera.distanceRunned : Time.time;
		Assert.False(on());
		Assert.True(Host.RunUntil(on, 1.5f));
		float start = clock();
		Assert.True(Host.RunUntil(() => !on(), script == typeof(turboUnl) ? 20f : length + fade + 1f));
		Assert.InRange(clock() - start, length + fade - 0.5f, length + fade + 0.5f);
		Assert.Empty(Host.Errors);
	}
}
