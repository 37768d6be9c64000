/*
 * Turns off three purchase buttons at start and, after a successful billing connection, calls an
 * empty purchased-products check.
 */
using UnityEngine;
using UnityEngine.UI;
	
public class CheckInApPurchase : MonoBehaviour {
    public Button disableAds_button;
    public Button unlockLevles_button;
    public Button unlockLevlesDisableAds_button;

    void OnEnable() {
        UM_InAppPurchaseManager.Client.OnServiceConnected += OnConnectFinished;
    }

    void OnDisable() {
        UM_InAppPurchaseManager.Client.OnServiceConnected -= OnConnectFinished;
    }

    /// <summary>
    /// Nothing in this class sets the buttons back to interactable, so they stay disabled.
    /// </summary>
    void Start() {
        disableAds_button.interactable = false;
        unlockLevles_button.interactable = false;
        unlockLevlesDisableAds_button.interactable = false;
    }

    /// <summary>
    /// A failed connection is ignored; no retry is made here.
    /// </summary>
    void OnConnectFinished(UM_BillingConnectionResult result) {
        if (result.isSuccess) {
            CheckFOrPurchasedProducts();
        }
    }

    void CheckFOrPurchasedProducts() {
        //this method should be called 
        //when you connected and manager 
        //load purchase product info
    }
    
    void DisableAdvert() {
    }
}
