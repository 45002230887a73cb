// Job 10: the costume shop (shopManager, FoxChocaCon.MaterialsFromShop, Touches3d, hatPosition).
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	// The game started (PlayerPrefs read from their file) with the costume shop opened over it. Its
	// tabs are the fox's three costume categories; item i costs 100 * i.
	static shopManager OpenShop()
	{
		Host.PersistentDataPath = Host.PersistentDataPath;
		Scene.Build();
		Host.Frame();
		GameObject go = new GameObject("Shop");
		go.SetActive(false);
		shopManager shop = go.AddComponent<shopManager>();
		shop.tab01 = Priced(Scene.FoxChoca.hatSelection);
		shop.tab02 = Priced(Scene.FoxChoca.jacketSelection);
		shop.tab03 = Priced(Scene.FoxChoca.trousersSelection);
		shop.mCamera = new GameObject("ShopCamera").transform;
		shop.hatPos = shop.jacketPos = shop.trousersPos = new GameObject("ShopView").transform;
		shop.title_text = new GameObject("Title").AddComponent<UILabel>();
		shop.price_text = new GameObject("Price").AddComponent<UILabel>();
		shop.description_text = new GameObject("Description").AddComponent<UILabel>();
		shop.explanationLabel = new GameObject("Explanation").AddComponent<UILabel>();
		shop.spriteTab01 = shop.spriteTab02 = shop.spriteTab03 = new GameObject("Tab").AddComponent<UIButton>();
		go.SetActive(true);
		Host.Run(0.2f);
		return shop;
	}

	static GameObject Priced(HatSelection category)
	{
		category.mInfo = new HatSelection.HatInfo[11];
		for (int i = 0; i < 11; i++)
		{
			category.mInfo[i] = new HatSelection.HatInfo();
			category.mInfo[i].price = 100 * i;
		}
		return category.gameObject;
	}

	static Texture Shown(Material m) { return m.GetTexture("_MainTex"); }

	[Fact]
	public void BuyingOwnsAndEquipsAndOwnedItemsSelectForFreeAfterARestart()
	{
		PlayerPrefs.SetInt("totalCoins", 500);
		shopManager shop = OpenShop();
		GameProgress p = Scene.Progress;
		FoxChocaCon fox = Scene.FoxChoca;
		// The hat tab opens on the hat worn, the first one.
		Assert.Equal("Selected", shop.price_text.text);
		shop.CurrentSelection(3);
		Assert.Equal("300", shop.price_text.text);
		Assert.Equal("Aviator Hat", shop.title_text.text);
		shop.Click_purchase();
		Assert.Equal(200, p.totalCoins);
		Assert.True(p.hats_possesion[3]);
		Assert.Equal(3, p.current_hat);
		Assert.Equal("Selected", shop.price_text.text);
		Assert.Same(fox.hatSelection.mTexture[3], Shown(fox.hatMat));
		Assert.Same(fox.hatSelection.mMeshes[3], fox.hatFilter.sharedMesh);

		// The first hat, owned from the start, is worn again at no cost.
		shop.CurrentSelection(0);
		Assert.Equal("Select", shop.price_text.text);
		shop.Click_purchase();
		Assert.Equal(0, p.current_hat);
		Assert.Equal(200, p.totalCoins);
		Assert.Empty(Host.Errors);

		// The next start shows the first hat and still owns the bought one, which costs nothing now.
		shop = OpenShop();
		p = Scene.Progress;
		fox = Scene.FoxChoca;
		Assert.Equal(200, p.totalCoins);
		Assert.Same(fox.hatSelection.mTexture[0], Shown(fox.hatMat));
		shop.CurrentSelection(3);
		Assert.Equal("Select", shop.price_text.text);
		shop.Click_purchase();
		Assert.Equal(3, p.current_hat);
		Assert.Equal(200, p.totalCoins);
		Assert.Same(fox.hatSelection.mTexture[3], Shown(fox.hatMat));
		Assert.Empty(Host.Errors);
	}

	// Coins equal to the price buy the item; one coin less changes nothing, saved or shown.
	[Theory]
	[InlineData(700, true)]
	[InlineData(699, false)]
	public void AnItemIsBoughtOnlyWhenTheCoinsCoverItsPrice(int coins, bool bought)
	{
		PlayerPrefs.SetInt("totalCoins", coins);
		shopManager shop = OpenShop();
		GameProgress p = Scene.Progress;
		shop.Click_Tab03();
		shop.CurrentSelection(7);
		shop.Click_purchase();
		int worn = bought ? 7 : 0;
		Assert.Equal(bought ? 0 : coins, p.totalCoins);
		Assert.Equal(bought, p.trouser_possesion[7]);
		Assert.Equal(worn, p.current_trouser);
		Assert.Equal(bought ? "Selected" : "700", shop.price_text.text);
		Assert.Same(Scene.FoxChoca.trousersSelection.mTexture[worn], Shown(Scene.FoxChoca.matNormalArray[1]));
		Assert.Equal(bought ? 0 : coins, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal(bought, PlayerPrefsBool.GetBool("trouser_possesion7", false));
		Assert.Equal(worn, PlayerPrefs.GetInt("current_trouser"));
		Assert.Empty(Host.Errors);
	}

	// The shop's model view: a drag over the pad in front of the camera turns the model, which
	// coasts on and slows down; the hat stays where it was put on the model.
	[Fact]
	public void DraggingTurnsTheModelWhichCoastsToAStopAndTheHatKeepsItsPlace()
	{
		Touches3d touches = null;
		Transform hat = null;
		Host.Load(() => {
			GameObject cam = new GameObject("ModelCamera");
			cam.AddComponent<Camera>();
			touches = cam.AddComponent<Touches3d>();
			GameObject pad = Scene.Make("TouchPad", null, new Vector3(0f, 0f, 5f), null);
			touches.mCollider = Scene.Box(pad, new Vector3(4f, 4f, 0.1f), false);
			touches.mPJ_x = new GameObject("Model").transform;
			touches.mPJ_y = new GameObject("ModelTilt").transform;
			hat = Scene.Make("Hat", touches.mPJ_x, new Vector3(0f, 1.8f, 0f), null).transform;
			hat.gameObject.AddComponent<hatPosition>();
		});
		Transform model = touches.mPJ_x;
		Host.Frame();
		Host.MouseDown(0, new Vector3(400f, 240f, 0f));
		Host.Frame();
		Host.MouseUp(0, new Vector3(410f, 240f, 0f));
		Host.Frame();
		// Dragged to the right, the model turns its front to the left.
		Assert.True(model.forward.x < 0f);
		Quaternion before = model.rotation;
		Host.Frame();
		float first = Quaternion.Angle(before, model.rotation);
		Host.Run(1f);
		before = model.rotation;
		Host.Frame();
		float later = Quaternion.Angle(before, model.rotation);
		Assert.True(first > 0f && later < first / 4f);

		// Whatever moves the hat during a frame, it is back in place at the frame's end.
		hat.localPosition = new Vector3(0.3f, 1.5f, 0f);
		Host.Frame();
		Assert.Equal(new Vector3(0f, 1.8f, 0f), hat.localPosition);
		Assert.Empty(Host.Errors);
	}
}
