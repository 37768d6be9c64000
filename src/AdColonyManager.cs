/*
 * Listens for video ad requests from EventManager and for AdColony video callbacks, and configures
 * AdColony with a gameplay zone and a menu zone at Start. A request shows an ad only when the
 * child AdColonyTimer reports Ready and the chosen zone has a video available. Gameplay requests
 * pause the game first, and the timer is reset. When the video finishes, a shown ad sets a
 * pause-after-reload flag and reloads the scene; otherwise the game is unpaused, and the timer is
 * reset again.
 */
using UnityEngine;
using System.Collections;

public class AdColonyManager : MonoBehaviour {
	#region variables
	public GameObject blackImage;
	private AdColonyTimer adColonyTimedAds;

	private string zoneIDGamePlay = "YOUR_ADCOLONY_GAMEPLAY_ZONE_ID";
    private string zoneIDMenu = "YOUR_ADCOLONY_MENU_ZONE_ID";
	private string appID = "YOUR_ADCOLONY_APP_ID";
	private string appVersion = "version:1.0,store:google";
	#endregion
    #region event delegates
    void OnEnable()
    {
        EventManager.onFireVideoAd += CheckIfCanPlayVideoAds;
        AdColony.OnVideoFinished += OnVideoFinished;
        AdColony.OnVideoStarted += OnVideoStarted;
    }

    void OnDisable()
    {
        EventManager.onFireVideoAd -= CheckIfCanPlayVideoAds;
        AdColony.OnVideoFinished -= OnVideoFinished;
        AdColony.OnVideoStarted -= OnVideoStarted;
    }
    #endregion
	// Use this for initialization
	void Start () {
		// Looks on this object and its children; without an AdColonyTimer the field stays null and
		// the first ad request throws.
		adColonyTimedAds = GetComponentInChildren<AdColonyTimer>();

		blackImage.SetActive(false);
		AdColony.Configure(
			appVersion,
			appID,
			new string[]{ zoneIDGamePlay, zoneIDMenu});
	}
	
	void CheckIfCanPlayVideoAds(bool gamePlay)
    {
        bool videoIsReady = false;
        string zone = string.Empty;
        // While the timer is NotReady the request is dropped, not queued.
        if (adColonyTimedAds.readyToPlayAd == AdColonyTimer.ReadyToPlayAd.Ready)
        {
            if (gamePlay)
            {
                videoIsReady = AdColony.IsVideoAvailable(zoneIDGamePlay);
                zone = zoneIDGamePlay;
            }
            else if (!gamePlay)
            {
                videoIsReady = AdColony.IsVideoAvailable(zoneIDMenu);
                zone = zoneIDMenu;
            }

            if (videoIsReady)
            {
                // Pausing and resetting the timer come before ShowVideoAd, so a second request
                // arriving during the ad finds the timer NotReady.
                PlayVideAd(gamePlay);
                AdColony.ShowVideoAd(zone);
            }
        }
    }

	void PlayVideAd(bool gamePlay) {
		if (gamePlay) {
			EventManager.OnPauseGame (true);
		}
		adColonyTimedAds.ResetTimer ();
		StartCoroutine (FireText_Coroutine (1, "PlayVideAd()"));
	}
	
	public void OnVideoStarted ()
	{
		StartCoroutine (FireText_Coroutine (2, "OnVideoStarted()"));
	}
	
	public void OnVideoFinished (bool ad_shown)
	{
		if (ad_shown) {
			EventManager.OnSetPauseAfterReload();
			EventManager.OnLoadScene();
			StartCoroutine(FireText_Coroutine(3, "OnVideoFinished(true)"));
		}
		else {
			EventManager.OnPauseGame(false);
			StartCoroutine(FireText_Coroutine(3, "OnVideoFinished(false)"));
		}
		adColonyTimedAds.ResetTimer ();
	}

	IEnumerator FireText_Coroutine (float time, string text)
	{
		float coroutineTime = 0f;
		while (coroutineTime < time) {
			coroutineTime += Time.deltaTime;
			yield return null;
		}
	}
}
