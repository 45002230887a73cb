/// <summary>
/// Keeps the "Malo1" loop playing on this object while the aby2 renderer stays hidden. animate
/// shows aby2, plays one-shot clips on both, waits for the aby2 clip to end, then restores the loop
/// and hides aby2 again.
/// </summary>
[System.Serializable]
public class motero2Principal : UnityEngine.MonoBehaviour
{
	public UnityEngine.Renderer aby2;
	private UnityEngine.Animation aby2Anim;
	private UnityEngine.Animation abyMapAnim;
	private bool isAnim;

	public virtual void Start()
	{
		aby2.enabled = false;
		aby2Anim = aby2.animation;
		abyMapAnim = transform.animation;
		abyMapAnim["Malo1"].wrapMode = UnityEngine.WrapMode.Loop;
		abyMapAnim.Play("Malo1");
	}

	public virtual System.Collections.IEnumerator animate()
	{
		// A call made while a run is in progress returns at once.
		if (isAnim) yield break;
		isAnim = true;
		aby2.enabled = true;
		abyMapAnim["Motero2_desv"].wrapMode = UnityEngine.WrapMode.Once;
		abyMapAnim.Play("Motero2_desv");
		aby2Anim["Motero2"].wrapMode = UnityEngine.WrapMode.Once;
		aby2Anim["Motero2"].speed = 1;
		aby2Anim.Play("Motero2");
		while (aby2Anim.isPlaying) yield return null;
		abyMapAnim.Play("Malo1");
		aby2.enabled = false;
		isAnim = false;
	}
}
