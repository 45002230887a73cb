using UnityEngine;
using System.Collections;

/// <summary>
/// Booleans kept in PlayerPrefs as ints: 1 for true, 0 for false.
/// </summary>
public class PlayerPrefsBool {

	public static bool GetBool (string key, bool defaultValue) {
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
	}

	public static void SetBool (string key, bool value) {
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
}
