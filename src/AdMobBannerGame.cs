/*
 * Creates a bottom-centred UM_AdManager banner once the internet, the store and the purchase state
 * are all known, and only when nothing has been bought; purchases that remove ads deactivate the
 * object instead. Banner visibility follows onShowAdMobBanner requests, while Update keeps the
 * phone or tablet advert canvas matching showBanner. HideAdMobButton hides everything for
 * timeToShowAdvert seconds of unscaled time and may open the shop, and onDisableAds destroys the
 * banner. A bannerId1 of 0 means no banner exists, which the hide, show and destroy helpers check
 * first.
 */
using UnityEngine;
using System.Collections;



public class AdMobBannerGame : MonoBehaviour {
	#region variables
	int bannerId1;

	[Header(" 0 = always hide banner, 10 = always show buy panel")]
	[Range(0, 9)]
	public int showPanelOrHideBanner = 5;
	public GameObject advertCanvas;
	public GameObject tabetAdvertCanvas;
	bool showBanner;
	public float timeToShowAdvert = 60;
	float timer;
	bool tablet;
	CheckInternetConnection checkInternetConnection;
	InAppManager inAppManager;
	#endregion
	#region event delegates
	void OnEnable(){
		EventManager.onShowAdMobBanner += DisplayBanner;
		EventManager.onDisableAds += DisableAllAds;
	}
	
	void OnDisable(){
		EventManager.onShowAdMobBanner -= DisplayBanner;
		EventManager.onDisableAds -= DisableAllAds;
	}

    void OnDestroy()
    {
        DestroyBanner(bannerId1);
    }
    void OnLevelWasLoaded()
    {
        showBanner = false;
    }
	#endregion
	void DisplayBanner(bool displayBanner){
		// Requests are only accepted once the cooldown set by HideAdMobButton has run out; during
		// it showBanner keeps its value and the banner is hidden.
		if(timer <=Mathf.Epsilon)
		showBanner = displayBanner;
		if (showBanner && timer <=Mathf.Epsilon) {
			ShowBanner(bannerId1);
		}
		else {
			HideBanner(bannerId1);
		}
	}
	
	void Awake(){
		advertCanvas.SetActive(false);
		tabetAdvertCanvas.SetActive(false);
		UM_AdManager.Init();
		checkInternetConnection = transform.parent.GetComponent<CheckInternetConnection>();
		inAppManager = transform.parent.GetComponent<InAppManager>();
	}
	// Use this for initialization
	void Start () {
		StartCoroutine (CreateBanner_Coroutine ());
	}

	void CreateNewBanner(){

		// On other platforms no banner is created, bannerId1 stays 0 and Update does nothing.
		if (Application.platform == RuntimePlatform.Android) {
			if (DeviceScreenSizeInInches () > 6.5f) {
				bannerId1 = CreateTabletBanner ();
				tablet = true;
			} else {

				bannerId1 = CreateBanner ();
				tablet =false;
			}
		}

	}
	void Update(){
		if (bannerId1 !=0) {
			// Unscaled time keeps the cooldown running even when Time.timeScale is 0.
			if(timer >0)
				timer -= Time.unscaledDeltaTime;

			if(!showBanner){
				if(UM_AdManager.IsBannerLoaded(bannerId1) && UM_AdManager.IsBannerOnScreen(bannerId1))
					UM_AdManager.HideBanner(bannerId1);
				if(advertCanvas.activeSelf)
					advertCanvas.SetActive(false);
				if(tabetAdvertCanvas.activeSelf)
					tabetAdvertCanvas.SetActive(false);
			}
			else if(timer<=Mathf.Epsilon){
				if(tablet){
					if(!tabetAdvertCanvas.activeSelf)
						tabetAdvertCanvas.SetActive(true);
				}
				else{
					if(!advertCanvas.activeSelf)
						advertCanvas.SetActive(true);
				}
			}

		}
	}

	int CreateBanner(){
		return UM_AdManager.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.FULL_BANNER);
	}

	int CreateTabletBanner(){
		return UM_AdManager.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.LEADERBOARD);
	}

	void HideBanner(int banner){
		if (banner != 0) {
			if (UM_AdManager.IsBannerLoaded (banner) && UM_AdManager.IsBannerOnScreen (banner)) {
				UM_AdManager.HideBanner (banner);
			}
		}
	}

	void ShowBanner(int banner){
		if (banner != 0) {
			if (UM_AdManager.IsBannerLoaded (banner) && !UM_AdManager.IsBannerOnScreen (banner)) {
				UM_AdManager.ShowBanner (banner);
			}
		}
	}

	void DestroyBanner(int banner){
		if (banner != 0)
			UM_AdManager.DestroyBanner (banner);
	}

	/// <summary>
	/// Diagonal from pixels over dpi: 1080x1920 at 400 dpi gives 2.7 x 4.8 in, sqrt(7.29 + 23.04) ≈
	/// 5.5 in, so the phone banner.
	/// </summary>
	float DeviceScreenSizeInInches(){
		float widthInInch = Screen.width /Screen.dpi;
		float heightInInches = Screen.height / Screen.dpi;
		float screenSizeInInches= Mathf.Sqrt( Mathf.Pow(widthInInch, 2) + Mathf.Pow(heightInInches, 2));
		return screenSizeInInches;
	}

	public void ShowBuyAdvertPanel(){
		EventManager.OnShopingMenu (true);
	}
	void DisableAllAds(bool disable){
		if (disable) {
			EventManager.onDisableAds -= DisableAllAds;
			if (bannerId1 != 0)
				DestroyBanner (bannerId1);
		}
	}

	public void HideAdMobButton(){
		// Random.Range with ints excludes 9, so values run 0 to 8; with the default 5 the shop
		// opens for 0 to 5, six times in nine.
		int randomYesOrNo = Random.Range(0, 9);
		showBanner = false;
		timer = timeToShowAdvert;
		if(randomYesOrNo <= showPanelOrHideBanner)
			ShowBuyAdvertPanel();
	}

	IEnumerator CreateBanner_Coroutine(){
		// Waits a frame, then for internet, the store connection and a known purchase state, in
		// that order, each checked once per frame.
		yield return null;
		while (checkInternetConnection.internetConnection == CheckInternetConnection.InternetConnection.Disconected) {
			yield return null;
		}
		while (!InAppManager.isConnected) {
			yield return null;
		}
		while (inAppManager.inAppPurchaseState == InAppManager.InAppState.Undefined) {
			yield return null;
		}
		yield return null;
		switch (inAppManager.inAppPurchaseState) {
		case InAppManager.InAppState.Undefined:
			break;
		case InAppManager.InAppState.NothnigBought:
			CreateNewBanner ();
			break;
		case InAppManager.InAppState.DisableAds:
			gameObject.SetActive(false);
			break;
		case InAppManager.InAppState.BoughtAll:
			gameObject.SetActive(false);
			break;
		default:
			break;
		}
	}
}
