/*
 * Translates a TextMesh once and resizes it and its first child's TextMesh on every enable. The
 * text is first replaced by Translate's result for the current text. The size and spacing then
 * follow the same rule on both meshes: Chinese, Japanese, Korean or Russian get character size 0.7
 * with line spacing 1.5. The language is taken from the forced setting, or from the system
 * language and a stored Chinese preference when the setting is "none".
 */
using System;
using UnityEngine;

[Serializable]
public class localizeTextMesh : MonoBehaviour
{
	private bool isLocalized;
	private TextMesh shadowText;

	public virtual void Start()
	{
	}

	public virtual void OnEnable()
	{
		// Returns early when there is no TextMesh on this object, so neither translation nor
		// shadow resizing happens in that case.
		if (!(bool)GetComponent(typeof(TextMesh)))
		{
			return;
		}
		((TextMesh)GetComponent(typeof(TextMesh))).characterSize = 1f;
		((TextMesh)GetComponent(typeof(TextMesh))).lineSpacing = 1f;
		// The flag stops translated text from being fed back into translate on a later enable. It
		// is set only on success, so a null or empty result leaves the text unchanged and retries
		// on the next enable.
		if (!isLocalized)
		{
			// The lookup key is whatever the mesh currently displays; this needs GameGlobal to
			// have found a Translate component.
			string translation = GameGlobal.GetInstance().mTranslate.translate(((TextMesh)GetComponent(typeof(TextMesh))).text);
			if (!string.IsNullOrEmpty(translation))
			{
				((TextMesh)GetComponent(typeof(TextMesh))).text = translation;
				isLocalized = true;
			}
		}
		// Sizing runs after translation and on every enable, with the size reset to 1 just above.
		if (GameGlobal.GetInstance().gameProgress.mForcedLanguage == "Chinese")
		{
			((TextMesh)GetComponent(typeof(TextMesh))).characterSize = 0.7f;
		}
		else if (GameGlobal.GetInstance().gameProgress.mForcedLanguage == "Japanese")
		{
			((TextMesh)GetComponent(typeof(TextMesh))).characterSize = 0.7f;
		}
		else if (GameGlobal.GetInstance().gameProgress.mForcedLanguage == "Korean")
		{
			((TextMesh)GetComponent(typeof(TextMesh))).characterSize = 0.7f;
		}
		else if (GameGlobal.GetInstance().gameProgress.mForcedLanguage == "Russian")
		{
			((TextMesh)GetComponent(typeof(TextMesh))).characterSize = 0.7f;
		}
		else if (GameGlobal.GetInstance().gameProgress.mForcedLanguage == "none")
		{
			// When the language key is missing, GetString returns an empty string, so the system
			// language name stands.
			string value = Application.systemLanguage.ToString();
			if (PlayerPrefs.GetString("language") == "zh-Hans")
			{
				value = "Chinese";
			}
			if (PlayerPrefs.GetString("language") == "zh-Hant")
			{
				value = "Chinese";
			}
			if (value == "Chinese")
			{
				((TextMesh)GetComponent(typeof(TextMesh))).characterSize = 0.7f;
			}
			else if (value == "Japanese")
			{
				((TextMesh)GetComponent(typeof(TextMesh))).characterSize = 0.7f;
			}
			else if (value == "Korean")
			{
				((TextMesh)GetComponent(typeof(TextMesh))).characterSize = 0.7f;
			}
			else if (value == "Russian")
			{
				((TextMesh)GetComponent(typeof(TextMesh))).characterSize = 0.7f;
			}
		}
		// Exact float comparison holds because 0.7f is only assigned as a literal.
		if (((TextMesh)GetComponent(typeof(TextMesh))).characterSize == 0.7f)
		{
			((TextMesh)GetComponent(typeof(TextMesh))).lineSpacing = 1.5f;
		}
		// Only the first child is checked for a shadow; it is resized but never translated.
		shadowText = transform.childCount > 0 ? (TextMesh)transform.GetChild(0).GetComponent(typeof(TextMesh)) : null;
		if (shadowText == null)
		{
			return;
		}
		shadowText.characterSize = 1f;
		shadowText.lineSpacing = 1f;
		// The shadow uses the same language rules so it matches the main text's size.
		if (GameGlobal.GetInstance().gameProgress.mForcedLanguage == "Chinese")
		{
			shadowText.characterSize = 0.7f;
		}
		else if (GameGlobal.GetInstance().gameProgress.mForcedLanguage == "Japanese")
		{
			shadowText.characterSize = 0.7f;
		}
		else if (GameGlobal.GetInstance().gameProgress.mForcedLanguage == "Korean")
		{
			shadowText.characterSize = 0.7f;
		}
		else if (GameGlobal.GetInstance().gameProgress.mForcedLanguage == "Russian")
		{
			shadowText.characterSize = 0.7f;
		}
		else if (GameGlobal.GetInstance().gameProgress.mForcedLanguage == "none")
		{
			string value2 = Application.systemLanguage.ToString();
			if (PlayerPrefs.GetString("language") == "zh-Hans")
			{
				value2 = "Chinese";
			}
			if (PlayerPrefs.GetString("language") == "zh-Hant")
			{
				value2 = "Chinese";
			}
			if (value2 == "Chinese")
			{
				shadowText.characterSize = 0.7f;
			}
			else if (value2 == "Japanese")
			{
				shadowText.characterSize = 0.7f;
			}
			else if (value2 == "Korean")
			{
				shadowText.characterSize = 0.7f;
			}
			else if (value2 == "Russian")
			{
				shadowText.characterSize = 0.7f;
			}
		}
		if (shadowText.characterSize == 0.7f)
		{
			shadowText.lineSpacing = 1.5f;
		}
	}
}
