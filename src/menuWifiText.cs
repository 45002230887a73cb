/// <summary>
/// At Start, sets the font and the text of a TextMesh that says a Wi-Fi connection is needed to
/// download a package. Unlike the other prompts, the font swap does not depend on the GameGlobal
/// singleton. A Chinese, Japanese, Korean or Russian setting loads a matching font from Resources,
/// sets a shader by name and colors the text black. The text starts in English, is overwritten by
/// independent per-language checks, and ends with an else-if chain in which a stored Chinese
/// preference overrides the rest.
/// </summary>
[System.Serializable]
public class menuWifiText : UnityEngine.MonoBehaviour
{
	public UnityEngine.TextMesh text1;
	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;

	public virtual void Start()
	{
		UnityEngine.GameObject g = GameGlobal.GetInstance().singletonObject;
		// The singleton lookup only fills globalScoreUNL and isGlobalMode; without the singleton,
		// neither the font nor the text changes.
		if (g)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL) g.GetComponent(typeof(scoreGlobalUNL));
		}
		// The stored "language" value is checked only for Chinese, and all other languages come
		// from the system setting alone. So "zh-Hant" stored on a Russian system gives the Chinese
		// font, not CustomRuso.
		if (UnityEngine.PlayerPrefs.GetString("language") == "zh-Hant" || UnityEngine.PlayerPrefs.GetString("language") == "zh-Hans" || UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Chinese)
		{
			UnityEngine.Shader s = UnityEngine.Shader.Find("PixelRatio/Mobile/GUIFont-NonOverlay");
			UnityEngine.Font f = (UnityEngine.Font) UnityEngine.Resources.Load("CustomChino", typeof(UnityEngine.Font));
			text1.font = f;
			// Chinese uses character size 1 here; Japanese, Korean and Russian use 0.8.
			text1.characterSize = 1;
			// Assigning the font's material first matters, because the shader and color below
			// change whichever material the renderer holds at that moment.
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
		// Each message spans two lines through "\n", and this English text stays for any system
		// language with no check below. A Portuguese system gets its text from the final chain but
		// keeps the TextMesh's own font, since no branch above handles it.
		text1.text = "In order to download this package\nyou need to have a Wi-fi connection.";
		// Only one system language can match, so these separate ifs never overwrite each other;
		// only the final Chinese chain can.
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.English) text1.text = "In order to download this package\nyou need to have a Wi-fi connection.";
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.French) text1.text = "Pour pouvoir télécharger ce pack,\ntu dois disposer d'une connexion Wi-Fi.";
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Spanish) text1.text = "Para descargar este pack\nnecesitas una conexión Wi-Fi.";
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.German) text1.text = "Um dieses Paket herunterladen zu können,\nbenötigst du eine Wi-Fi-Verbindung.";
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Italian) text1.text = "Per scaricare questo pacchetto,\nhai bisogno di una connessione Wi-Fi.";
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Korean) text1.text = "이 패키지를 다운로드하려면\nWi-Fi로 접속해야 합니다.";
		// Either stored "zh-Hant" or "zh-Hans" or a Chinese system language selects this text;
		// Russian, Portuguese and Japanese below are skipped then, as in the fonts.
		if (UnityEngine.PlayerPrefs.GetString("language") == "zh-Hant" || UnityEngine.PlayerPrefs.GetString("language") == "zh-Hans" || UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Chinese) text1.text = "您需要 Wi-Fi 连接\n才能下载此安装包。";
		else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Russian) text1.text = "Для загрузки этого дополнения\nтребуется подключение к сети Wi-Fi.";
		else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Portuguese) text1.text = "Para fazer o download desse pacote\nvocê precisa ter uma conexão Wi-Fi.";
		else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese) text1.text = "このパッケージをダウンロードするには\nWi-Fi接続が必要です。";
	}
}
