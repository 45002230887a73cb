// Stand-in for NGUI (the menu plug-in): its widgets (UIWidget, UILabel, UISprite, UITexture), UIButton,
// UISlider and UITable. They hold what the scripts set; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UITexture : UIWidget
{
}

public class UIButton : MonoBehaviour
{
	string mNormalSprite;

	// The sprite shown while the button is idle: setting it changes the button's own UISprite.
	public string normalSprite
	{
		get
		{
			UISprite sprite = (UISprite)GetComponent(typeof(UISprite));
			if (mNormalSprite == null && sprite != null) mNormalSprite = sprite.spriteName;
			return mNormalSprite;
		}
		set
		{
			mNormalSprite = value;
			UISprite sprite = (UISprite)GetComponent(typeof(UISprite));
			if (sprite != null) sprite.spriteName = value;
		}
	}
}

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	public float sliderValue { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UITable : MonoBehaviour
{
	public bool repositionNow = false;

	// Lays the active children out in one column, top to bottom, 100 units apart, at the end of the frame it was asked in.
	public void LateUpdate()
	{
		if (!repositionNow) return;
		repositionNow = false;
		int row = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf) continue;
			child.localPosition = new Vector3(0f, -100f * row, child.localPosition.z);
			row++;
		}
	}
}
