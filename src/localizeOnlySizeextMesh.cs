/*
 * Resizes a TextMesh, and its first child's TextMesh if one exists, on every enable. Text for
 * Chinese, Japanese, Korean or Russian shrinks to character size 0.7 with line spacing 1.5. The
 * language comes from GameProgress.mForcedLanguage. When that is "none", it comes from the system
 * language, with a stored zh-Hans or zh-Hant preference counting as Chinese. The text content
 * itself is never changed.
 */
using System;
using UnityEngine;

[Serializable]
public class localizeOnlySizeextMesh : MonoBehaviour
{
	private bool isLocalized;
	private TextMesh shadowText;

	public virtual void Start()
	{
	}

	public virtual void OnEnable()
	{
		// Returns early when there is no TextMesh on this object, so a shadow child is left
		// untouched in that case.
		if (!(bool)GetComponent(typeof(TextMesh)))
		{
			return;
		}
		((TextMesh)GetComponent(typeof(TextMesh))).characterSize = 1f;
		((TextMesh)GetComponent(typeof(TextMesh))).lineSpacing = 1f;
		// The size was reset to 1 just above, so re-enabling after a language change never keeps a
		// stale 0.7.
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
			// This branch runs only for "none"; any other forced value, such as an unlisted
			// language, leaves the size at 1.
			string value = Application.systemLanguage.ToString();
			// When the language key is missing, GetString returns an empty string, so the system
			// language stands.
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
		// Exact float comparison works here because 0.7f is only ever assigned as the same
		// literal, never computed.
		if (((TextMesh)GetComponent(typeof(TextMesh))).characterSize == 0.7f)
		{
			((TextMesh)GetComponent(typeof(TextMesh))).lineSpacing = 1.5f;
		}
		// Only the first child is checked; without children or without a TextMesh on it, the
		// shadow step is skipped.
		shadowText = transform.childCount > 0 ? (TextMesh)transform.GetChild(0).GetComponent(typeof(TextMesh)) : null;
		if (shadowText == null)
		{
			return;
		}
		// The shadow gets the same reset and the same language rules as the main text, so the two
		// stay the same size.
		shadowText.characterSize = 1f;
		shadowText.lineSpacing = 1f;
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
