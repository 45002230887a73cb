/*
 * Moves lista upward at 30 units per second in world space, independent of frame rate.
 */
using UnityEngine;

public class moveLista : MonoBehaviour {

	public GameObject lista;
	
	public virtual void Update () {
		lista.transform.position = new Vector3(lista.transform.position.x,lista.transform.position.y + 30*Time.deltaTime,lista.transform.position.z);
	}
}
