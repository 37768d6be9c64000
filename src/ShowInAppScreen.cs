using UnityEngine;

public class ShowInAppScreen : MonoBehaviour {

	/// <summary>
	/// Static so other scripts can read whether the shop is open without a reference.
	/// </summary>
	public static bool buyMenuOpen;
	public GameObject inAppScreen;
    public GameObject itemBoughtPanel;
	
	void OnEnable() {
		EventManager.onShopingMenu += OnShopingmenu;
        UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFinished;
    }
	
	void OnDisable() {
		EventManager.onShopingMenu -= OnShopingmenu;
        UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFinished;
    }
    void Awake() {
		buyMenuOpen = false;
	}

	void LateUpdate () {
	
		// The Cancel button, which is the back key on Android, closes the shop only while it is
		// shown, after every Update of the frame has seen the shop open.
		if (Input.GetButtonDown("Cancel") && inAppScreen.activeSelf) {
			HideScreen();
		}
	}
	
	void OnShopingmenu(bool open) {
		buyMenuOpen = open;
		
		if(open) {
			ShowScreen();
		} else {
			HideScreen();
		}
	}

	void ShowScreen() {
		if (!inAppScreen.activeSelf) {
			inAppScreen.SetActive(true);
		}
	}
	/// <summary>
	/// Also hides the bought panel so it is not left showing on the next open.
	/// </summary>
	public void HideScreen() {
		buyMenuOpen = false;
		if (inAppScreen.activeSelf) {
			inAppScreen.SetActive(false);
		}
        if (itemBoughtPanel.activeSelf) {
            itemBoughtPanel.SetActive(false);
        }
    }

    void ShowItemBoughtScreen() {
        if (!itemBoughtPanel.activeSelf) {
            itemBoughtPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Any successful purchase shows the bought panel, whichever script started it.
    /// </summary>
    void OnPurchaseFinished(UM_PurchaseResult result) {
        if (result.isSuccess) {
            ShowItemBoughtScreen();
        } else {
        }
    }
}
