// Job 19: splash and comic (firstSceneLoader, firstSceneInutilManager, SkipComic).
using UnityEngine;
using Xunit;

public class SplashTests : GameTest
{
	static Touch Tap(float x, float y, TouchPhase phase)
	{
		Touch touch = new Touch();
		touch.position = new Vector2(x, y);
		touch.phase = phase;
		touch.tapCount = 1;
		return touch;
	}

	[Fact]
	public void TheLogoFadesInHoldsFadesOutThenLoadsLevelOne()
	{
		UITexture logo = null;
		Host.Load(() => {
			logo = new GameObject("Logo").AddComponent<UITexture>();
			logo.gameObject.AddComponent<firstSceneLoader>().mTexture = logo;
		});
		Assert.Equal(0f, logo.color.a);
		// Half a second in, half a second held for a second, half a second out.
		Host.Run(0.25f);
		Assert.InRange(logo.color.a, 0.3f, 0.7f);
		Host.Run(0.5f);
		Assert.True(logo.color.a >= 1f);
		Host.Run(0.5f);
		Assert.True(logo.color.a >= 1f);
		Host.Run(0.5f);
		Assert.InRange(logo.color.a, 0.3f, 0.7f);
		Assert.Equal(-1, Host.LevelRequested);
		Assert.True(Host.RunUntil(() => Host.LevelRequested == 1, 0.5f));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ATapOnTheButtonLoadsLevelOne()
	{
		GameObject loading = null;
		Host.Load(() => {
			loading = new GameObject("Loading");
			// The button fills the middle of the 800 x 480 screen: x 300 to 500, y 180 to 300.
			GameObject button = new GameObject("Play");
			button.transform.position = new Vector3(0.5f, 0.5f, 0f);
			button.transform.localScale = new Vector3(0.25f, 0.25f, 1f);
			GUITexture texture = button.AddComponent<GUITexture>();
			button.AddComponent<firstSceneInutilManager>().simpleButton = texture;
		});
		Host.Frame();
		// Beside the button, and a finger already down on it, do nothing.
		Host.Touch(Tap(100f, 100f, TouchPhase.Began));
		Host.Frame();
		Host.Touch(Tap(400f, 240f, TouchPhase.Stationary));
		Host.Frame();
		Assert.Equal(-1, Host.LevelRequested);
		Host.Touch(Tap(400f, 240f, TouchPhase.Began));
		Host.Frame();
		Assert.Equal(1, Host.LevelRequested);
		Assert.Equal(20f, loading.transform.position.z);
		Assert.Empty(Host.Errors);
	}

	static void Comic()
	{
		Host.Reset();
		Host.Load(() => new GameObject("Comic").AddComponent<SkipComic>());
		Host.Frame();
	}

	[Fact]
	public void TheComicLoadsLevelTwoOnATapOrAfter21Seconds()
	{
		Comic();
		Host.Run(20.5f);
		Assert.Equal(-1, Host.LevelRequested);
		Assert.True(Host.RunUntil(() => Host.LevelRequested == 2, 1f));

		Comic();
		Host.Run(1f);
		Host.Touch(Tap(10f, 10f, TouchPhase.Began));
		Host.Frame();
		Assert.Equal(2, Host.LevelRequested);
		Assert.Empty(Host.Errors);
	}
}
