/*
 * Gives lazy global access to one scene object and three components on it. GetInstance builds the
 * ScriptableObject on its first call. It finds the object tagged Singleton, or instantiates the
 * 00_GameGlobal prefab from Resources when none exists. It then caches the GameProgress,
 * scoreGlobalUNL and Translate components from that object. autoDelete destroys the object and
 * clears Instance, so the next GetInstance call rebuilds everything.
 */
using System;
using UnityEngine;

[Serializable]
public class GameGlobal : ScriptableObject
{
	[NonSerialized]
	public static GameGlobal Instance;
	public GameObject singletonObject;
	public GameProgress gameProgress;
	public scoreGlobalUNL gameProgressOLD;
	public Translate mTranslate;

	private GameGlobal()
	{
		// This only logs when Instance is already set; construction still goes ahead.
		if (Instance != null)
		{
			Debug.LogError("This is a singleton class!  Use GameGlobal.GetInstance() instead!");
		}
	}

	static GameGlobal()
	{
	}

	public static GameGlobal GetInstance()
	{
		if (Instance == null)
		{
			Instance = CreateInstance<GameGlobal>();
			Instance.singletonObject = GameObject.FindGameObjectWithTag("Singleton");
			if (Instance.singletonObject == null)
			{
				// Reached only when no tagged object is in the scene; the clone is renamed and
				// placed at y = 10.
				Instance.singletonObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("00_GameGlobal", typeof(GameObject)));
				Instance.singletonObject.name = "00_GameGlobal";
				Instance.singletonObject.transform.position = new Vector3(0f, 10f, 0f);
			}
			// GetComponent gives null for a component the object lacks, so any of these three
			// fields can end up null.
			Instance.gameProgress = (GameProgress)Instance.singletonObject.GetComponent(typeof(GameProgress));
			Instance.gameProgressOLD = (scoreGlobalUNL)Instance.singletonObject.GetComponent(typeof(scoreGlobalUNL));
			Instance.mTranslate = (Translate)Instance.singletonObject.GetComponent(typeof(Translate));
		}
		return Instance;
	}

	public static void autoDelete()
	{
		// Requires an earlier GetInstance call, because Instance is dereferenced here.
		UnityEngine.Object.Destroy(Instance.singletonObject);
		Instance.singletonObject = null;
		Instance = null;
	}
}
