/*
 * Scales the GUIText offset by the screen width in whole 320-pixel units and picks the 2x font
 * when that factor exceeds 1.
 */
using UnityEngine;

[System.Serializable]
public class ZapaScoreScene : MonoBehaviour
{
	public Font font1x;
	public Font font2x;
	public Material font1xmat;
	public Material font2xmat;

	private GUIText text;
	
	public virtual void Start ()
	{
		text = (GUIText)transform.GetComponent(typeof (GUIText));
		if (text) {
			Vector2 offset = text.pixelOffset;
			// Integer division: widths of 640 or 900 both give 2, and widths below 320 give 0,
			// which zeroes the offset.
			offset.x = (offset.x * (Screen.width / 320));
			offset.y = (offset.y *  (Screen.width / 320));
			text.pixelOffset = offset;
				if (Screen.width/320 > 1) {
					text.font = font2x;
					text.material = font2xmat;
				}
				else {
					text.font = font1x;
					text.material = font1xmat;
				}
		}
	}
}
