// Job 12: in-app purchases (InAppsManager, GenericButton_InApp, InApps_Click, PopUpInApps, popUpInApppsOpener).
using UnityEngine;
using Xunit;

public class InAppTests : GameTest
{
	// The store's products: four coin tiers, the starter pack, and double coins (not consumed).
	static readonly string[] Tiers = { "coins.500", "coins.2000", "coins.5000", "coins.10000", "pack.starter", "coins.double" };

	static InAppsManager store;
	static popUpInApppsOpener opener;
	static PopUpInApps popup;
	static InApps_Click doubleCoin;
	static Camera guiCamera;

	// The menu with the in-app store: the manager on the menu root, the opener button, and window 9,
	// the closed popup with a button for each tier.
	static void OpenMenu()
	{
		Host.Load(() => {
			MenuParts.Singleton();
			Windows_ngui windows = MenuParts.Windows(10);
			guiCamera = new GameObject("GuiCamera").AddComponent<Camera>();
			guiCamera.depth = 1f;
			store = windows.gameObject.AddComponent<InAppsManager>();
			store.androidTiers = Tiers;
			store.iosTiers = System.Array.ConvertAll(Tiers, t => "ios." + t);
			store.GenericButtonS_InApp = new GenericButton_InApp[Tiers.Length];
			opener = Scene.Make("MoreCoins", windows.transform, Vector3.zero, null).AddComponent<popUpInApppsOpener>();

			Transform panel = windows.windows[9].mWindow.transform.GetChild(0);
			popup = panel.gameObject.AddComponent<PopUpInApps>();
			popup.nGuiCam = guiCamera;
			doubleCoin = panel.gameObject.AddComponent<InApps_Click>();
			doubleCoin.price_dobleCoin = Scene.Make("DoubleCoinPrice", panel, Vector3.zero, null).AddComponent<UILabel>();
			GameObject table = Scene.Make("Table", panel, Vector3.zero, null);
			table.AddComponent<UITable>();
			for (int i = 0; i < Tiers.Length; i++)
			{
				GenericButton_InApp b = Scene.Make("Tier" + i, table.transform, Vector3.zero, null).AddComponent<GenericButton_InApp>();
				b.tierAndroid = Tiers[i];
				b.tieriOS = store.iosTiers[i];
				b.rewardDesc = "Reward " + i;
				b.titleText = Scene.Make("Title", b.transform, Vector3.zero, null).AddComponent<UILabel>();
				b.realPriceText = Scene.Make("Price", b.transform, Vector3.zero, null).AddComponent<UILabel>();
				b.rewardText = Scene.Make("Reward", b.transform, Vector3.zero, null).AddComponent<UILabel>();
				store.GenericButtonS_InApp[i] = b;
			}
		});
		// The manager asks the store for its products a second after it starts.
		Host.Run(1.5f);
		opener.OpenInAppsPopUp();
		Host.Frame();
	}

	static GameProgress Progress { get { return GameGlobal.GetInstance().gameProgress; } }

	[Fact]
	public void APaidAnswerGrantsTheTiersReward()
	{
		for (int i = 0; i < Tiers.Length; i++)
		{
			IAPProduct product = new IAPProduct();
			product.productId = Tiers[i];
			product.title = "Tier " + i + " (Runner)";
			product.price = (i + 1) + ".99 EUR";
			product.description = "Gives tier " + i;
			CaliIAPMAnager.Products.Add(product);
		}
		OpenMenu();
		Assert.Equal(51f, guiCamera.depth);
		GenericButton_InApp coins2000 = store.GenericButtonS_InApp[1];
		Assert.Equal("Tier 1 ", coins2000.titleText.text);
		Assert.Equal("2.99 EUR", coins2000.realPriceText.text);
		Assert.Equal("Gives tier 1", coins2000.rewardText.text);

		// The player taps the tier; the store takes the payment and answers paid.
		coins2000.ClickInapp();
		CaliIAPMAnager.AnswerPaid(Tiers[1], true);
		Assert.Equal(2000, Progress.totalCoins);
		Assert.Equal(2000, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("inAppPurchased"));

		store.GenericButtonS_InApp[4].ClickInapp();
		CaliIAPMAnager.AnswerPaid(Tiers[4], true);
		Assert.Equal(2500, Progress.totalCoins);
		Assert.Equal(10, PlayerPrefs.GetInt("megaStartAmount"));
		Assert.Equal(1, PlayerPrefs.GetInt("packPurchased"));

		// Double coins, bought once: the coins count twice from now on, and the popup says so.
		store.GenericButtonS_InApp[5].ClickInapp_NonConsumbile();
		CaliIAPMAnager.AnswerPaid(Tiers[5], false);
		Assert.Equal(2, PlayerPrefs.GetInt("doubleCointMult"));
		popup.ClickBack();
		Assert.Equal(1f, guiCamera.depth);
		Assert.False(popup.gameObject.activeSelf);
		opener.OpenInAppsPopUp();
		Assert.Equal("activated", doubleCoin.price_dobleCoin.text);
		Assert.Empty(Host.Errors);
	}

	// Without a test's paid answer the store answers every purchase unpaid and restores nothing.
	// A store that has no products leaves the buttons with their own texts.
	[Fact]
	public void TheStoreAnsweringUnpaidGrantsNothing()
	{
		PlayerPrefs.SetInt("totalCoins", 300);
		OpenMenu();
		Assert.Equal(-1, CaliIAPMAnager.isInit);
		Assert.Equal("---", store.GenericButtonS_InApp[0].realPriceText.text);
		Assert.Equal("Reward 0", store.GenericButtonS_InApp[0].rewardText.text);
		foreach (GenericButton_InApp b in store.GenericButtonS_InApp)
			b.ClickInapp();
		store.GenericButtonS_InApp[5].ClickInapp_NonConsumbile();
		store.ClickInapp_RestorePurchses();
		Host.Run(1f);
		GameProgress p = Progress;
		Assert.Equal(300, p.totalCoins);
		Assert.Equal(0, p.inAppPurchased);
		Assert.Equal(0, p.megaStartAmount);
		Assert.Equal(1, p.doubleCointMult);
		Assert.Equal(300, PlayerPrefs.GetInt("totalCoins"));
		Assert.False(PlayerPrefs.HasKey("inAppPurchased"));
		Assert.False(PlayerPrefs.HasKey("doubleCointMult"));
		Assert.NotEqual("activated", doubleCoin.price_dobleCoin.text);
		Assert.Empty(Host.Errors);
	}
}
