using UnityEngine;
using System.Collections;

/// <summary>
/// One costume category of the shop (hats, jackets or trousers), item i in each array: its
/// shop info, its texture and, for hats, its mesh.
/// </summary>
[System.Serializable]
public class HatSelection : MonoBehaviour {

	[System.Serializable]
	public class HatInfo {
		public string title;
		public string description;//clave de traduccion
		public int price;
	}

	public HatInfo[] mInfo;
	public Texture[] mTexture;
	public Mesh[] mMeshes;
}
