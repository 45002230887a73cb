/*
 * When an object on layer 8 enters this trigger, clears the runner's changeControls and calls its
 * DesActivateChangeControls.
 */
using UnityEngine;

[System.Serializable]
public class TriggerChangeControlsOFF : MonoBehaviour
{

	private FoxfRunner foxRunner;
	public AudioSource audio1;
	
	public virtual void Start ()
	{
		foxRunner = (FoxfRunner)GameObject.FindWithTag ("FoxTag").GetComponent (typeof(FoxfRunner));
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.layer == 8) {
			foxRunner.changeControls = false;
			foxRunner.DesActivateChangeControls ();
		}
	}
}
