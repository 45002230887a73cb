/// <summary>
/// Runs a yes/no purchase confirmation. purchase restarts the panel's "sureSelect" animation at
/// real-time speed, marks a transaction open and starts mUpdate. mUpdate checks new touches against
/// the yes and no colliders through cam2d. A yes charges cost from the shared scoreGlobalUNL
/// component once for each set isCity or isRoute flag, adds one to the matching counter and saves.
/// Either answer records yesNo, clears mFocus.focus and hides the panel.
/// </summary>
[System.Serializable]
public class menuSureSelectMund : UnityEngine.MonoBehaviour
{
	public bool isCity;
	public bool isRoute;
	public int cost;
	public UnityEngine.Collider yesCollider;
	public UnityEngine.Collider noCollider;
	public UnityEngine.Camera cam2d;
	private scoreGlobalUNL globalScoreUNL;
	public bool isTransction;
	public bool yesNo;
	public selectMundoUNL mFocus;

	public virtual void Start()
	{
		UnityEngine.GameObject g = GameGlobal.GetInstance().singletonObject;
		if ((bool) g) globalScoreUNL = (scoreGlobalUNL) g.GetComponent(typeof(scoreGlobalUNL));
	}

	/// <summary>
	/// Dividing by timeScale keeps the clip at real-time pace; for example, a timeScale of 0.5
	/// gives speed 2.
	/// </summary>
	public virtual void reSpeed()
	{
		((UnityEngine.Animation) GetComponent(typeof(UnityEngine.Animation)))["sureSelect"].speed = (1 / UnityEngine.Time.timeScale);
		((UnityEngine.Animation) GetComponent(typeof(UnityEngine.Animation))).Play("sureSelect");
	}

	public virtual System.Collections.IEnumerator mUpdate()
	{
		bool loop = true;
		// Each frame the loop waits while cam2d is disabled, then checks touches that began this
		// frame; deactivating the panel stops the coroutine.
		while (loop)
		{
			while (!cam2d.enabled) yield return null;
			for (var i = 0; i < UnityEngine.Input.touchCount; i++)
			{
				UnityEngine.Touch touch = UnityEngine.Input.GetTouch(i);
				if (touch.phase == UnityEngine.TouchPhase.Began)
				{
					UnityEngine.Ray ray = cam2d.ScreenPointToRay(UnityEngine.Input.GetTouch(i).position);
					UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
					// A yes with neither flag set charges nothing and leaves isTransction true.
					if (yesCollider.Raycast(ray, out hit, 1000))
					{
						if (isCity)
						{
							isCity = false;
							globalScoreUNL.totalCoins = globalScoreUNL.totalCoins - cost;
							globalScoreUNL.city = globalScoreUNL.city + 1;
							globalScoreUNL.writeToDisk();
							print("acabo de gastar los chuflos");
							isTransction = false;
						}
						if (isRoute)
						{
							isRoute = false;
							globalScoreUNL.totalCoins = globalScoreUNL.totalCoins - cost;
							globalScoreUNL.route = globalScoreUNL.route + 1;
							globalScoreUNL.writeToDisk();
							isTransction = false;
						}
						yesNo = true;
						// For two frames yesNo holds the answer while the panel is still active,
						// and only then are focus cleared and the panel hidden.
						yield return null;
						yield return null;
						mFocus.focus = 0;
						gameObject.SetActiveRecursively(false);
					}
					if (noCollider.Raycast(ray, out hit, 1000))
					{
						yesNo = false;
						yield return null;
						yield return null;
						mFocus.focus = 0;
						isTransction = false;
						gameObject.SetActiveRecursively(false);
					}
				}
			}
			yield return null;
		}
	}

	public virtual void purchase()
	{
		reSpeed();
		isTransction = true;
		StartCoroutine(mUpdate());
	}
}
