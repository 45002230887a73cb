/*
 * Runs a three-tab costume shop for hats, jackets and trousers. A tab click moves the camera and
 * fills the price, title, description and explanation labels. The purchase click buys or equips
 * the item shown. The category is never passed as an argument: each method reads it from which of
 * tab01, tab02 or tab03 is active. CurrentSelection caches gameProgress and the shown index, which
 * Click_purchase then uses to spend coins, mark ownership and equip. Every purchase click ends by
 * saving the wardrobe and coins to PlayerPrefs and asking FoxChocaCon to reload materials.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[Serializable]
public class shopManager : MonoBehaviour {

/// <summary>
/// Cached from GameGlobal by CurrentSelection and _OnEnable. Click_purchase and SaveData read it
/// without fetching it, so one of those two must have run first.
/// </summary>
private GameProgress gameProgress;
/// <summary>
/// The three category panels. The Click_Tab methods leave exactly one of them active. Each carries
/// a HatSelection whose mInfo list gives that category's prices and descriptions.
/// </summary>
public GameObject tab01;
public GameObject tab02;
public GameObject tab03;
/// <summary>
/// The camera that LerpToPos moves toward hatPos, jacketPos or trousersPos, using their position
/// and rotation as the targets.
/// </summary>
public Transform mCamera;
public Transform hatPos;
public Transform jacketPos;
public Transform trousersPos;
/// <summary>
/// Cancel flag shared by all LerpToPos coroutines; setting it makes any running one stop at its
/// next frame.
/// </summary>
public bool exitLerp;
/// <summary>
/// Index last shown in each category by CurrentSelection. Click_purchase buys or equips this index,
/// not the currently equipped one.
/// </summary>
public int currentHat_shop;
public int currentJacket_shop;
public int currentTrouser_shop;
/// <summary>
/// Item detail labels rewritten by CurrentSelection; price_text also shows "Select" or "Selected"
/// for owned items.
/// </summary>
public UILabel title_text;
public UILabel price_text;
public UILabel description_text;
/// <summary>
/// Tab buttons whose normalSprite is swapped to the "_Over" sprite to mark the open tab.
/// </summary>
public UIButton spriteTab01;
public UIButton spriteTab02;
public UIButton spriteTab03;
/// <summary>
/// Extra line explaining the set bonus for items 6 and above; it is empty for lower indexes.
/// </summary>
public UILabel explanationLabel;
/// <summary>
/// Shows item num of the open category and remembers it as that category's shop selection. The
/// price label reads "Selected" if num is owned and equipped, "Select" if it is owned only, and
/// otherwise the price from the tab's mInfo[num]. num must be a valid index into the possession
/// array and mInfo, otherwise an index exception is thrown.
/// </summary>
public virtual void CurrentSelection(int num)
{
	gameProgress = GameGlobal.GetInstance().gameProgress;
	// Category code 1, 2 or 3 from the active tab. The checks run in order, so if several tabs are
	// active the last one wins; during _OnEnable's one-frame wait all three are active, giving 3.
	// With no tab active, i stays 0 and nothing below runs.
	var i = 0;
	if (tab01.active)
	{
		i = 1;
	}
	if (tab02.active)
	{
		i = 2;
	}
	if (tab03.active)
	{
		i = 3;
	}
	// Remember the index so Click_purchase knows what to buy in this category.
	if (i == 1)
	{
		currentHat_shop = num;
	}
	if (i == 2)
	{
		currentJacket_shop = num;
	}
	if (i == 3)
	{
		currentTrouser_shop = num;
	}
	if (i == 1)
	{
		// Owned items show a selection state instead of a price; for example, owning hat 4 while
		// current_hat is 2 gives "Select".
		if (gameProgress.hats_possesion[num])
		{
			if (num == gameProgress.current_hat)
			{
				price_text.text = "Selected";
			}
			else
			{
				price_text.text = "Select";
			}
		}
		else
		{
			price_text.text = (tab01.GetComponent(typeof(HatSelection)) as HatSelection).mInfo[num].price.ToString();
		}
		// Descriptions go through the translator, but the titles and explanations below are fixed
		// English strings.
		description_text.text = GameGlobal.GetInstance().mTranslate.translate((tab01.GetComponent(typeof(HatSelection)) as HatSelection).mInfo[num].description);
		// The title read from the list is kept only for indexes outside 0 to 10; each index in
		// that range is replaced by a fixed name below.
		title_text.text = (tab03.GetComponent(typeof(HatSelection)) as HatSelection).mInfo[num].title;
		if (num == 0)
		{
			title_text.text = "Ixmevia Hat";
		}
		if (num == 1)
		{
			title_text.text = "Farmer Hat";
		}
		if (num == 6)
		{
			title_text.text = "Cow Hat";
		}
		if (num == 2)
		{
			title_text.text = "King Hat";
		}
		if (num == 4)
		{
			title_text.text = "Street Hat";
		}
		if (num == 7)
		{
			title_text.text = "Dashing Hat";
		}
		if (num == 8)
		{
			title_text.text = "Pumpkin Hat";
		}
		if (num == 3)
		{
			title_text.text = "Aviator Hat";
		}
		if (num == 9)
		{
			title_text.text = "Pirate Hat";
		}
		if (num == 5)
		{
			title_text.text = "Mariachi Hat";
		}
		if (num == 10)
		{
			title_text.text = "Super Hero Hat";
		}
		// Set bonus text by tier: indexes 9 and 10 get the two-hit text, 6 to 8 the one-hit text,
		// and lower indexes clear the label. For example, num 7 gives the one-hit text. The jacket
		// and trouser branches use the same split.
		if (num >= 9)
		{
			explanationLabel.text = "Need 3 parts (hat + shirt + trousers) to hit 2 times without losing";
		}
		else if (num >= 6)
		{
			explanationLabel.text = "Need 3 parts (hat + shirt + trousers) to hit 1 time without losing";
		}
		else
		{
			explanationLabel.text = string.Empty;
		}
	}
	// Jacket branch: the same steps as the hat branch, but against jacket_possesion,
	// current_jacket and tab02's list.
	if (i == 2)
	{
		if (gameProgress.jacket_possesion[num])
		{
			if (num == gameProgress.current_jacket)
			{
				price_text.text = "Selected";
			}
			else
			{
				price_text.text = "Select";
			}
		}
		else
		{
			price_text.text = (tab02.GetComponent(typeof(HatSelection)) as HatSelection).mInfo[num].price.ToString();
		}
		description_text.text = GameGlobal.GetInstance().mTranslate.translate((tab02.GetComponent(typeof(HatSelection)) as HatSelection).mInfo[num].description);
		title_text.text = (tab03.GetComponent(typeof(HatSelection)) as HatSelection).mInfo[num].title;
		if (num == 0)
		{
			title_text.text = "Ixmevia T-Shirt";
		}
		if (num == 1)
		{
			title_text.text = "Farmer T-Shirt";
		}
		if (num == 6)
		{
			title_text.text = "Cow T-Shirt";
		}
		if (num == 2)
		{
			title_text.text = "King T-Shirt";
		}
		if (num == 4)
		{
			title_text.text = "Street T-Shirt";
		}
		if (num == 7)
		{
			title_text.text = "Dashing T-Shirt";
		}
		if (num == 8)
		{
			title_text.text = "Pumpkin T-Shirt";
		}
		if (num == 3)
		{
			title_text.text = "Aviator T-Shirt";
		}
		if (num == 9)
		{
			title_text.text = "Pirate T-Shirt";
		}
		if (num == 5)
		{
			title_text.text = "Mariachi T-Shirt";
		}
		if (num == 10)
		{
			title_text.text = "Super Hero T-Shirt";
		}
		if (num >= 9)
		{
			explanationLabel.text = "Need 3 parts (hat + shirt + trousers) to hit 2 times without losing";
		}
		else if (num >= 6)
		{
			explanationLabel.text = "Need 3 parts (hat + shirt + trousers) to hit 1 time without losing";
		}
		else
		{
			explanationLabel.text = string.Empty;
		}
	}
	// Trouser branch: the same steps against trouser_possesion, current_trouser and tab03's list.
	if (i == 3)
	{
		if (gameProgress.trouser_possesion[num])
		{
			if (num == gameProgress.current_trouser)
			{
				price_text.text = "Selected";
			}
			else
			{
				price_text.text = "Select";
			}
		}
		else
		{
			price_text.text = (tab03.GetComponent(typeof(HatSelection)) as HatSelection).mInfo[num].price.ToString();
		}
		description_text.text = GameGlobal.GetInstance().mTranslate.translate((tab03.GetComponent(typeof(HatSelection)) as HatSelection).mInfo[num].description);
		title_text.text = (tab03.GetComponent(typeof(HatSelection)) as HatSelection).mInfo[num].title;
		if (num == 0)
		{
			title_text.text = "Ixmevia Trousers";
		}
		if (num == 1)
		{
			title_text.text = "Farmer Trousers";
		}
		if (num == 6)
		{
			title_text.text = "Cow Trousers";
		}
		if (num == 2)
		{
			title_text.text = "King Trousers";
		}
		if (num == 4)
		{
			title_text.text = "Street Trousers";
		}
		if (num == 7)
		{
			title_text.text = "Dashing Trousers";
		}
		if (num == 8)
		{
			title_text.text = "Pumpkin Trousers";
		}
		if (num == 3)
		{
			title_text.text = "Aviator Trousers";
		}
		if (num == 9)
		{
			title_text.text = "Pirate Trousers";
		}
		if (num == 5)
		{
			title_text.text = "Mariachi Trousers";
		}
		if (num == 10)
		{
			title_text.text = "Super Hero Trousers";
		}
		if (num >= 9)
		{
			explanationLabel.text = "Need 3 parts (hat + shirt + trousers) to hit 2 times without losing";
		}
		else if (num >= 6)
		{
			explanationLabel.text = "Need 3 parts (hat + shirt + trousers) to hit 1 time without losing";
		}
		else
		{
			explanationLabel.text = string.Empty;
		}
	}
}
/// <summary>
/// Buys or equips the item most recently shown by CurrentSelection in the open category. For an
/// unowned item, if totalCoins covers the price, the price is subtracted, the item is marked owned
/// and equipped, MissionManager is told and analytics are sent; if coins are short, nothing
/// changes. An owned item is just equipped, and MissionManager is still told. This relies on
/// gameProgress having been cached by CurrentSelection or _OnEnable.
/// </summary>
public virtual void Click_purchase()
{
	// i is the category, j the item index and k the price paid.
	var i = 0;
	var j = 0;
	var k = 0;
	if (tab01.active)
	{
		i = 1;
	}
	if (tab02.active)
	{
		i = 2;
	}
	if (tab03.active)
	{
		i = 3;
	}
	if (i == 1)
	{
		j = currentHat_shop;
	}
	if (i == 2)
	{
		j = currentJacket_shop;
	}
	if (i == 3)
	{
		j = currentTrouser_shop;
	}
	if (i == 1)
	{
		if (!gameProgress.hats_possesion[j])
		{
			k = (tab01.GetComponent(typeof(HatSelection)) as HatSelection).mInfo[j].price;
			// Equal coins are enough: 300 coins for a 300-coin item leaves 0, while 299 leaves the
			// purchase undone and the labels unchanged.
			if (gameProgress.totalCoins >= k)
			{
				gameProgress.totalCoins = gameProgress.totalCoins - k;
				gameProgress.hats_possesion[j] = true;
				gameProgress.current_hat = j;
				// The label is set directly rather than through CurrentSelection, so the
				// description and explanation stay as they were.
				price_text.text = "Selected";
				// Each index from 0 to 10 maps to a fixed name sent to MissionManager through
				// PurchaseCustome. The object tagged MissionManager is looked up fresh for each
				// call.
				if (j == 0)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Ixmevia Hat");
				}
				if (j == 1)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Farmer Hat");
				}
				if (j == 6)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Cow Hat");
				}
				if (j == 2)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("King Hat");
				}
				if (j == 4)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Street Hat");
				}
				if (j == 7)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Smoking Hat");
				}
				if (j == 8)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Pumpkin Hat");
				}
				if (j == 3)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Aviator Hat");
				}
				if (j == 9)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Pirate Hat");
				}
				if (j == 5)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Mariachi Hat");
				}
				if (j == 10)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Super Hero Hat");
				}
				// Analytics are sent only on an actual purchase, with the category code, index and
				// price.
				SendFlurryEvent(1, j, k);
			}
		}
		else
		{
			// Equipping an owned item costs nothing but still reports the name to MissionManager,
			// the same as a purchase does.
			gameProgress.current_hat = j;
			price_text.text = "Selected";
			if (j == 0)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Ixmevia Hat");
			}
			if (j == 1)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Farmer Hat");
			}
			if (j == 6)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Cow Hat");
			}
			if (j == 2)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("King Hat");
			}
			if (j == 4)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Street Hat");
			}
			if (j == 7)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Smoking Hat");
			}
			if (j == 8)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Pumpkin Hat");
			}
			if (j == 3)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Aviator Hat");
			}
			if (j == 9)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Pirate Hat");
			}
			if (j == 5)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Mariachi Hat");
			}
			if (j == 10)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Super Hero Hat");
			}
		}
	}
	// Jacket purchase: mirrors the hat branch with jacket_possesion, current_jacket and tab02's
	// price.
	if (i == 2)
	{
		if (!gameProgress.jacket_possesion[j])
		{
			k = (tab02.GetComponent(typeof(HatSelection)) as HatSelection).mInfo[j].price;
			if (gameProgress.totalCoins >= k)
			{
				gameProgress.totalCoins = gameProgress.totalCoins - k;
				gameProgress.jacket_possesion[j] = true;
				gameProgress.current_jacket = j;
				price_text.text = "Selected";
				if (j == 0)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Ixmevia T-Shirt");
				}
				if (j == 1)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Farmer T-Shirt");
				}
				if (j == 6)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Cow T-Shirt");
				}
				if (j == 2)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("King T-Shirt");
				}
				if (j == 4)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Street T-Shirt");
				}
				if (j == 7)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Smoking T-Shirt");
				}
				if (j == 8)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Pumpkin T-Shirt");
				}
				if (j == 3)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Aviator T-Shirt");
				}
				if (j == 9)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Pirate T-Shirt");
				}
				if (j == 5)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Mariachi T-Shirt");
				}
				if (j == 10)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Super Hero T-Shirt");
				}
				SendFlurryEvent(2, j, k);
			}
		}
		else
		{
			gameProgress.current_jacket = j;
			price_text.text = "Selected";
			if (j == 0)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Ixmevia T-Shirt");
			}
			if (j == 1)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Farmer T-Shirt");
			}
			if (j == 6)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Cow T-Shirt");
			}
			if (j == 2)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("King T-Shirt");
			}
			if (j == 4)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Street T-Shirt");
			}
			if (j == 7)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Smoking T-Shirt");
			}
			if (j == 8)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Pumpkin T-Shirt");
			}
			if (j == 3)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Aviator T-Shirt");
			}
			if (j == 9)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Pirate T-Shirt");
			}
			if (j == 5)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Mariachi T-Shirt");
			}
			if (j == 10)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Super Hero T-Shirt");
			}
		}
	}
	// Trouser purchase: mirrors the hat branch with trouser_possesion, current_trouser and tab03's
	// price.
	if (i == 3)
	{
		if (!gameProgress.trouser_possesion[j])
		{
			k = (tab03.GetComponent(typeof(HatSelection)) as HatSelection).mInfo[j].price;
			if (gameProgress.totalCoins >= k)
			{
				gameProgress.totalCoins = gameProgress.totalCoins - k;
				gameProgress.trouser_possesion[j] = true;
				gameProgress.current_trouser = j;
				price_text.text = "Selected";
				if (j == 0)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Ixmevia Trousers");
				}
				if (j == 1)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Farmer Trousers");
				}
				if (j == 6)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Cow Trousers");
				}
				if (j == 2)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("King Trousers");
				}
				if (j == 4)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Street Trousers");
				}
				if (j == 7)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Smoking Trousers");
				}
				if (j == 8)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Pumpkin Trousers");
				}
				if (j == 3)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Aviator Trousers");
				}
				if (j == 9)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Pirate Trousers");
				}
				if (j == 5)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Mariachi Trousers");
				}
				if (j == 10)
				{
					(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Super Hero Trousers");
				}
				SendFlurryEvent(3, j, k);
			}
		}
		else
		{
			gameProgress.current_trouser = j;
			price_text.text = "Selected";
			if (j == 0)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Ixmevia Trousers");
			}
			if (j == 1)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Farmer Trousers");
			}
			if (j == 6)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Cow Trousers");
			}
			if (j == 2)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("King Trousers");
			}
			if (j == 4)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Street Trousers");
			}
			if (j == 7)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Smoking Trousers");
			}
			if (j == 8)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Pumpkin Trousers");
			}
			if (j == 3)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Aviator Trousers");
			}
			if (j == 9)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Pirate Trousers");
			}
			if (j == 5)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Mariachi Trousers");
			}
			if (j == 10)
			{
				(GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager).PurchaseCustome("Super Hero Trousers");
			}
		}
	}
	// Runs after every click, including one where coins were short, so the saved state and the
	// character's materials are refreshed from gameProgress each time.
	SaveData();
	(GameObject.FindGameObjectWithTag("FoxCollider").GetComponent(typeof(FoxChocaCon)) as FoxChocaCon).MaterialsFromShop();
}
/// <summary>
/// Activates all three tabs, waits one frame, then opens the hat tab, which deactivates the other
/// two and shows the equipped hat.
/// </summary>
public virtual IEnumerator _OnEnable()
{
	gameProgress = GameGlobal.GetInstance().gameProgress;
	tab01.active = true;
	tab02.active = true;
	tab03.active = true;
	yield return null;
	Click_Tab01();
}
/// <summary>
/// Unity calls this each time the shop is enabled; the work is done in a coroutine so it can wait a
/// frame.
/// </summary>
public virtual void OnEnable()
{
	StartCoroutine_Auto(_OnEnable());
}
/// <summary>
/// Writes the possession flags for indexes 0 to 10 of each category under keys such as
/// "hats_possesion0" to "hats_possesion10", then the three equipped indexes and the coin total.
/// Each possession array needs at least 11 entries or the loop throws.
/// </summary>
public virtual void SaveData()
{
	var i = 0;
	while (i < 11)
	{
		PlayerPrefsBool.SetBool("hats_possesion" + i, gameProgress.hats_possesion[i]);
		i++;
	}
	i = 0;
	while (i < 11)
	{
		PlayerPrefsBool.SetBool("jacket_possesion" + i, gameProgress.jacket_possesion[i]);
		i++;
	}
	i = 0;
	while (i < 11)
	{
		PlayerPrefsBool.SetBool("trouser_possesion" + i, gameProgress.trouser_possesion[i]);
		i++;
	}
	PlayerPrefs.SetInt("current_hat", gameProgress.current_hat);
	PlayerPrefs.SetInt("current_jacket", gameProgress.current_jacket);
	PlayerPrefs.SetInt("current_trouser", gameProgress.current_trouser);
	PlayerPrefs.SetInt("totalCoins", gameProgress.totalCoins);
}
/// <summary>
/// Opens the hats tab. It leaves only tab01 active so later calls see category 1, starts the camera
/// move, shows the equipped hat and highlights the first tab button.
/// </summary>
public virtual void Click_Tab01()
{
	tab01.active = true;
	tab02.active = false;
	tab03.active = false;
	StartCoroutine_Auto(LerpToPos(hatPos));
	// This local copy shadows the field; CurrentSelection refreshes the field itself.
	var gameProgress = GameGlobal.GetInstance().gameProgress;
	CurrentSelection(gameProgress.current_hat);
	spriteTab01.normalSprite = "GUI_Button_Shop_Tab_Over";
	spriteTab02.normalSprite = "GUI_Button_Shop_Tab";
	spriteTab03.normalSprite = "GUI_Button_Shop_Tab";
}
/// <summary>
/// Opens the jackets tab: the same steps as Click_Tab01 with tab02, jacketPos and current_jacket.
/// </summary>
public virtual void Click_Tab02()
{
	tab01.active = false;
	tab02.active = true;
	tab03.active = false;
	StartCoroutine_Auto(LerpToPos(jacketPos));
	var gameProgress = GameGlobal.GetInstance().gameProgress;
	CurrentSelection(gameProgress.current_jacket);
	spriteTab01.normalSprite = "GUI_Button_Shop_Tab";
	spriteTab02.normalSprite = "GUI_Button_Shop_Tab_Over";
	spriteTab03.normalSprite = "GUI_Button_Shop_Tab";
}
/// <summary>
/// Opens the trousers tab: the same steps with tab03, trousersPos and current_trouser.
/// </summary>
public virtual void Click_Tab03()
{
	tab01.active = false;
	tab02.active = false;
	tab03.active = true;
	StartCoroutine_Auto(LerpToPos(trousersPos));
	var gameProgress = GameGlobal.GetInstance().gameProgress;
	CurrentSelection(gameProgress.current_trouser);
	spriteTab01.normalSprite = "GUI_Button_Shop_Tab";
	spriteTab02.normalSprite = "GUI_Button_Shop_Tab";
	spriteTab03.normalSprite = "GUI_Button_Shop_Tab_Over";
}
/// <summary>
/// Eases the camera toward mPos for up to two seconds of game time, cancelling any earlier move.
/// </summary>
public virtual IEnumerator LerpToPos(Transform mPos)
{
	// Raise the flag, then wait two frames so that an earlier LerpToPos, which checks the flag
	// once per frame, has stopped before the flag is cleared. Clearing it at once would let both
	// coroutines run and fight over the camera.
	exitLerp = true;
	yield return null;
	yield return null;
	exitLerp = false;
	float mTime = 2;
	while (mTime > 0)
	{
		if (exitLerp)
		{
			break;
		}
		// Each frame covers deltaTime * 5 of the remaining gap, so the camera slows as it nears
		// the target. At 60 frames per second that is about 8 percent per frame. A frame longer
		// than 0.2 seconds snaps the camera to the target, because Lerp clamps at 1.
		mCamera.position = Vector3.Lerp(mCamera.position, mPos.position, Time.deltaTime * 5);
		mCamera.rotation = Quaternion.Lerp(mCamera.rotation, mPos.rotation, Time.deltaTime * 5);
		mTime -= Time.deltaTime;
		yield return null;
	}
}
/// <summary>
/// Logs two analytics events for a purchase: the category's bought event with the item name mapped
/// to "1", and COINS_SPENT with the name mapped to the price. hat_jacket_trouser is 1, 2 or 3 as in
/// Click_purchase, and num picks the item name.
/// </summary>
public virtual void SendFlurryEvent(int hat_jacket_trouser, int num, int price)
{
	string id = null;
	string eventid = null;
	if (hat_jacket_trouser == 1)
	{
		if (num == 0)
		{
			id = "Ixmevia Hat";
		}
		if (num == 1)
		{
			id = "Farmer Hat";
		}
		if (num == 6)
		{
			id = "Cow Hat";
		}
		if (num == 2)
		{
			id = "King Hat";
		}
		if (num == 4)
		{
			id = "Street Hat";
		}
		if (num == 7)
		{
			id = "Smoking Hat";
		}
		if (num == 8)
		{
			id = "Pumpkin Hat";
		}
		if (num == 3)
		{
			id = "Aviator Hat";
		}
		if (num == 9)
		{
			id = "Pirate Hat";
		}
		if (num == 5)
		{
			id = "Mariachi Hat";
		}
		if (num == 10)
		{
			id = "Super Hero Hat";
		}
		eventid = "COSTUMES_HAT_BOUGHT";
	}
	if (hat_jacket_trouser == 2)
	{
		if (num == 0)
		{
			id = "Ixmevia T-Shirt";
		}
		if (num == 1)
		{
			id = "Farmer T-Shirt";
		}
		if (num == 6)
		{
			id = "Cow T-Shirt";
		}
		if (num == 2)
		{
			id = "King T-Shirt";
		}
		if (num == 4)
		{
			id = "Street T-Shirt";
		}
		if (num == 7)
		{
			id = "Smoking T-Shirt";
		}
		if (num == 8)
		{
			id = "Pumpkin T-Shirt";
		}
		if (num == 3)
		{
			id = "Aviator T-Shirt";
		}
		if (num == 9)
		{
			id = "Pirate T-Shirt";
		}
		if (num == 5)
		{
			id = "Mariachi T-Shirt";
		}
		if (num == 10)
		{
			id = "Super Hero T-Shirt";
		}
		eventid = "COSTUMES_JACKET_BOUGHT";
	}
	if (hat_jacket_trouser == 3)
	{
		if (num == 0)
		{
			id = "Ixmevia Trousers";
		}
		if (num == 1)
		{
			id = "Farmer Trousers";
		}
		if (num == 6)
		{
			id = "Cow Trousers";
		}
		if (num == 2)
		{
			id = "King Trousers";
		}
		if (num == 4)
		{
			id = "Street Trousers";
		}
		if (num == 7)
		{
			id = "Smoking Trousers";
		}
		if (num == 8)
		{
			id = "Pumpkin Trousers";
		}
		if (num == 3)
		{
			id = "Aviator Trousers";
		}
		if (num == 9)
		{
			id = "Pirate Trousers";
		}
		if (num == 5)
		{
			id = "Mariachi Trousers";
		}
		if (num == 10)
		{
			id = "Super Hero Trousers";
		}
		eventid = "COSTUMES_TROUSERS_BOUGHT";
	}
	// id must have been set by one of the cases above, since Dictionary.Add throws on a null key.
	var paramMap = new Dictionary<string, string>();
	paramMap.Add(id, "1");
	Flurry_pr.logEventParameters(eventid, paramMap);
	// A fresh dictionary, so the second event carries only the price entry.
	paramMap = new Dictionary<string, string>();
	paramMap.Add(id, price.ToString());
	Flurry_pr.logEventParameters("COINS_SPENT", paramMap);
}
}
