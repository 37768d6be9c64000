/*
 * Checks that the shop starts in the Undefined state with its disable-ads and combined buttons
 * non-interactive. It then checks that the shop takes its purchase state and button interactivity
 * from the billing client's owned products once billing answers. Products are marked owned either
 * before the scene loads or after billing connects, the second way standing for a purchase that
 * got paid. The disable-ads buy event then drives the state change.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Engine")]
public class InAppManagerTests : EngineTest
{
    InAppManager shop;

    /// <summary>
    /// Loads a shop with its three buttons on child objects; billing answers on the next frame.
    /// </summary>
    void OpenShop()
    {
        // The shop and its buttons are built inside the setup callback for scene 2, so the tests
        // reach the buttons only through the shop's fields.
        LoadScene(2, () =>
        {
            var go = new GameObject("Shop");
            shop = go.AddComponent<InAppManager>();
            shop.disableAds_button = Child(go, "DisableAds");
            shop.unlockLevles_button = Child(go, "UnlockLevels");
            shop.unlockLevlesDisableAds_button = Child(go, "UnlockLevelsDisableAds");
        });
    }

    /// <summary>
    /// Each button sits on its own named child of the shop object, and this returns the Button
    /// component added to that child.
    /// </summary>
    static Button Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<Button>();
    }

    /// <summary>
    /// Owning disable_advert alone turns off only the ads button. Owning the combined product,
    /// alone or with disable_advert, gives BoughtAll and turns both buttons off. The levels-only
    /// button stays interactive in every case.
    /// </summary>
    [Theory]
    [InlineData(InAppManager.InAppState.NothnigBought, true, true)]
    [InlineData(InAppManager.InAppState.DisableAds, false, true, InAppManager.disableAdvertString)]
    [InlineData(InAppManager.InAppState.BoughtAll, false, false, InAppManager.unlockLevelsAndDisableAdsString)]
    [InlineData(InAppManager.InAppState.BoughtAll, false, false, InAppManager.disableAdvertString, InAppManager.unlockLevelsAndDisableAdsString)]
    public void OwnedProductsSetTheStateOnceBillingConnects(InAppManager.InAppState expected, bool adsButton, bool bothButton, params string[] owned)
    {
        // Marking products before OpenShop means billing already reports them as owned when it
        // first answers.
        foreach (string product in owned)
        {
            UM_InAppPurchaseManager.Client.MarkOwnedForTest(product);
        }
        OpenShop();

        // No frame has run yet, so billing has not answered and both purchase buttons are still
        // disabled.
        Assert.Equal(InAppManager.InAppState.Undefined, shop.inAppPurchaseState);
        Assert.False(shop.disableAds_button.interactable);
        Assert.False(shop.unlockLevlesDisableAds_button.interactable);

        // Two frames run before the checks, which covers billing's answer on the frame after
        // loading.
        EngineHost.Frame();
        EngineHost.Frame();

        Assert.Equal(expected, shop.inAppPurchaseState);
        Assert.Equal(adsButton, shop.disableAds_button.interactable);
        Assert.Equal(bothButton, shop.unlockLevlesDisableAds_button.interactable);
        Assert.True(shop.unlockLevles_button.interactable);
    }

    [Theory]
    [InlineData(false, InAppManager.InAppState.NothnigBought)]
    [InlineData(true, InAppManager.InAppState.DisableAds)]
    public void PurchaseChangesTheStateOnlyWhenPaid(bool paid, InAppManager.InAppState expected)
    {
        OpenShop();
        EngineHost.Frame();
        EngineHost.Frame();
        // Ownership is marked only after billing has connected, so the buy event finds
        // disable_advert paid in the paid case only; the unpaid case keeps NothnigBought and
        // leaves the ads button interactive.
        if (paid)
        {
            UM_InAppPurchaseManager.Client.MarkOwnedForTest(InAppManager.disableAdvertString);
        }

        EventManager.OnBuyDisableAds();
        EngineHost.Frame();
        EngineHost.Frame();

        Assert.Equal(expected, shop.inAppPurchaseState);
        Assert.Equal(!paid, shop.disableAds_button.interactable);
    }
}
