using UnityEngine;

public class moveTrack : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Moves backward along its own forward axis at 10 units per second.
		transform.position += transform.forward * -1 * 10 * Time.deltaTime;
	}
}
