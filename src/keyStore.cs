using UnityEngine;

[System.Serializable]
public class keyStore : MonoBehaviour {
	
	/// <summary>
	/// Empty entry point; the component has no behaviour.
	/// </summary>
	public void Main () {}
}
