/// <summary>
/// At Start, sets the font and the text of a TextMesh saying the player lacks coins. Only when the
/// GameGlobal singleton object exists does a Chinese, Japanese, Korean or Russian setting swap in a
/// font from Resources. Each swapped font gets a shader found by name, a black color and character
/// size 1.5. The text is set either way: English by default, then independent per-language checks,
/// then an else-if chain in which a stored Chinese preference overrides them.
/// </summary>
[System.Serializable]
public class moreCoinsText : UnityEngine.MonoBehaviour
{
	public UnityEngine.TextMesh text1;
	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;

	public virtual void Start()
	{
		UnityEngine.GameObject g = GameGlobal.GetInstance().singletonObject;
		// Without the singleton, the TextMesh keeps its own font and size but still gets localized
		// text below.
		if (g)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL) g.GetComponent(typeof(scoreGlobalUNL));
			// Chinese is tested first and also reads the stored "language" preference, so
			// "zh-Hant" on a Korean system selects CustomChino and skips the Korean font.
			if (UnityEngine.PlayerPrefs.GetString("language") == "zh-Hant" || UnityEngine.PlayerPrefs.GetString("language") == "zh-Hans" || UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Chinese)
			{
				UnityEngine.Shader s = UnityEngine.Shader.Find("PixelRatio/Mobile/GUIFont-NonOverlay");
				UnityEngine.Font f = (UnityEngine.Font) UnityEngine.Resources.Load("CustomChino", typeof(UnityEngine.Font));
				text1.font = f;
				// Every font here uses size 1.5, unlike the 1 or 0.8 set for the confirmation and
				// Wi-Fi prompts.
				text1.characterSize = 1.5f;
				// The font's material has to be assigned before the shader and color, which act on
				// the renderer's current material.
				text1.transform.renderer.material = f.material;
				text1.transform.renderer.material.shader = s;
				text1.transform.renderer.material.SetColor("_Color", UnityEngine.Color.black);
			}
			else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese)
			{
				UnityEngine.Shader s = UnityEngine.Shader.Find("PixelRatio/Mobile/GUIFont-NonOverlay");
				UnityEngine.Font f = (UnityEngine.Font) UnityEngine.Resources.Load("CustomJapo", typeof(UnityEngine.Font));
				text1.font = f;
				text1.characterSize = 1.5f;
				text1.transform.renderer.material = f.material;
				text1.transform.renderer.material.shader = s;
				text1.transform.renderer.material.SetColor("_Color", UnityEngine.Color.black);
			}
			else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Korean)
			{
				UnityEngine.Shader s = UnityEngine.Shader.Find("PixelRatio/Mobile/GUIFont-NonOverlay");
				UnityEngine.Font f = (UnityEngine.Font) UnityEngine.Resources.Load("CustomKorean", typeof(UnityEngine.Font));
				text1.font = f;
				text1.characterSize = 1.5f;
				text1.transform.renderer.material = f.material;
				text1.transform.renderer.material.shader = s;
				text1.transform.renderer.material.SetColor("_Color", UnityEngine.Color.black);
			}
			else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Russian)
			{
				UnityEngine.Shader s = UnityEngine.Shader.Find("PixelRatio/Mobile/GUIFont-NonOverlay");
				UnityEngine.Font f = (UnityEngine.Font) UnityEngine.Resources.Load("CustomRuso", typeof(UnityEngine.Font));
				text1.font = f;
				text1.characterSize = 1.5f;
				text1.transform.renderer.material = f.material;
				text1.transform.renderer.material.shader = s;
				text1.transform.renderer.material.SetColor("_Color", UnityEngine.Color.black);
			}
		}
		// Unlisted system languages, such as Dutch, keep this English text. Portuguese keeps the
		// existing font and gets its text from the final chain.
		text1.text = "You don´t have enough coins";
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.English) text1.text = "You don´t have enough coins";
		// Since systemLanguage has a single value, at most one of these separate checks takes
		// effect before the final chain.
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.French) text1.text = "Tu n'as pas assez de pièces";
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Spanish) text1.text = "No tienes suficientes monedas";
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.German) text1.text = "Du besitzt nicht genügend Münzen.";
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Italian) text1.text = "Le monete che hai non sono abbastanza";
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Korean) text1.text = "동전이 충분하지 않습니다";
		// Chinese is matched by the stored preference too; since this check follows Korean and
		// skips the ones after it, the preference wins over any system language, as in the fonts.
		if (UnityEngine.PlayerPrefs.GetString("language") == "zh-Hant" || UnityEngine.PlayerPrefs.GetString("language") == "zh-Hans" || UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Chinese) text1.text = "你的硬币不够";
		else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Russian) text1.text = "У вас недостаточно монет";
		else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Portuguese) text1.text = "Você não tem moedas suficientes";
		else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese) text1.text = "コインが足りません";
	}
}
