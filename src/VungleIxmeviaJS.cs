/*
 * Plays a Vungle video on request and turns the result into an in-game reward. VunglePlay shows a
 * loading popup and asks for an ad. The static Vungle events subscribed in OnEnable mute music
 * when the ad starts, retry playback when a cached ad arrives, and on a viewed ad start
 * ShowRewarded. ShowRewarded rolls a prize, updates GameProgress, shows a timed popup and saves.
 * waitForVideo and wathedVideo are shared between VunglePlay and the callbacks.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class VungleIxmeviaJS : MonoBehaviour {
	public UITweener completeTweener;
	public AudioSource completeSound;
	public UILabel rewardText;
	/// <summary>
	/// Set by VunglePlay and cleared by the first cached-ad callback, so that callback retries
	/// playback at most once per request.
	/// </summary>
	public bool waitForVideo;
	public bool wathedVideo;

	public void Start () {
		Vungle.init("YOUR_VUNGLE_ANDROID_APP_ID", "YOUR_VUNGLE_IOS_APP_ID");
	}


	public void VunglePlay () {
		if (typeof(Vungle) != null) {
			Debug.Log("video available");
			StartCoroutine(ShowLoadingMessage());
			waitForVideo = true;
			wathedVideo = false;
			Vungle.playAd(false, string.Empty);

		}
		else {
			Debug.Log("No video available");
            StartCoroutine(ShowNoVideoAvailable());
		}
	}

	 /// <summary>
	 /// Shows window 7, waits a frame and tweens in. After a 2 second hold it tweens out, with
	 /// EndTween closing the window when the reverse finishes.
	 /// </summary>
	 public IEnumerator ShowNoVideoAvailable () {
	 	rewardText.text = "View a video and get a reward, No video Available. ";	
        GameObject.FindWithTag("nGUI_root").GetComponent<Windows_ngui>().ShowSimple(7);
        yield return null;
	    completeTweener.onFinished.Clear();
	 	completeTweener.Play();
	 	yield return new WaitForSeconds(2);
	 	completeTweener.PlayReverse();
	 	// Cleared before adding EndTween so only the close handler runs at the end of the reverse
	 	// play.
	 	completeTweener.onFinished.Clear();
	 	completeTweener.onFinished.Add(new EventDelegate(EndTween));
	}

	 public IEnumerator ShowLoadingMessage () {
	 	rewardText.text = "View a video and get a reward, Loading video... ";	
        GameObject.FindWithTag("nGUI_root").GetComponent<Windows_ngui>().ShowSimple(7);
        yield return null;
	    completeTweener.onFinished.Clear();
	 	completeTweener.Play();
	 	yield return new WaitForSeconds(2);
	 	completeTweener.PlayReverse();
	 	completeTweener.onFinished.Clear();
	 	completeTweener.onFinished.Add(new EventDelegate(EndTween));
	}


	
	/// <summary>
	/// OnDisable removes these same handlers, so a disabled component gets no ad callbacks.
	/// </summary>
	public void  OnEnable (){
		Vungle.onAdStartedEvent += onAdStartedEvent;
		Vungle.onAdEndedEvent += onAdEndedEvent;
		Vungle.onAdViewedEvent += onAdViewedEvent;
		Vungle.onCachedAdAvailableEvent += onCachedAdAvailableEvent;
	}
	
	public void  OnDisable (){
		Vungle.onAdStartedEvent -= onAdStartedEvent;
		Vungle.onAdEndedEvent -= onAdEndedEvent;
		Vungle.onAdViewedEvent -= onAdViewedEvent;
		Vungle.onCachedAdAvailableEvent -= onCachedAdAvailableEvent;
	}

	public void onAdStartedEvent () {
		Debug.Log("onAdStartedEvent");
		// Lowers music through musicUnl on the object tagged musicUNL while the ad plays;
		// onAdViewedEvent raises it again.
		StartCoroutine(((musicUnl)GameObject.FindGameObjectWithTag("musicUNL").GetComponent(typeof(musicUnl))).disableVolumen());
		wathedVideo = true;
	}
	
	public void onAdEndedEvent () {
		wathedVideo = true;
	}

	public void  onAdViewedEvent ( double  watched ,   double  length ){
		Debug.Log("onAdViewedEvent. watched: " + watched + ", length: " + length);
		
		// Only a fully watched ad earns a prize; a shorter view still shows the popup with a hint
		// text.
		if (watched >= length)
			StartCoroutine(ShowRewarded(true));
		else
			StartCoroutine(ShowRewarded(false));
		StartCoroutine(((musicUnl)GameObject.FindGameObjectWithTag("musicUNL").GetComponent(typeof(musicUnl))).highVolumen());
	}

	public void  onCachedAdAvailableEvent (){
		Debug.Log("onCachedAdAvailableEvent");
		//video was finished loading and can now be played using playAd()
		if (waitForVideo) {
			waitForVideo = false;
			// The cached ad is played only if no ad has started or ended since the request.
			if (!wathedVideo)
				Vungle.playAd(false, string.Empty);
		}
	}

	public IEnumerator ShowRewarded(bool isComplete){
		GameProgress mProgress = GameGlobal.GetInstance().gameProgress;
		// Integer Random.Range excludes the upper bound, so the roll is 0 to 99. 0–5 (6%) gives a
		// costume, 6–15 (10%) a score booster, 16–25 (10%) a mega start, 26–40 (15%) 500 coins and
		// 41–99 (59%) 20 coins.
		int randomChose = Random.Range(0,100);
		if(isComplete){
			if(randomChose <= 5){  //costume
				rewardText.text = "New Costume available";
				var hatRandom = -1;
				var jacketRandom = -1;
				var trouserRandom = -1;

				// Each clothing kind draws an index from 1 to 9 and rerolls while it is owned,
				// yielding a frame per reroll. After 13 rerolls that kind gives up with -1.
				int contVariable = 0;
				int randomHat = Random.Range(1,10);
				while(mProgress.hats_possesion[randomHat] == true) {
					randomHat = Random.Range(1,10);
					yield return null;
					contVariable++;
					if(contVariable > 12)
						break;
				} 
				if(contVariable > 12)
					hatRandom = -1;
				else 
					hatRandom = randomHat;

				contVariable = 0;
				int randomJacket = Random.Range(1,10);
				while(mProgress.jacket_possesion[randomJacket] == true) {
					randomJacket = Random.Range(1,10);
					yield return null;
					contVariable++;
					if(contVariable > 12)
						break;
				} 
				if(contVariable > 12)
				jacketRandom = -1;
				else
					jacketRandom = randomJacket;

				contVariable = 0;
				int randomTrouser = Random.Range(1,10);
				while(mProgress.trouser_possesion[randomTrouser] == true) {
					randomTrouser = Random.Range(1,10);
					yield return null;
					contVariable++;
					if(contVariable > 12)
						break;
				} 
				if(contVariable > 12)
					trouserRandom = -1;
				else
					trouserRandom = randomTrouser;

				// Only one item is granted. Below 0.33 a hat is tried first, below 0.66 a jacket,
				// otherwise trousers. If that kind came back -1, the others are tried in the order
				// listed.
				var tipoDAcessorio = Random.value;
				if(tipoDAcessorio < 0.33f){
					if(hatRandom > -1){
						mProgress.hats_possesion[hatRandom] = true;
					}else if(jacketRandom > -1){
						mProgress.jacket_possesion[jacketRandom] = true;
					}else if(trouserRandom > -1){
						mProgress.trouser_possesion[trouserRandom] = true;
					}
				}else if(tipoDAcessorio < 0.66f){
					if(jacketRandom > -1){
						mProgress.jacket_possesion[jacketRandom] = true;
					}else if(hatRandom > -1){
						mProgress.hats_possesion[hatRandom] = true;
					}else if(trouserRandom > -1){
						mProgress.trouser_possesion[trouserRandom] = true;
					}
				}else{
					if(trouserRandom > -1){
						mProgress.trouser_possesion[trouserRandom] = true;
					}else if(jacketRandom > -1){
						mProgress.jacket_possesion[jacketRandom] = true;
					}else if(hatRandom > -1){
						mProgress.hats_possesion[hatRandom] = true;
					}
				}
			}else{
				if(randomChose <= 15){//Score
					rewardText.text = "Score Booster";
					mProgress.scoreBoosterAmount++;
				}else if(randomChose <= 25){//mega star
					rewardText.text = "Mega Start";
					mProgress.megaStartAmount++;
				}else if(randomChose <= 40){//moedas500
					rewardText.text = "500 Coins";
					mProgress.totalCoins += 500;
				}else{//moedas20
					rewardText.text = "20 coins";
					mProgress.totalCoins += 20;
				}
			}
		}else{
			rewardText.text = "Complete video to be rewarded";
		}
		// The popup runs for every outcome, and SaveData runs only after the 2 second hold.
		completeSound.Play();
        GameObject.FindWithTag("nGUI_root").GetComponent<Windows_ngui>().ShowSimple(7);
        yield return null;
		completeTweener.onFinished.Clear();
		completeTweener.Play();
		yield return new WaitForSeconds(2);
		completeTweener.PlayReverse();
		completeTweener.onFinished.Clear();
		completeTweener.onFinished.Add(new EventDelegate(EndTween));
		SaveData();
	}


    public void EndTween()
    {
        GameObject.FindWithTag("nGUI_root").GetComponent<Windows_ngui>().UnShowSimple(7);
    }

    /// <summary>
    /// Calls GameProgress.SaveGame, then also writes to PlayerPrefs the eleven ownership flags per
    /// clothing kind (indices 0 to 10, keyed like hats_possesion3), the worn indices and the coin
    /// total.
    /// </summary>
    public void SaveData()
    {
        GameProgress mProgress = GameGlobal.GetInstance().gameProgress;
        mProgress.SaveGame();

        int i = 0;
        for (i = 0; i < 11; i++)
            PlayerPrefsBool.SetBool("hats_possesion" + i, mProgress.hats_possesion[i]);

        for (i = 0; i < 11; i++)
            PlayerPrefsBool.SetBool("jacket_possesion" + i, mProgress.jacket_possesion[i]);

        for (i = 0; i < 11; i++)
            PlayerPrefsBool.SetBool("trouser_possesion" + i, mProgress.trouser_possesion[i]);

        PlayerPrefs.SetInt("current_hat", mProgress.current_hat);
        PlayerPrefs.SetInt("current_jacket", mProgress.current_jacket);
        PlayerPrefs.SetInt("current_trouser", mProgress.current_trouser);
        PlayerPrefs.SetInt("totalCoins", mProgress.totalCoins);
    }
}
