using UnityEngine;
using System.Collections;

/// <summary>
/// The global run record on the game's singleton: coins, bought cities and routes, power-up
/// counts and the three active shoe missions. It reads its saved values back when it wakes;
/// writeToDisk saves them. Its keys start with "global_", apart from the missions' own keys.
/// </summary>
[System.Serializable]
public class scoreGlobalUNL : MonoBehaviour {

	public int totalCoins;
	public int city;//ciudades compradas
	public int route;//rutas compradas
	public int malos;//enemigos derribados
	public int firstTime;
	public int numTurboPU;
	public int numBebidaPU;
	public int numEscudoPU;
	public int numAgility;
	public int numextraLifePU;

	// Mission slots: num is the mission, estado 1 while it counts, 2 once it is done.
	public genericMision activeM1 = new genericMision();
	public genericMision activeM2 = new genericMision();
	public genericMision activeM3 = new genericMision();

	// Run state, not saved.
	[HideInInspector]
	public bool exahustion;

	/// <summary>
	/// Saved values replace the inspector ones; a key never saved keeps the inspector value.
	/// </summary>
	public void Awake () {
		totalCoins = PlayerPrefs.GetInt("global_totalCoins", totalCoins);
		city = PlayerPrefs.GetInt("global_city", city);
		route = PlayerPrefs.GetInt("global_route", route);
		malos = PlayerPrefs.GetInt("global_malos", malos);
		firstTime = PlayerPrefs.GetInt("global_firstTime", firstTime);
		numTurboPU = PlayerPrefs.GetInt("global_numTurboPU", numTurboPU);
		numBebidaPU = PlayerPrefs.GetInt("global_numBebidaPU", numBebidaPU);
		numEscudoPU = PlayerPrefs.GetInt("global_numEscudoPU", numEscudoPU);
		numAgility = PlayerPrefs.GetInt("global_numAgility", numAgility);
		numextraLifePU = PlayerPrefs.GetInt("global_numextraLifePU", numextraLifePU);
		readMission(activeM1, "global_activeM1");
		readMission(activeM2, "global_activeM2");
		readMission(activeM3, "global_activeM3");
	}

	/// <summary>
	/// Marks the mission done and saves it under its own keys (for example "M06estado").
	/// </summary>
	public void finishMission (genericMision m) {
		m.estado = 2;
		saveMission(m);
		PlayerPrefs.Save();
	}

	public void writeToDisk () {
		PlayerPrefs.SetInt("global_totalCoins", totalCoins);
		PlayerPrefs.SetInt("global_city", city);
		PlayerPrefs.SetInt("global_route", route);
		PlayerPrefs.SetInt("global_malos", malos);
		PlayerPrefs.SetInt("global_firstTime", firstTime);
		PlayerPrefs.SetInt("global_numTurboPU", numTurboPU);
		PlayerPrefs.SetInt("global_numBebidaPU", numBebidaPU);
		PlayerPrefs.SetInt("global_numEscudoPU", numEscudoPU);
		PlayerPrefs.SetInt("global_numAgility", numAgility);
		PlayerPrefs.SetInt("global_numextraLifePU", numextraLifePU);
		PlayerPrefs.SetInt("global_activeM1", activeM1.num);
		PlayerPrefs.SetInt("global_activeM2", activeM2.num);
		PlayerPrefs.SetInt("global_activeM3", activeM3.num);
		saveMission(activeM1);
		saveMission(activeM2);
		saveMission(activeM3);
		PlayerPrefs.Save();
	}

	void readMission (genericMision m, string slotKey) {
		m.num = PlayerPrefs.GetInt(slotKey, m.num);
		m.setkeyEstado(m.num);
		m.setkeyNumCompletado(m.num);
		m.estado = PlayerPrefs.GetInt(m.estadoKey, m.estado);
		m.numCompletado = PlayerPrefs.GetInt(m.numCompletadoKey, m.numCompletado);
	}

	void saveMission (genericMision m) {
		m.setkeyEstado(m.num);
		m.setkeyNumCompletado(m.num);
		PlayerPrefs.SetInt(m.estadoKey, m.estado);
		PlayerPrefs.SetInt(m.numCompletadoKey, m.numCompletado);
	}
}
