using UnityEngine;
using UnityEngine.UI;

/* Changes in Inspector:
 * - Apple Iap Product ID - Disable Advertismait => disable_advert
 * - Android/Win Phone Platform - Disable Advertismaint => disable_advert
 * 
 * ##Unlock Levels and Disable Ads
 * - Apple Iap Product ID - Disable Advertismait => unlock_levels_and_disable_ads
 * - Android/Win Phone Platform - Disable Advertismaint => unlock_levels_and_disable_ads
 *  
 * Now the Product Id in the Playconsole and IOS is the same as defined
 * 
 * DISABLE ADS and/or UNLOCK ALL LEVELS
 */

public class InAppManager : MonoBehaviour {
    public const string disableAdvertString = "disable_advert";
    public const string unlockLevelsAndDisableAdsString = "unlock_levels_and_disable_ads";

    public static bool isConnected;

    public Button disableAds_button;
    public Button unlockLevles_button;
    public Button unlockLevlesDisableAds_button;

    public InAppState inAppPurchaseState;
    public enum InAppState { Undefined, NothnigBought, DisableAds, BoughtAll }

    #region Callbacks
    void OnEnable() {
        UM_InAppPurchaseManager.Client.OnServiceConnected += OnConnectFinished;
        UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFinished;

        EventManager.onBuyDisableAds += Buy_DisableAdverts;
        EventManager.onBuyUnlockAllLevels += Buy_UnlockAllLelvelsDisableAds;
        EventManager.onShopingMenu += CheckIfConnectedToBilling;
        EventManager.onPauseGame += CheckIfConnectedToBilling; 
    }

    void OnDisable() {
        UM_InAppPurchaseManager.Client.OnServiceConnected -= OnConnectFinished;
        UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFinished;

        EventManager.onBuyDisableAds -= Buy_DisableAdverts;
        EventManager.onBuyUnlockAllLevels -= Buy_UnlockAllLelvelsDisableAds;
        EventManager.onShopingMenu -= CheckIfConnectedToBilling;
        EventManager.onPauseGame -= CheckIfConnectedToBilling;
    }
    #endregion

    void Awake() {
        // Static flag is reset per instance, so a second InAppManager clears the first one's
        // connection state.
        isConnected = false;
        //keeps disabled while beeing connected 
        inAppPurchaseState = InAppState.Undefined;

        // Connection is started before the buttons are disabled; the result arrives later through
        // OnConnectFinished.
        UM_InAppPurchaseManager.Client.Connect();
        // The unlock-levels-only button is never touched by this class.
        disableAds_button.interactable = false;
        unlockLevlesDisableAds_button.interactable = false;

    }

    void OnConnectFinished(UM_BillingConnectionResult result) {
        if (result.isSuccess) {
            isConnected = true;
            CheckForPurchasedProducts();
        }
        else {
            isConnected = false;
        }
    }

    #region Billing Methods
    /// <summary>
    /// The combined product implies ads off, so owning it wins whether or not the ads product is
    /// also owned. Only the ads product gives DisableAds; neither resets everything to unbought.
    /// </summary>
    void CheckForPurchasedProducts() {

        bool adsPurchased = UM_InAppPurchaseManager.Client.IsProductPurchased(disableAdvertString);
        bool levelsPurchased = UM_InAppPurchaseManager.Client.IsProductPurchased(unlockLevelsAndDisableAdsString);

        if (adsPurchased && levelsPurchased) {
            UnlockAllLevelsAndDisableAds();
        }
        else if (adsPurchased && !levelsPurchased) {
            DisableAds();
        }
        else if (!adsPurchased && levelsPurchased) {
            UnlockAllLevelsAndDisableAds();
        }
        else {
            NothingIsBounght();
        }
    }

    /// <summary>
    /// Reconnects when billing dropped; isConnected stays false until OnConnectFinished reports
    /// success.
    /// </summary>
    void CheckIfConnected() {
        if (UM_InAppPurchaseManager.Client.IsConnected) {
            isConnected = true;
        }
        else {
            isConnected = false;
            UM_InAppPurchaseManager.Client.Connect();
        }
    }

    /// <summary>
    /// A successful purchase re-reads ownership of both products rather than trusting which one was
    /// bought.
    /// </summary>
    void OnPurchaseFinished(UM_PurchaseResult result) {
        if (result.isSuccess) {
            CheckForPurchasedProducts();
        }
        else {
        }
    }

    public void Buy_DisableAdverts() {
        //A consumable product can be purchased multiple times 
        //disableAdvertProductId product id is not consumable (setted up in Unity Editor(Android) and IOS Developer Portal)
        //product can be purchased only one time and user can restore purchased.
        CheckIfConnected();
        // When offline, the first tap only connects; the user must tap again after connection to
        // start the purchase.
        if (isConnected) {
            UM_InAppPurchaseManager.Client.Purchase(disableAdvertString);
        }
        else {
            UM_InAppPurchaseManager.Client.Connect();
        }
    }

    public void Buy_UnlockAllLelvelsDisableAds() {
        //A consumable product can be purchased multiple times 
        //disableAdvertProductId product id is not consumable (setted up in Unity Editor(Android) and IOS Developer Portal)
        //product can be purchased only one time and user can restore purchased.
        CheckIfConnected();
        if (isConnected) {
            UM_InAppPurchaseManager.Client.Purchase(unlockLevelsAndDisableAdsString);
        }
        else {
            UM_InAppPurchaseManager.Client.Connect();
        }
    }

    void CheckIfConnectedToBilling(bool condition) {
        // Opening the shop or pausing rechecks billing only when the event is true, and not in the
        // first 20 seconds of play, leaving the Awake connection time to finish.
        if (condition && Time.time > 20f) {
            CheckIfConnected();
        }
    }

    void DisableAds() {
        // Raises ads off and levels not unlocked; listeners such as SetProduct relock bought
        // levels on the false value.
        EventManager.OnDisableAds(true);
        EventManager.OnUnlockAllLevels(false);
        inAppPurchaseState = InAppState.DisableAds;
        disableAds_button.interactable = false;
        // The upgrade to the combined product stays purchasable.
        unlockLevlesDisableAds_button.interactable = true;
        print("DISABLE ADS");
    }

    void UnlockAllLevelsAndDisableAds() {
        EventManager.OnDisableAds(true);
        EventManager.OnUnlockAllLevels(true);
        inAppPurchaseState = InAppState.BoughtAll;
        disableAds_button.interactable = false;
        unlockLevlesDisableAds_button.interactable = false;
    }

    void NothingIsBounght() {
        EventManager.OnDisableAds(false);
        EventManager.OnUnlockAllLevels(false);
        inAppPurchaseState = InAppState.NothnigBought;
        // Both purchase buttons open again because nothing is owned.
        disableAds_button.interactable = true;
        unlockLevlesDisableAds_button.interactable = true;
    }
    #endregion
}
