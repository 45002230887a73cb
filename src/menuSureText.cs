/// <summary>
/// At Start, sets the font and the text of a TextMesh purchase confirmation prompt. When the
/// GameGlobal singleton object exists, a Chinese, Japanese, Korean or Russian setting swaps in a
/// matching font from Resources, with a fixed shader and a black color; without the singleton the
/// font is left as it is. The text is then picked whatever the singleton state. It starts in
/// English, is overwritten by independent per-language checks, and ends with an else-if chain that
/// gives a stored Chinese preference the last word.
/// </summary>
[System.Serializable]
public class menuSureText : UnityEngine.MonoBehaviour
{
	public UnityEngine.TextMesh text1;
	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;

	public virtual void Start()
	{
		UnityEngine.GameObject g = GameGlobal.GetInstance().singletonObject;
		// Only this block reads the singleton. globalScoreUNL and isGlobalMode are set here, but
		// the text below does not depend on them.
		if (g)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL) g.GetComponent(typeof(scoreGlobalUNL));
			// Chinese matches the stored "language" preference as well as the system language, and
			// it is tested first, so it wins: a Japanese system with "zh-Hans" stored gets
			// CustomChino.
			if (UnityEngine.PlayerPrefs.GetString("language") == "zh-Hant" || UnityEngine.PlayerPrefs.GetString("language") == "zh-Hans" || UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Chinese)
			{
				UnityEngine.Shader s = UnityEngine.Shader.Find("PixelRatio/Mobile/GUIFont-NonOverlay");
				UnityEngine.Font f = (UnityEngine.Font) UnityEngine.Resources.Load("CustomChino", typeof(UnityEngine.Font));
				text1.font = f;
				// Chinese uses character size 1; the other three fonts use 0.8.
				text1.characterSize = 1;
				// The font's material must be assigned before the shader and color are set,
				// because those calls act on the renderer's current material and would otherwise
				// be replaced.
				text1.transform.renderer.material = f.material;
				text1.transform.renderer.material.shader = s;
				text1.transform.renderer.material.SetColor("_Color", UnityEngine.Color.black);
			}
			else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese)
			{
				UnityEngine.Shader s = UnityEngine.Shader.Find("PixelRatio/Mobile/GUIFont-NonOverlay");
				UnityEngine.Font f = (UnityEngine.Font) UnityEngine.Resources.Load("CustomJapo", typeof(UnityEngine.Font));
				text1.font = f;
				text1.characterSize = .8f;
				text1.transform.renderer.material = f.material;
				text1.transform.renderer.material.shader = s;
				text1.transform.renderer.material.SetColor("_Color", UnityEngine.Color.black);
			}
			else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Korean)
			{
				UnityEngine.Shader s = UnityEngine.Shader.Find("PixelRatio/Mobile/GUIFont-NonOverlay");
				UnityEngine.Font f = (UnityEngine.Font) UnityEngine.Resources.Load("CustomKorean", typeof(UnityEngine.Font));
				text1.font = f;
				text1.characterSize = .8f;
				text1.transform.renderer.material = f.material;
				text1.transform.renderer.material.shader = s;
				text1.transform.renderer.material.SetColor("_Color", UnityEngine.Color.black);
			}
			else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Russian)
			{
				UnityEngine.Shader s = UnityEngine.Shader.Find("PixelRatio/Mobile/GUIFont-NonOverlay");
				UnityEngine.Font f = (UnityEngine.Font) UnityEngine.Resources.Load("CustomRuso", typeof(UnityEngine.Font));
				text1.font = f;
				text1.characterSize = .8f;
				text1.transform.renderer.material = f.material;
				text1.transform.renderer.material.shader = s;
				text1.transform.renderer.material.SetColor("_Color", UnityEngine.Color.black);
			}
		}
		// System languages with no check below keep this English text. Portuguese also keeps the
		// default font, since no font branch handles it.
		text1.text = "Are you sure you want to buy this?";
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.English) text1.text = "Are you sure you want to buy this?";
		// systemLanguage has a single value, so at most one of these independent checks applies.
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.French) text1.text = "Es-tu sûr de vouloir acheter ceci ?";
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Spanish) text1.text = "¿Seguro que quieres comprar esto?";
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.German) text1.text = "Möchtest du das wirklich kaufen??";
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Italian) text1.text = "Sicuro di voler comprare questo oggetto?";
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Korean) text1.text = "이것을 구매하시겠습니까?";
		// This check comes after Korean and skips the ones after it, so a stored Chinese preference
		// overrides any system language, as it does the font above.
		if (UnityEngine.PlayerPrefs.GetString("language") == "zh-Hant" || UnityEngine.PlayerPrefs.GetString("language") == "zh-Hans" || UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Chinese) text1.text = "您确定要购买吗？";
		else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Russian) text1.text = "Вы действительно хотите купить это?";
		else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Portuguese) text1.text = "Tem certeza de que quer comprar isso?";
		else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese) text1.text = "これを購入しますか？";
	}
}
