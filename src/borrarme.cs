using UnityEngine;

public class borrarme : MonoBehaviour {

	public genericMision mision;
	
	// Use this for initialization
	public virtual void Awake () {
		// Awake clears any inspector-assigned mission, so Update prints "null" every frame unless
		// another script sets it after Awake.
		mision = null;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(mision == null) print("null"); else print("not null");
	}
}
