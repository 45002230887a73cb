// Job 18: buying a city or a route (menuSureSelectMund.purchase, then a tap on yes or no).
using UnityEngine;
using Xunit;

public class CityTests : GameTest
{
	// A tap's screen point on the centre of a collider seen by the camera.
	static Vector2 ScreenPoint(Camera cam, Collider target)
	{
		// The viewport point runs from 0 to 1 across the camera's view, and scaling it by the
		// screen size gives pixels. For example, 0.25 on an 800-pixel-wide screen becomes 200.
		Vector3 v = cam.WorldToViewportPoint(target.transform.position);
		return new Vector2(v.x * Screen.width, v.y * Screen.height);
	}

	/// <summary>
	/// Only three of the four pairs run: a bought city, a bought route, and a declined city.
	/// </summary>
	[Theory]
	[InlineData(true, true)]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void YesSpendsTheCostAndRaisesCityOrRouteNoSpendsNothing(bool city, bool yes)
	{
		PlayerPrefs.SetInt("global_totalCoins", 1000);
		PlayerPrefs.SetInt("global_city", 1);
		PlayerPrefs.SetInt("global_route", 2);
		menuSureSelectMund sure = null;
		Host.Load(() => {
			MenuParts.Singleton().gameObject.AddComponent<scoreGlobalUNL>();
			Camera cam = Scene.Make("Camera2d", null, new Vector3(0f, 0f, -10f), null).AddComponent<Camera>();
			cam.orthographic = true;
			GameObject dialog = new GameObject("SureSelect");
			dialog.AddComponent<Animation>();
			sure = dialog.AddComponent<menuSureSelectMund>();
			sure.cam2d = cam;
			// Each box is 2 wide and they sit 4 apart, so a tap on one centre falls in that box
			// alone.
			sure.yesCollider = Scene.Box(Scene.Make("Yes", dialog.transform, new Vector3(-2f, 0f, 0f), null), new Vector3(2f, 1f, 1f), false);
			sure.noCollider = Scene.Box(Scene.Make("No", dialog.transform, new Vector3(2f, 0f, 0f), null), new Vector3(2f, 1f, 1f), false);
			sure.mFocus = new GameObject("WorldSelect").AddComponent<selectMundoUNL>();
			sure.mFocus.focus = 1;
		});
		// One frame lets the new components start before purchase runs.
		Host.Frame();

		// The selector asks to buy the next city or route for 400 coins.
		sure.isCity = city;
		sure.isRoute = !city;
		sure.cost = 400;
		sure.purchase();
		Host.Frame();
		Touch tap = new Touch();
		tap.phase = TouchPhase.Began;
		tap.position = ScreenPoint(sure.cam2d, yes ? sure.yesCollider : sure.noCollider);
		Host.Touch(tap);
		Host.Run(0.1f);

		scoreGlobalUNL global = GameGlobal.GetInstance().gameProgressOLD;
		// A yes on a city gives 1000 - 400 = 600 coins, moves city from 1 to 2 and keeps route at
		// 2; a no keeps all three saved values.
		int coins = yes ? 600 : 1000, cities = yes && city ? 2 : 1, routes = yes && !city ? 3 : 2;
		Assert.Equal(new[] { coins, cities, routes }, new[] { global.totalCoins, global.city, global.route });
		// The same values are read back from PlayerPrefs, so both memory and storage are checked.
		Assert.Equal(new[] { coins, cities, routes }, new[] { PlayerPrefs.GetInt("global_totalCoins"), PlayerPrefs.GetInt("global_city"), PlayerPrefs.GetInt("global_route") });
		Assert.Equal(yes, sure.yesNo);
		Assert.False(sure.isTransction);
		Assert.False(sure.gameObject.activeSelf);
		// Focus was set to 1 at load and is expected back at 0.
		Assert.Equal(0, sure.mFocus.focus);
		Assert.Empty(Host.Errors);
	}
}
