/*
 * On entry of a layer-8 object, clears the runner's invalidateBoost, undoing what TurboOFF sets.
 */
using UnityEngine;

[System.Serializable]
public class TurboOFF_terminate : MonoBehaviour
{
	private FoxfRunner foxRunner;
	
	public virtual void OnTriggerEnter (Collider other)
	{
	foxRunner = (FoxfRunner)GameObject.FindWithTag ("FoxTag").GetComponent (typeof(FoxfRunner));
	if (other.gameObject.layer == 8)
		foxRunner.invalidateBoost = false;
	
	}
}
