/*
 * On Start, compares the screen's height-to-width ratio and, only when it is above 1.501, moves
 * and uniformly rescales four of the assigned GUI transforms to fixed local values; on other
 * screens they keep their placed layout.
 */
using UnityEngine;

public class AndroidInGameGUI : MonoBehaviour {
	
	public Transform gui1;
	public Transform gui2;
	public Transform gui3;
	public Transform gui4;
	public Transform gui5;
	public Transform gui6;
	public Transform gui7;
	
	public virtual void Start () {
		float W = Screen.width;
		float H = Screen.height;
		float ratio = H/W;
			
		// This holds only for ratio > 1.501. For example, 640x1136 gives 1.775, so the layout is
		// applied, while 640x960 gives exactly 1.5 and is left alone.
		if(!(ratio<=1.501f)) {
			gui1.localPosition = new Vector3(-0.5204514f, 5.814961f, 1.435135f);
			gui1.transform.localScale = new Vector3(0.1945884f, 0.1945884f, 0.1945884f);
			gui2.localPosition = new Vector3(0.1595909f, 5.913376f, 1.538088f);
			gui2.transform.localScale = new Vector3(0.1810977f, 0.1810977f, 0.1810977f);
			gui3.localPosition = new Vector3(0.4535527f, 5.843178f, 1.53809f);
			gui3.transform.localScale = new Vector3(0.1462041f, 0.1462041f, 0.1462041f);
			gui4.localPosition = new Vector3(0.4392815f, 4.103744f, 1.546318f);
			gui4.transform.localScale = new Vector3(0.2691645f, 0.2691645f, 0.2691645f);
		}
	}
}
