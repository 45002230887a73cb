// Job 13: pause, resume, restart and home (pauseIxmevia, through MenuGUI).
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
	static float BodyZ { get { return Scene.CollisionNode.transform.position.z; } }
	static bool PauseMenuShown { get { return Scene.Pause.transform.GetChild(0).gameObject.activeSelf; } }

	static void StartRun(float seconds)
	{
		Scene.Build();
		Host.Frame();
		Scene.Menu.Click_Play();
		Host.Run(seconds);
	}

	[Fact]
	public void PauseNearlyStopsTimeAndResumeRestoresItWhenTheTweenEnds()
	{
		StartRun(2f);
		Scene.Pause.Active_Pause();
		float z = BodyZ;
		Host.Run(2f);
		Assert.True(PauseMenuShown);
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.InRange(BodyZ - z, 0f, 0.01f);

		// The cover tween plays back in unscaled time; only its end unpauses.
		Scene.Pause.DesActive_Pause();
		Host.Run(0.1f);
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.True(Host.RunUntil(() => Time.timeScale == 1f, 1f));
		Assert.False(PauseMenuShown);
		z = BodyZ;
		Host.Run(1f);
		Assert.True(BodyZ - z > 5f);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void RestartAndHomeFromThePauseMenuResetTheRun()
	{
		StartRun(5f);
		Assert.True(Scene.CoinsCounter.coins > 0);
		Scene.Pause.Active_Pause();
		Host.Run(0.5f);

		// Restart: normal time, no coins, back at the start and running again at once.
		Scene.Pause.Click_Restart();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(PauseMenuShown);
		Assert.Equal(0, Scene.CoinsCounter.coins);
		float z = BodyZ;
		Assert.True(z < 5f);
		Host.Run(1f);
		Assert.True(BodyZ - z > 5f);

		// Home: back at the start, and the fox waits for the play button.
		Scene.Pause.Active_Pause();
		Scene.Pause.Click_Home();
		Assert.Equal(1f, Time.timeScale);
		z = BodyZ;
		Host.Run(1f);
		Assert.True(z < 5f);
		Assert.Equal(z, BodyZ);
		Assert.Equal(new Vector3(0f, 3f, 2f), Scene.RailCamera.transform.position);
		Assert.Empty(Host.Errors);
	}
}
