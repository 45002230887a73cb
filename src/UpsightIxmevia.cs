/*
 * Unity component that starts the Upsight SDK with the Android credentials, logs badge counts from
 * UpsightManager, registers for push notifications and reports an app open on start and on every
 * resume. Both button handlers request a named content placement unless noAds is set.
 */
using UnityEngine;

public class UpsightIxmevia : MonoBehaviour {

    public string androidAppToken;
    public string androidAppSecret;
    public string gcmProjectNumber;

    public string iosAppToken;
    public string iosAppSecret;

    public bool noAds; 

    /// <summary>
    /// Stays -1 until a badge count request succeeds; it is only read for logging.
    /// </summary>
    private int _moreGamesBadgeCount = -1;

    // Use this for initialization
    void Start () {
        Upsight.init(androidAppToken, androidAppSecret, gcmProjectNumber);
        UpsightManager.badgeCountRequestSucceededEvent += (badgeCount) => {
            _moreGamesBadgeCount = badgeCount;
            Debug.Log("metadata request contained a badge with count: " + _moreGamesBadgeCount);
        };
        Upsight.registerForPushNotifications();

        Upsight.requestAppOpen();
	}

    public void MoreGamesButton () {
        if (noAds)
        {
            return;
        }

        Upsight.sendContentRequest("more_games", true, true, null);
    }

    public void MainMenuUpsight()
    {
        if (noAds)
        {
            return;
        }

        Upsight.sendContentRequest("main_menu", true, true, null);
    }

    void OnApplicationPause (bool pauseStatus) {
        // False means the app is resuming, so each return to the foreground sends another app-open
        // request.
        if (!pauseStatus) {
            Upsight.requestAppOpen();
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
