/*
 * Loads a tab-separated table from StreamingAssets into one Hashtable per language, each keyed by
 * the first column, and looks up strings in the language chosen from the system, a stored
 * preference or a forced setting. Start runs as a coroutine, so translate returns null until
 * isInit is set at its end. Line breaks inside keys are written as the marker *_*, and translate
 * tries four spacing variants of that marker before it falls back to the input text.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

[Serializable]
public class Translate : MonoBehaviour
{
	private string mCSV;
	
	/// <summary>
	/// Maps a language name to that language's table; the names match the values translate selects.
	/// </summary>
	private Hashtable mHasTable;
	
	private Hashtable englishNotRevisedHashTable;
	
	private Hashtable englishhHashTable;
	
	private Hashtable spanishHashTable;
	
	private Hashtable frenchHashTable;
	
	private Hashtable germanHashTable;
	
	private Hashtable italianHashTable;
	
	private Hashtable dutchHashTable;
	
	private Hashtable portugueseHashTable;
	
	private Hashtable chineseHashTable;
	
	private Hashtable japaneseHashTable;
	
	private Hashtable koreanHashTable;
	
	private Hashtable turkishHashTable;
	
	private Hashtable russianhHashTable;
	
	private Hashtable masterHashTable;
	
	private StreamReader mLanguageFile;
	
	public bool isInit;
	
	public Translate() : base()
	{
	}
	
	public virtual  IEnumerator Start()
	{
		// Make sure this object isn't destroyed upon level re-load
		UnityEngine.Object.DontDestroyOnLoad(this);
		// A path with a URL scheme is fetched through WWW; a plain path is read straight from
		// disk.
		string filePath = System.IO.Path.Combine(Application.streamingAssetsPath, "languages_tsv.txt");
		if (filePath.Contains("://"))
		{
			WWW www = new WWW(filePath);
			yield return www;
			mCSV = www.text;
		}
		else
		{
			mCSV = File.ReadAllText(filePath);
		}
		mHasTable = new Hashtable();
		englishNotRevisedHashTable = new Hashtable();
		englishhHashTable = new Hashtable();
		spanishHashTable = new Hashtable();
		frenchHashTable = new Hashtable();
		italianHashTable = new Hashtable();
		dutchHashTable = new Hashtable();
		portugueseHashTable = new Hashtable();
		germanHashTable = new Hashtable();
		chineseHashTable = new Hashtable();
		japaneseHashTable = new Hashtable();
		koreanHashTable = new Hashtable();
		turkishHashTable = new Hashtable();
		russianhHashTable = new Hashtable();
		// Rows are split on '\n' only, so a '\r' from a CRLF file stays at the end of the last
		// column's value.
		string[] lines = mCSV.Split("\n"[0]);
		for (int i = 0; i < lines.Length; i++)
		{
			string s = lines[i];
			string[] tupleStrings = s.Split("\t"[0]);
			for (int j = 0; j < tupleStrings.Length; j++)
			{
				string s2 = tupleStrings[j];
				// Column 0 is the key and is also stored as its own value in the
				// English_noRevision table; columns 1 to 12 fill the language tables in the order
				// below. The first row for a key wins and later duplicates are skipped. A row with
				// fewer columns leaves the key absent from the languages it lacks.
				if (j == 0 && !englishNotRevisedHashTable.ContainsKey(tupleStrings[0])) englishNotRevisedHashTable.Add(tupleStrings[0], s2);
				if (j == 1 && !englishhHashTable.ContainsKey(tupleStrings[0])) englishhHashTable.Add(tupleStrings[0], s2);
				if (j == 2 && !spanishHashTable.ContainsKey(tupleStrings[0])) spanishHashTable.Add(tupleStrings[0], s2);
				if (j == 3 && !frenchHashTable.ContainsKey(tupleStrings[0])) frenchHashTable.Add(tupleStrings[0], s2);
				if (j == 4 && !italianHashTable.ContainsKey(tupleStrings[0])) italianHashTable.Add(tupleStrings[0], s2);
				if (j == 5 && !dutchHashTable.ContainsKey(tupleStrings[0])) dutchHashTable.Add(tupleStrings[0], s2);
				if (j == 6 && !portugueseHashTable.ContainsKey(tupleStrings[0])) portugueseHashTable.Add(tupleStrings[0], s2);
				if (j == 7 && !germanHashTable.ContainsKey(tupleStrings[0])) germanHashTable.Add(tupleStrings[0], s2);
				if (j == 8 && !chineseHashTable.ContainsKey(tupleStrings[0])) chineseHashTable.Add(tupleStrings[0], s2);
				if (j == 9 && !japaneseHashTable.ContainsKey(tupleStrings[0])) japaneseHashTable.Add(tupleStrings[0], s2);
				if (j == 10 && !koreanHashTable.ContainsKey(tupleStrings[0])) koreanHashTable.Add(tupleStrings[0], s2);
				if (j == 11 && !turkishHashTable.ContainsKey(tupleStrings[0])) turkishHashTable.Add(tupleStrings[0], s2);
				if (j == 12 && !russianhHashTable.ContainsKey(tupleStrings[0])) russianhHashTable.Add(tupleStrings[0], s2);
			}
		}
		mHasTable.Add("English_noRevision", englishNotRevisedHashTable);
		mHasTable.Add("English", englishhHashTable);
		mHasTable.Add("Spanish", spanishHashTable);
		mHasTable.Add("French", frenchHashTable);
		mHasTable.Add("Italian", italianHashTable);
		mHasTable.Add("Dutch", dutchHashTable);
		mHasTable.Add("Portuguese", portugueseHashTable);
		mHasTable.Add("German", germanHashTable);
		mHasTable.Add("Chinese", chineseHashTable);
		mHasTable.Add("Japanese", japaneseHashTable);
		mHasTable.Add("Korean", koreanHashTable);
		mHasTable.Add("Turkish", turkishHashTable);
		mHasTable.Add("Russian", russianhHashTable);
		masterHashTable = englishNotRevisedHashTable;
		// Set last, so translate only reads tables that are fully built.
		isInit = true;
	}

	/// <summary>
	/// Returns the text for the given string in the current language.
	/// </summary>
	/// <returns>
	/// The translated text, the given string if no translation exists, or null.
	/// </returns>
	/// <param name='mString'>
	/// The string to translate.
	/// </param>
	public virtual string translate(string mString)
	{
		if (!isInit)
		{
			return null;
		}
		if (!string.IsNullOrEmpty(mString))
		{
			Hashtable usedHashTable = null;
			// Both Chinese preference values map to Chinese, and any system language outside the
			// twelve listed falls back to English. A forced language other than "none" overrides
			// both and must be a key of mHasTable, or usedHashTable is null.
			string mLanguage = Application.systemLanguage.ToString();
			if (PlayerPrefs.GetString("language") ==  "zh-Hans")
				mLanguage = "Chinese";
			if (PlayerPrefs.GetString("language") ==  "zh-Hant")
				mLanguage = "Chinese";
			if(mLanguage != "English" && mLanguage != "Spanish" && mLanguage != "French" && mLanguage != "German" && mLanguage != "Italian" && mLanguage != "Dutch" && mLanguage != "Portuguese" && mLanguage != "Chinese" && mLanguage != "Japanese" && mLanguage != "Korean" && mLanguage != "Russian" && mLanguage != "Turkish")
				mLanguage = "English";
			if(GameGlobal.GetInstance().gameProgress.mForcedLanguage != "none")
				mLanguage = GameGlobal.GetInstance().gameProgress.mForcedLanguage;
			usedHashTable = (Hashtable) mHasTable[mLanguage];
			// Example: "Go \r\n now" loses its '\r' and becomes "Go\nnow", then is tried as
			// "Go*_*now", "Go*_* now", "Go *_*now" and "Go *_* now".
			string test = mString.Replace("\r", string.Empty);
			test = test.Replace(" \n ", "\n");
			test = test.Replace(" \n", "\n");
			test = test.Replace("\n ", "\n");
			string test1 = test.Replace("\n", "*_*");
			string test2 = test.Replace("\n", "*_* ");
			string test3 = test.Replace("\n", " *_*");
			string test4 = test.Replace("\n", " *_* ");
			if (usedHashTable.ContainsKey(test1))
			{
				string s = (string) usedHashTable[test1];
				// The most spaced form is replaced first so its spaces go with the marker; the
				// reverse order would leave stray spaces around the line break.
				s = s.Replace(" *_* ", "\n");
				s = s.Replace(" *_*", "\n");
				s = s.Replace("*_* ", "\n");
				s = s.Replace("*_*", "\n");
				return s;
			}
			else
			{
				if (usedHashTable.ContainsKey(test2))
				{
					string s2 = (string) usedHashTable[test2];
					s2 = s2.Replace(" *_* ", "\n");
					s2 = s2.Replace(" *_*", "\n");
					s2 = s2.Replace("*_* ", "\n");
					s2 = s2.Replace("*_*", "\n");
					return s2;
				}
				else
				{
					if (usedHashTable.ContainsKey(test3))
					{
						string s3 = (string) usedHashTable[test3];
						s3 = s3.Replace(" *_* ", "\n");
						s3 = s3.Replace(" *_*", "\n");
						s3 = s3.Replace("*_* ", "\n");
						s3 = s3.Replace("*_*", "\n");
						return s3;
					}
					else
					{
						if (usedHashTable.ContainsKey(test4))
						{
							string s4 = (string) usedHashTable[test4];
							s4 = s4.Replace(" *_* ", "\n");
							s4 = s4.Replace(" *_*", "\n");
							s4 = s4.Replace("*_* ", "\n");
							s4 = s4.Replace("*_*", "\n");
							return s4;
						}
						else
						{
							// No variant matched, so the original text is returned unchanged,
							// including any '\r'.
							return mString;
						}
					}
				}
			}
		}
		// Null or empty input also returns null.
		return null;
	}
	
	public virtual  void write()
	{
	}
}
