using UnityEngine;
using System.Collections;

/// <summary>
/// The stage's checkpoint scores (object tagged "ScoreLocal"); both 0 until a checkpoint is
/// reached.
/// </summary>
[System.Serializable]
public class StageScore : MonoBehaviour {
	public int check1Puntuacion;
	public int check2Puntuacion;
}
