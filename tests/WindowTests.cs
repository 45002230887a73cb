// Job 16: menu windows (Windows_ngui, remindWindows).
using UnityEngine;
using Xunit;

public class WindowTests : GameTest
{
	static bool Shown(int n) { return Scene.Windows.windows[n].mWindow.transform.GetChild(0).gameObject.activeSelf; }

	[Fact]
	public void AWindowOpensOverOthersAndBackRestoresThem()
	{
		Scene.Build();
		// Window 3 is a popup with a Back button; window 1 hides the game camera.
		remindWindows popup = null;
		Host.Load(() => popup = Scene.Windows.windows[3].mWindow.AddComponent<remindWindows>());
		Scene.Windows.windows[1].showGameCamera = false;
		Host.Frame();

		Scene.Windows.ShowSimple(0);
		Scene.Windows.ShowSimple(1);
		Assert.False(Scene.Camera.enabled);
		Scene.Windows.ShowSimple(3);
		Assert.True(Scene.Camera.enabled);
		// What opens with the popup closes the windows under it.
		Scene.Windows.UnShowSimple(0);
		Scene.Windows.UnShowSimple(1);

		// Back fades the cover in, swaps the windows under it, then fades it out.
		popup.Click_Back();
		Host.Run(0.1f);
		Assert.InRange(Scene.Windows.background.color.a, 0.1f, 0.9f);
		Assert.True(Shown(3));
		Assert.True(Host.RunUntil(() => !Scene.Windows.background.enabled, 1f));
		Assert.True(Shown(0) && Shown(1));
		Assert.False(Shown(3));
		Assert.False(Scene.Camera.enabled);
		Assert.True(Scene.Windows.windows[0].mState && Scene.Windows.windows[1].mState);
		Assert.False(Scene.Windows.windows[3].mState);
		Assert.Equal(0f, Scene.Windows.background.color.a);
		Assert.Empty(Host.Errors);
	}
}
