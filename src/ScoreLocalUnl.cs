/*
 * Holds the per-run power-up counts and the shoe counter for a level, copied from the global
 * singleton object's scoreGlobalUNL and GameProgress components when that object exists. Awake and
 * resetScene both do the copy, and Start then zeroes shoes. Pickups such as ZapatillaUnl raise
 * shoes. The CheckMissions coroutine polls shoes once a second, adds each increase to the active
 * shoe-collecting missions, and finishes a mission through scoreGlobalUNL when it reaches its
 * target. Other components, such as agilidadUnl, read the copied counts in their own Start.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class ScoreLocalUnl : MonoBehaviour {

	public bool inPause;

	/// <summary>
	/// These counts are copied from the global components; when no global object is present they
	/// keep their inspector values.
	/// </summary>
	public int numTurboPU;
	public int numBebidaPU;
	public int numFantasma;
	public int numImanPU;
	public int numEscudoPU;
	public int numAgilityPU;

	private bool isGlobalMode;

	private scoreGlobalUNL globalScoreUNL;
	private GameProgress gameProgress;
	
	/// <summary>
	/// Shoes picked up in this run; ZapatillaUnl pickups add to it and CheckMissions reads it as a
	/// running total.
	/// </summary>
	public int shoes;
	
	private Animation mComplete;
	
    public virtual void Awake () {

		// When the singleton object is missing, both component references stay null and the counts
		// keep their serialized values.
		GameObject singletonGlobal = GameGlobal.GetInstance().singletonObject;

		if(singletonGlobal){
			isGlobalMode = true;

			
			globalScoreUNL = ( scoreGlobalUNL ) singletonGlobal.GetComponent ( typeof ( scoreGlobalUNL )  );
			gameProgress = ( GameProgress ) singletonGlobal.GetComponent( typeof (GameProgress) );
			numTurboPU = globalScoreUNL.numTurboPU;
			numBebidaPU = globalScoreUNL.numBebidaPU;
			// The ghost and magnet counts come from GameProgress rather than from scoreGlobalUNL.
			numFantasma = gameProgress.ghostAmount;
			numImanPU = gameProgress.magnetMount;
			numAgilityPU = globalScoreUNL.numAgility;
			numEscudoPU = globalScoreUNL.numEscudoPU;
		}
	}
	
	/// <summary>
	/// Re-reads the counts from the global components, but refreshes only the scoreGlobalUNL
	/// reference and reuses the GameProgress reference that Awake cached.
	/// </summary>
	public virtual void  resetScene (  ){
		GameObject singletonGlobal = GameGlobal.GetInstance().singletonObject;
		if(singletonGlobal){
			isGlobalMode = true;
			globalScoreUNL = ( scoreGlobalUNL ) singletonGlobal.GetComponent ( typeof ( scoreGlobalUNL )  );
			
			
			numTurboPU = globalScoreUNL.numTurboPU;
			numBebidaPU = globalScoreUNL.numBebidaPU;
			numFantasma = gameProgress.ghostAmount;
			numImanPU = gameProgress.magnetMount;
			numAgilityPU = globalScoreUNL.numAgility;
			numEscudoPU = globalScoreUNL.numEscudoPU;
		}
	}


// Use this for initialization
public virtual void Start ()
{
    // Each run's shoe total starts at zero, whatever value was serialized.
    shoes = 0;
}

/// <summary>
/// Turns shoe pickups into mission progress. For each tracked mission number it checks the slots in
/// the order M1, M2, M3 and takes the first one whose num matches and whose estado is 1, so a
/// number present in two slots is tracked only in the first.
/// </summary>
public virtual IEnumerator CheckMissions ()
{
    bool loop00 = true;
    genericMision mission01 = null;
    genericMision mission06 = null;
    genericMision mission34 = null;
    genericMision mission45 = null;
    genericMision mission14 = null;
    genericMision mission26 = null;
    genericMision mission36 = null;
    if (globalScoreUNL.activeM1.num == 1 && globalScoreUNL.activeM1.estado == 1) {
        mission01 = globalScoreUNL.activeM1;
    } else if (globalScoreUNL.activeM2.num == 1 && globalScoreUNL.activeM2.estado == 1) {
        mission01 = globalScoreUNL.activeM2;
    } else if (globalScoreUNL.activeM3.num == 1 && globalScoreUNL.activeM3.estado == 1) {
        mission01 = globalScoreUNL.activeM3;
    }
    // Missions 1, 6, 34 and 45 restart their count at zero here; missions 14, 26 and 36 are not
    // cleared and continue from the count they already hold.
    if (mission01 != null) {
        mission01.numCompletado = 0;
    }
    if (globalScoreUNL.activeM1.num == 6 && globalScoreUNL.activeM1.estado == 1) {
        mission06 = globalScoreUNL.activeM1;
    } else if (globalScoreUNL.activeM2.num == 6 && globalScoreUNL.activeM2.estado == 1) {
        mission06 = globalScoreUNL.activeM2;
    } else if (globalScoreUNL.activeM3.num == 6 && globalScoreUNL.activeM3.estado == 1) {
        mission06 = globalScoreUNL.activeM3;
    }
    if (mission06 != null) {
        mission06.numCompletado = 0;
    }
    if (globalScoreUNL.activeM1.num == 34 && globalScoreUNL.activeM1.estado == 1) {
        mission34 = globalScoreUNL.activeM1;
    } else if (globalScoreUNL.activeM2.num == 34 && globalScoreUNL.activeM2.estado == 1) {
        mission34 = globalScoreUNL.activeM2;
    } else if (globalScoreUNL.activeM3.num == 34 && globalScoreUNL.activeM3.estado == 1) {
        mission34 = globalScoreUNL.activeM3;
    }
    if (mission34 != null) {
        mission34.numCompletado = 0;
    }
    if (globalScoreUNL.activeM1.num == 45 && globalScoreUNL.activeM1.estado == 1) {
        mission45 = globalScoreUNL.activeM1;
    } else if (globalScoreUNL.activeM2.num == 45 && globalScoreUNL.activeM2.estado == 1) {
        mission45 = globalScoreUNL.activeM2;
    } else if (globalScoreUNL.activeM3.num == 45 && globalScoreUNL.activeM3.estado == 1) {
        mission45 = globalScoreUNL.activeM3;
    }
    if (mission45 != null) {
        mission45.numCompletado = 0;
    }
    if (globalScoreUNL.activeM1.num == 14 && globalScoreUNL.activeM1.estado == 1) {
        mission14 = globalScoreUNL.activeM1;
    } else if (globalScoreUNL.activeM2.num == 14 && globalScoreUNL.activeM2.estado == 1) {
        mission14 = globalScoreUNL.activeM2;
    } else if (globalScoreUNL.activeM3.num == 14 && globalScoreUNL.activeM3.estado == 1) {
        mission14 = globalScoreUNL.activeM3;
    }
    if (globalScoreUNL.activeM1.num == 26 && globalScoreUNL.activeM1.estado == 1) {
        mission26 = globalScoreUNL.activeM1;
    } else if (globalScoreUNL.activeM2.num == 26 && globalScoreUNL.activeM2.estado == 1) {
        mission26 = globalScoreUNL.activeM2;
    } else if (globalScoreUNL.activeM3.num == 26 && globalScoreUNL.activeM3.estado == 1) {
        mission26 = globalScoreUNL.activeM3;
    }
    if (globalScoreUNL.activeM1.num == 36 && globalScoreUNL.activeM1.estado == 1) {
        mission36 = globalScoreUNL.activeM1;
    } else if (globalScoreUNL.activeM2.num == 36 && globalScoreUNL.activeM2.estado == 1) {
        mission36 = globalScoreUNL.activeM2;
    } else if (globalScoreUNL.activeM3.num == 36 && globalScoreUNL.activeM3.estado == 1) {
        mission36 = globalScoreUNL.activeM3;
    }
    // The baseline is taken before the three-frame wait, so shoes collected during those frames
    // are still counted on the first tick.
    var lastShoes = shoes;
    int plusShoes;
    yield return null;
    yield return null;
    yield return null;
    // Because loop00 stays true, this polls until the coroutine is stopped or its object is
    // destroyed. Each tick adds the shoes gained since the previous tick: for example, lastShoes 3
    // and shoes 7 give plusShoes 4, which takes mission 1 from 8 to 12 and meets its target of 10.
    while (loop00) {
        plusShoes = shoes - lastShoes;
        if (mission01 != null) {
            mission01.numCompletado = mission01.numCompletado + plusShoes;
            if (mission01.numCompletado >= 10) {
                // Nulling the reference afterwards means a finished mission is never credited or
                // finished twice.
                globalScoreUNL.finishMission(mission01);
                seeCompletedlogo();
                mission01 = null;
            }
        }
        if (mission06 != null) {
            mission06.numCompletado = mission06.numCompletado + plusShoes;
            if (mission06.numCompletado >= 25) {
                globalScoreUNL.finishMission(mission06);
                seeCompletedlogo();
                mission06 = null;
            }
        }
        if (mission34 != null) {
            mission34.numCompletado = mission34.numCompletado + plusShoes;
            if (mission34.numCompletado >= 45) {
                globalScoreUNL.finishMission(mission34);
                seeCompletedlogo();
                mission34 = null;
            }
        }
        if (mission45 != null) {
            mission45.numCompletado = mission45.numCompletado + plusShoes;
            if (mission45.numCompletado >= 50) {
                globalScoreUNL.finishMission(mission45);
                seeCompletedlogo();
                mission45 = null;
            }
        }
        if (mission14 != null) {
            mission14.numCompletado = mission14.numCompletado + plusShoes;
            if (mission14.numCompletado >= 250) {
                globalScoreUNL.finishMission(mission14);
                seeCompletedlogo();
                mission14 = null;
            }
        }
        if (mission26 != null) {
            mission26.numCompletado = mission26.numCompletado + plusShoes;
            if (mission26.numCompletado >= 500) {
                globalScoreUNL.finishMission(mission26);
                seeCompletedlogo();
                mission26 = null;
            }
        }
        if (mission36 != null) {
            mission36.numCompletado = mission36.numCompletado + plusShoes;
            if (mission36.numCompletado >= 650) {
                globalScoreUNL.finishMission(mission36);
                seeCompletedlogo();
                mission36 = null;
            }
        }
        // The baseline is updated only after every mission has been credited, so each shoe counts
        // once per mission.
        lastShoes = shoes;
        yield return new WaitForSeconds(1);
    }
}

/// <summary>
/// Called once for each finished mission; its body is empty here, and because it is virtual a
/// subclass can override it.
/// </summary>
public virtual void seeCompletedlogo ()
{
}

}
