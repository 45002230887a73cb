/// <summary>
/// Switches between two music sources, with actualMusic naming the one last started. It fades that
/// source's volume at one unit per second toward 0.5, 0 or 1, so going from 1 to 0.5 takes about
/// half a second. isChangingVolumen is 1 during a fade down and -1 during a fade up, so a repeat in
/// the same direction is dropped while a fade in the other direction takes over.
/// </summary>
[System.Serializable]
public class musicUnl : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioSource music1;
	public UnityEngine.AudioSource music2;
	public UnityEngine.AudioSource actualMusic;
	private int isChangingVolumen;
	private bool exitVolumen;

	public virtual void resetScene()
	{
		music2.Stop();
		music1.Play();
		actualMusic = music1;
	}

	public virtual void Start()
	{
		music1.Play();
		actualMusic = music1;
	}

	public virtual void _Start()
	{
		music1.Stop();
		music2.Play();
		actualMusic = music2;
	}

	public virtual System.Collections.IEnumerator slowVolumen()
	{
		if (isChangingVolumen == 1) yield break;
		isChangingVolumen = 1;
		// Raising exitVolumen for one frame stops any running fade, which checks the flag after
		// each yield, before this fade starts.
		exitVolumen = true;
		yield return null;
		exitVolumen = false;
		while (actualMusic.volume > .5f)
		{
			actualMusic.volume = actualMusic.volume - (UnityEngine.Time.deltaTime * 1);
			yield return null;
			if (exitVolumen) yield break;
		}
		actualMusic.volume = .5f;
		isChangingVolumen = 0;
	}

	public virtual System.Collections.IEnumerator disableVolumen()
	{
		if (isChangingVolumen == 1) yield break;
		isChangingVolumen = 1;
		exitVolumen = true;
		yield return null;
		exitVolumen = false;
		while (actualMusic.volume > 0)
		{
			actualMusic.volume = actualMusic.volume - (UnityEngine.Time.deltaTime * 1);
			yield return null;
			if (exitVolumen) yield break;
		}
		// isChangingVolumen stays 1 afterwards, so later slowVolumen or disableVolumen calls
		// return until highVolumen runs.
		actualMusic.volume = 0;
	}

	public virtual System.Collections.IEnumerator highVolumen()
	{
		if (isChangingVolumen == -1) yield break;
		isChangingVolumen = -1;
		exitVolumen = true;
		yield return null;
		exitVolumen = false;
		while (actualMusic.volume < 1)
		{
			actualMusic.volume = actualMusic.volume + (UnityEngine.Time.deltaTime * 1);
			yield return null;
			if (exitVolumen) yield break;
		}
		actualMusic.volume = 1;
		isChangingVolumen = 0;
	}
}
