/*
 * On entry of a layer-8 object, clears the runner's forceBoost and sets invalidateBoost; the
 * runner is looked up on each entry.
 */
using UnityEngine;

[System.Serializable]
public class TurboOFF : MonoBehaviour
{
	private FoxfRunner foxRunner;

	public virtual void OnTriggerEnter (Collider other)
	{
	foxRunner = (FoxfRunner)GameObject.FindWithTag ("FoxTag").GetComponent (typeof(FoxfRunner));
	if (other.gameObject.layer == 8) {
		foxRunner.forceBoost = false;
		foxRunner.invalidateBoost = true; 
	}
	}
}
