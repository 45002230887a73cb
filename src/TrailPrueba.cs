/*
 * Looks up the runner component tagged FoxTag and the Transform tagged FoxCollider at start;
 * Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class TrailPrueba : MonoBehaviour
{

	private FoxfRunner foxRunner;
	private Transform foxCollider;
	
	public virtual void Start ()
	{
		foxRunner = (FoxfRunner)GameObject.FindWithTag ("FoxTag").GetComponent (typeof(FoxfRunner));
		foxCollider = (Transform)GameObject.FindWithTag ("FoxCollider").GetComponent (typeof(Transform));

	}

	public virtual void Update ()
	{
		
	}
}
