/*
 * Applies purchase results from EventManager events: it switches the ad-related objects on or off
 * and sets the bought-levels state in LockedLevels.
 */
using UnityEngine;

public class SetProduct : MonoBehaviour {
    public GameObject adCollony;
    public GameObject adMob;
    public GameObject adCanvas;
			
	LockedLevels _lockedLevels;

	void OnEnable() {
		EventManager.onDisableAds += DisableAds;
		EventManager.onUnlockAllLevels += UnlockAllLevels;
		EventManager.onLoadLevelMenu += Save;
	}
	
	void OnDisable() {
		EventManager.onDisableAds -= DisableAds;
		EventManager.onUnlockAllLevels -= UnlockAllLevels;
		EventManager.onLoadLevelMenu -= Save;
	}
	
	void Awake() {
		_lockedLevels = LockedLevels.Instance;
		// The parameterless DisableAds actually activates all three ad objects, so ads start shown
		// until an onDisableAds(true) event arrives.
		DisableAds();
	}

	void DisableAds(bool disable) {
		if (disable) {
            if (adCollony.activeSelf) { adCollony.SetActive(false); }
            if (adMob.activeSelf)     { adMob.SetActive(false); }
            if (adCanvas.activeSelf)  { adCanvas.SetActive(false); }
		}
		else {
			DisableAds();
		}
	}
	
	void DisableAds() {
        if (!adCollony.activeSelf) { adCollony.SetActive(true); }
        if (!adMob.activeSelf) { adMob.SetActive(true); }
        if (!adCanvas.activeSelf) { adCanvas.SetActive(true); }
	}
	
	void UnlockAllLevels(bool unlock) {
		if (unlock) {
			// UnlockAllLevels and LockBoughtLevels already save the bought state; the following
			// Save also writes progress and bonus state.
			_lockedLevels.UnlockAllLevels();
			_lockedLevels.Save();
			
		}
		else {
			_lockedLevels.LockBoughtLevels();
			_lockedLevels.Save();
		}
	}
	void Save() {
		_lockedLevels.Save();
	}
}
