using UnityEngine;
using System.Collections;

/// <summary>
/// The store camera's settings (object tagged "storeCam"): the font for Chinese, Japanese,
/// Korean and Russian texts.
/// </summary>
[System.Serializable]
public class storeUnlimited : MonoBehaviour {
	public Font CKJFont;
}
