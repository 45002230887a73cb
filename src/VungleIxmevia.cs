/*
 * Starts the Vungle SDK with per-platform app IDs in Start and plays an ad when VunglePlay is
 * called. It logs each ad lifecycle event while the component is enabled.
 */
using UnityEngine;

public class VungleIxmevia : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    Vungle.init("YOUR_VUNGLE_ANDROID_APP_ID", "YOUR_VUNGLE_IOS_APP_ID");
	}
	
	public void VunglePlay()
	{
		Vungle.playAd(false,string.Empty);
	
	}
	
	
	/// <summary>
	/// Handlers are added here and removed in OnDisable in matching pairs, so each enable adds one
	/// subscription that the next disable takes away.
	/// </summary>
	void OnEnable() {
        // Listen to all impression events
        Vungle.onAdStartedEvent += onAdStartedEvent;
        Vungle.onAdEndedEvent += onAdEndedEvent;
        Vungle.onAdViewedEvent += onAdViewedEvent;
        Vungle.onCachedAdAvailableEvent += onCachedAdAvailableEvent;
    }
		
    void OnDisable() {
        // Remove all event handlers
        Vungle.onAdStartedEvent -= onAdStartedEvent;
        Vungle.onAdEndedEvent -= onAdEndedEvent;
        Vungle.onAdViewedEvent -= onAdViewedEvent;
        Vungle.onCachedAdAvailableEvent -= onCachedAdAvailableEvent;
    }

    /* Event Handler Functions */

    void onAdStartedEvent() {
        Debug.Log("onAdStartedEvent");
    }

    void onAdEndedEvent() {
        Debug.Log("onAdEndedEvent");
    }

    /// <summary>
    /// The watched and length values are logged exactly as the event passes them.
    /// </summary>
    void onAdViewedEvent(double watched, double length) {
        Debug.Log("onAdViewedEvent. watched: " + watched + ", length: " + length);
    }

    void onCachedAdAvailableEvent() {
        Debug.Log("onCachedAdAvailableEvent");
    }

	
}
