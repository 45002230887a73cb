/*
 * Localizes the four labels of the free coins and double value coins offer. When the global
 * singleton exists, Chinese (saved or system), Japanese, Korean and Russian switch every label to
 * the CKJFont of the storeUnlimited component, with a per-label size, shader and color; Portuguese
 * only shrinks text3 and text4. The texts are then set to English and overwritten by the block of
 * the matching language, so a language without a block keeps the English text. Only the font setup
 * depends on the singleton; the text is set either way.
 */
using System;
using UnityEngine;

[Serializable]
public class freeCText : MonoBehaviour
{
	/// <summary>
	/// text1 and text3 are the title lines and take the larger size and the tint; text2 and text4
	/// are drawn in white.
	/// </summary>
	public TextMesh text1;

	public TextMesh text2;

	public TextMesh text3;

	public TextMesh text4;

	private scoreGlobalUNL globalScoreUNL;

	private bool isGlobalMode;

	public virtual void Start()
	{
		// The implicit Unity bool test is false both for a missing singleton and for a destroyed
		// one, and either case skips every font change.
		GameObject singletonObject = GameGlobal.GetInstance().singletonObject;
		if (singletonObject)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)singletonObject.GetComponent(typeof(scoreGlobalUNL));
			Shader shader;
			Font font;
			// A saved language choice of zh-Hant or zh-Hans overrides the system language, so the
			// blocks of the other languages, which check only the system language, are skipped.
			if (PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese)
			{
				shader = Shader.Find("PixelRatio/Mobile/GUIFont-NonOverlay");
				// The font comes from the storeUnlimited component on the object tagged
				// "storeCam", so that object must exist whenever the singleton does and one of
				// these languages is active.
				font = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				// Each label gets the font, a size, the font's material and then the shader and
				// color; text1 and text3 share one tint at size 1.5, and text2 and text4 are white
				// at 1.3.
				text1.font = font;
				text1.characterSize = 1.5f;
				((Component)((Component)text1).transform).renderer.material = font.material;
				((Component)((Component)text1).transform).renderer.material.shader = shader;
				((Component)((Component)text1).transform).renderer.material.SetColor("_Color", new Color(0.9333f, 0.925f, 0.411f, 1));
				text2.font = font;
				text2.characterSize = 1.3f;
				((Component)((Component)text2).transform).renderer.material = font.material;
				((Component)((Component)text2).transform).renderer.material.shader = shader;
				((Component)((Component)text2).transform).renderer.material.SetColor("_Color", Color.white);
				text3.font = font;
				text3.characterSize = 1.5f;
				((Component)((Component)text3).transform).renderer.material = font.material;
				((Component)((Component)text3).transform).renderer.material.shader = shader;
				((Component)((Component)text3).transform).renderer.material.SetColor("_Color", new Color(0.9333f, 0.925f, 0.411f, 1));
				text4.font = font;
				text4.characterSize = 1.3f;
				((Component)((Component)text4).transform).renderer.material = font.material;
				((Component)((Component)text4).transform).renderer.material.shader = shader;
				((Component)((Component)text4).transform).renderer.material.SetColor("_Color", Color.white);
			}
			else if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				// The Japanese and Korean blocks repeat the Chinese setup value for value; only
				// the Russian block differs, and only in sizes.
				shader = Shader.Find("PixelRatio/Mobile/GUIFont-NonOverlay");
				font = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				text1.font = font;
				text1.characterSize = 1.5f;
				((Component)((Component)text1).transform).renderer.material = font.material;
				((Component)((Component)text1).transform).renderer.material.shader = shader;
				((Component)((Component)text1).transform).renderer.material.SetColor("_Color", new Color(0.9333f, 0.925f, 0.411f, 1));
				text2.font = font;
				text2.characterSize = 1.3f;
				((Component)((Component)text2).transform).renderer.material = font.material;
				((Component)((Component)text2).transform).renderer.material.shader = shader;
				((Component)((Component)text2).transform).renderer.material.SetColor("_Color", Color.white);
				text3.font = font;
				text3.characterSize = 1.5f;
				((Component)((Component)text3).transform).renderer.material = font.material;
				((Component)((Component)text3).transform).renderer.material.shader = shader;
				((Component)((Component)text3).transform).renderer.material.SetColor("_Color", new Color(0.9333f, 0.925f, 0.411f, 1));
				text4.font = font;
				text4.characterSize = 1.3f;
				((Component)((Component)text4).transform).renderer.material = font.material;
				((Component)((Component)text4).transform).renderer.material.shader = shader;
				((Component)((Component)text4).transform).renderer.material.SetColor("_Color", Color.white);
			}
			else if (Application.systemLanguage == SystemLanguage.Korean)
			{
				shader = Shader.Find("PixelRatio/Mobile/GUIFont-NonOverlay");
				font = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				text1.font = font;
				text1.characterSize = 1.5f;
				((Component)((Component)text1).transform).renderer.material = font.material;
				((Component)((Component)text1).transform).renderer.material.shader = shader;
				((Component)((Component)text1).transform).renderer.material.SetColor("_Color", new Color(0.9333f, 0.925f, 0.411f, 1));
				text2.font = font;
				text2.characterSize = 1.3f;
				((Component)((Component)text2).transform).renderer.material = font.material;
				((Component)((Component)text2).transform).renderer.material.shader = shader;
				((Component)((Component)text2).transform).renderer.material.SetColor("_Color", Color.white);
				text3.font = font;
				text3.characterSize = 1.5f;
				((Component)((Component)text3).transform).renderer.material = font.material;
				((Component)((Component)text3).transform).renderer.material.shader = shader;
				((Component)((Component)text3).transform).renderer.material.SetColor("_Color", new Color(0.9333f, 0.925f, 0.411f, 1));
				text4.font = font;
				text4.characterSize = 1.3f;
				((Component)((Component)text4).transform).renderer.material = font.material;
				((Component)((Component)text4).transform).renderer.material.shader = shader;
				((Component)((Component)text4).transform).renderer.material.SetColor("_Color", Color.white);
			}
			else if (Application.systemLanguage == SystemLanguage.Russian)
			{
				// Russian uses the same font but smaller text: text1 at 1.3 instead of 1.5, and
				// text3 and text4 at 1.2.
				shader = Shader.Find("PixelRatio/Mobile/GUIFont-NonOverlay");
				font = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				text1.font = font;
				text1.characterSize = 1.3f;
				((Component)((Component)text1).transform).renderer.material = font.material;
				((Component)((Component)text1).transform).renderer.material.shader = shader;
				((Component)((Component)text1).transform).renderer.material.SetColor("_Color", new Color(0.9333f, 0.925f, 0.411f, 1));
				text2.font = font;
				text2.characterSize = 1.3f;
				((Component)((Component)text2).transform).renderer.material = font.material;
				((Component)((Component)text2).transform).renderer.material.shader = shader;
				((Component)((Component)text2).transform).renderer.material.SetColor("_Color", Color.white);
				text3.font = font;
				text3.characterSize = 1.2f;
				((Component)((Component)text3).transform).renderer.material = font.material;
				((Component)((Component)text3).transform).renderer.material.shader = shader;
				((Component)((Component)text3).transform).renderer.material.SetColor("_Color", new Color(0.9333f, 0.925f, 0.411f, 1));
				text4.font = font;
				text4.characterSize = 1.2f;
				((Component)((Component)text4).transform).renderer.material = font.material;
				((Component)((Component)text4).transform).renderer.material.shader = shader;
				((Component)((Component)text4).transform).renderer.material.SetColor("_Color", Color.white);
			}
			else if (Application.systemLanguage == SystemLanguage.Portuguese)
			{
				// Portuguese keeps the default font and only shrinks the two description labels to
				// 0.9.
				text3.characterSize = 0.9f;
				text4.characterSize = 0.9f;
			}
		}
		// These English defaults cover every system language without a block below; text2 is
		// cleared here and ends as a single space.
		text2.text = string.Empty;
		text1.text = "FREE COINS";
		text3.text = "Double value coins";
		text4.text = "every coin you collect\nin-game is worth double";
		if (Application.systemLanguage == SystemLanguage.English)
		{
			text1.text = "FREE COINS";
			text3.text = "Double value coins";
			text4.text = "every coin you collect\nin-game is worth double";
		}
		// The system language is a single value, so at most one of these independent ifs matches
		// and the rest leave the text alone.
		if (Application.systemLanguage == SystemLanguage.French)
		{
			text1.text = "PIÈCES GRATUITES";
			text3.text = "Pièces double valeur";
			text4.text = "Chaque pièce récupérée\npendant le jeu vaut \nle double";
		}
		if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			text1.text = "MONEDAS GRATIS";
			text3.text = "Monedas de valor doble";
			text4.text = "Cada moneda que recojas\njugando, vale el doble";
		}
		if (Application.systemLanguage == SystemLanguage.German)
		{
			text1.text = "KOSTENLOSE MÜNZEN";
			text3.text = "Doppelwert-Münzen";
			text4.text = "Jede im Spiel gesammelte \nMünzeist doppelt so viel \nwert.";
		}
		if (Application.systemLanguage == SystemLanguage.Italian)
		{
			text1.text = "MONETE GRATIS";
			text3.text = "Monete dal valore doppio";
			text4.text = " Ogni moneta che raccogli\nnel gioco vale il doppio";
		}
		// Korean text gets the CKJFont only in global mode; otherwise it is drawn in the label's
		// default font.
		if (Application.systemLanguage == SystemLanguage.Korean)
		{
			text1.text = "무료 동전";
			text3.text = "2배 가치의 동전";
			text4.text = "게임을 하면서 모은 동전은 \n2배의 가치가 있습니다";
		}
		// This check runs after the Korean block and skips the ones after it, so a saved Chinese
		// choice wins over any system language; the text then matches the font chosen above.
		if (PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese)
		{
			// Both saved values, zh-Hant and zh-Hans, get this same text.
			text1.text = "免费获取硬币";
			text3.text = "硬币翻倍";
			text4.text = "在游戏中收集到的所有硬币\n均可加倍给付";
		}
		else if (Application.systemLanguage == SystemLanguage.Portuguese)
		{
			text1.text = "MOEDAS GRÁTIS";
			text3.text = "Moedas que valem o dobro";
			text4.text = "Cada moeda que você coleta\nno jogo vale o dobro";
		}
		else if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			text1.text = "無料コイン";
			text3.text = "ダブルバリューコイン";
			text4.text = "ゲームで収集したコインの\nバリューが2倍に";
		}
		else if (Application.systemLanguage == SystemLanguage.Russian)
		{
			text1.text = "БЕСПЛАТНЫЕ МОНЕТЫ";
			text3.text = "Монеты двойной стоимости";
			text4.text = "стоимость каждой собранной \nмонеты увеличена вдвое";
		}
		// text2 ends as a single space after being emptied at the start; the second assignment
		// repeats the first.
		text2.text = " ";
		text2.text = " ";
	}
}
