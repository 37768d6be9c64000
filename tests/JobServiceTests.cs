/*
 * Plays runs that exercise the shop, banner and video ads, the game-services toggle and the sound
 * switches, then checks the printed log, snapshots and prefs. Internet access is a run option, and
 * runs can share a directory to test that settings persist. A failed purchase must leave
 * everything unbought, and a repeated banner request must not create a second banner. Music and
 * sound switches set in one run must also be kept for the next run.
 */
using System.Text.RegularExpressions;
using Xunit;

// Shop, ads, game services and sound, played from the start command.
public class JobServiceTests
{
    [Fact]
    public void ShopPurchaseEndsUnpaidAndTheBackButtonOnlyClosesTheShop()
    {
        // The disable-ads purchase fails unpaid, so the button stays plain and no BoughtPanel
        // appears. Raising the unlock and disable-ads events directly prints errors, leaves banner
        // 1 alone and stores Unlock = error.
        string output = GameRun.Play("wait 3\nclick ShopButton BuyButton\nclick DisableAdsButton Buy_DisableAdverts\nwait 0.1\nshow\n"
            + "press Cancel\nshow\npress Cancel\nshow\nevent OnUnlockAllLevels true\nevent OnDisableAds true\nprefs\n");
        Assert.Contains("Billing: purchase of disable_advert failed, not paid", output);
        Assert.StartsWith("error: OnUnlockAllLevels", output.After("event OnUnlockAllLevels true"));
        Assert.StartsWith("error: OnDisableAds", output.After("event OnDisableAds true"));
        Assert.DoesNotContain("Banner 1 destroyed", output.After("event OnDisableAds true"));
        Assert.Contains("Unlock = error", output.After("prefs"));
        string shop = output.After("show");
        Assert.Contains("DisableAdsButton image=button\n", shop);
        Assert.DoesNotContain("BoughtPanel", shop);
        // The first Cancel only closes the shop, and the exit screen opens on the second.
        Assert.DoesNotContain("Shop\n", output.After("show", 2));
        Assert.DoesNotContain("ExitScreen", output.After("show", 2));
        Assert.Contains("ExitScreen", output.After("show", 3));
    }

    [Fact]
    public void BannerIsMadeOnceShownOnRequestAndHiddenForItsCoolDown()
    {
        // The banner is created and shown on the first request, and HideAdMobButton hides it. A
        // second request right after that leaves no AdvertCanvas. After a trip to the level menu
        // and back there is still one Ads clone, one Music clone and only one banner ever created.
        string output = GameRun.Play("wait 3\nevent OnShowAdMobBanner true\nwait 0.1\nshow\nclick HideAdButton HideAdMobButton\n"
            + "event OnShowAdMobBanner true\nwait 0.1\nshow\nclick PlayButton LoadLevelMenu\nwait 1\n"
            + "press Cancel\nwait 1\nshow\n");
        Assert.Contains("Banner 1 shown", output.After("event OnShowAdMobBanner true"));
        Assert.Contains("AdvertCanvas", output.After("show"));
        Assert.Contains("Banner 1 hidden", output.Since("click HideAdButton HideAdMobButton"));
        Assert.DoesNotContain("AdvertCanvas", output.After("show", 2));
        Assert.Single(Regex.Matches(output, "Banner [0-9]+ created"));
        Assert.Single(Regex.Matches(output.After("show", 3), "Ads\\(Clone\\)"));
        Assert.Single(Regex.Matches(output.After("show", 3), "Music\\(Clone\\)"));
    }

    [Fact]
    public void NoBannerWithoutInternet()
    {
        // With internet set to none, a banner request creates no banner and no advert canvas.
        string output = GameRun.Play("wait 3\nevent OnShowAdMobBanner true\nwait 0.1\nshow\n", internet: "none");
        Assert.DoesNotContain("Banner 1", output);
        Assert.DoesNotContain("AdvertCanvas", output.After("show"));
    }

    [Fact]
    public void VideoAdAfterTheTimerPausesAndReloadsKeepingThePause()
    {
        // The first video-ad request, right after loading, starts no ad; the one 10 s later does.
        // While it plays, the pause menu is up and the music is paused. After 6 s the ad finishes
        // and scene 8 is loaded again with the pause menu still showing.
        string output = GameRun.Play(GameRun.ToLevelMenu + GameRun.PlayLevel(8) + "event OnFireVideoAd true\nwait 10\n"
            + "event OnFireVideoAd true\nwait 0.1\nshow\nwait 6\nshow\n");
        Assert.DoesNotContain("AdColony", output.After("event OnFireVideoAd true"));
        Assert.Contains("AdColony: video ad started", output.After("event OnFireVideoAd true", 2));
        string during = output.After("show");
        Assert.Contains("PauseMenu", during);
        Assert.Contains("Music(Clone) sound=level_music paused", during);
        Assert.Contains("AdColony: video ad finished", output.After("wait 6"));
        string after = output.After("show", 2);
        Assert.Contains("scene 8", after);
        Assert.Contains("PauseMenu", after);
    }

    [Fact]
    public void GameServicesToggleGreysTheButtonsAndIsRemembered()
    {
        // The first toggle disconnects game services, greys the achievements button to alpha 0.33
        // and makes it stop responding. After a trip to the level menu and back, toggling again
        // reconnects and restores the button, and achievements then open their screen. Opening
        // About unlocks CheckAboutScreen exactly once, and nothing resets achievements.
        string output = GameRun.Play("wait 3\nclick PlayServicesToggle ConnectPlayService\nshow\nclick AchievementsButton ShowAchievements\n"
            + "click PlayButton LoadLevelMenu\nwait 1\npress Cancel\nwait 1\n"
            + "click PlayServicesToggle ConnectPlayService\nwait 0.1\nshow\nclick AchievementsButton ShowAchievements\n"
            + "click SettingsButton ShowOneScreenQuick 1\nclick AboutButton ShowOneScreenQuick 3\nquit\n");
        Assert.Contains("Game services: disconnected", output);
        Assert.Contains("AchievementsButton image=achievements color=RGBA(1.00, 1.00, 1.00, 0.33) (off)", output.After("show"));
        Assert.Contains("AchievementsButton does not respond", output);
        Assert.Contains("Game services: connected", output.After("click PlayServicesToggle ConnectPlayService", 2));
        Assert.Contains("AchievementsButton image=achievements\n", output.After("show", 2));
        Assert.Contains("Game services screen ShowAchievementsUI:", output);
        Assert.Single(Regex.Matches(output, "achievement CheckAboutScreen unlocked"));
        Assert.Contains("Game services: achievement CheckAboutScreen unlocked", output.After("click AboutButton ShowOneScreenQuick 3"));
        Assert.DoesNotContain("achievements reset", output);
    }

    [Fact]
    public void SoundsFollowThePlayerAndTheSwitchesAreKept()
    {
        // Music and sounds are switched off in the level. Music then plays at volume 0.00, while
        // the jump, landing, star and step sounds all play. Pausing pauses the music and unpausing
        // resumes landing sounds. A second run in the same directory keeps both volumes at 0.00.
        string dir = GameRun.NewDirectory(GameRun.TutorialDone);
        string output = GameRun.Play(GameRun.ToLevelMenu + GameRun.PlayLevel(8) + "click Music(Clone) MusicOnOff\nclick Sounds SoundOff\n"
            + "event OnPlayerJump false\nevent OnPlayerLanding\nevent OnPickUpStar 1 0 0\nwait 0.1\nshow\nevent OnPauseGame true\nwait 0.1\nshow\n"
            + "event OnPauseGame false\nwait 0.05\nshow\n", dir: dir);
        string playing = output.After("show");
        Assert.Contains("Music(Clone) sound=level_music playing vol=0.00", playing);
        Assert.Contains("JumpSounds sound=jump_", playing);
        Assert.Contains("LandingSounds sound=landing_", playing);
        Assert.Contains("StarSound sound=star_pickup playing", playing);
        Assert.Contains("Sounds sound=jump playing vol=0.00", playing);
        Assert.Contains("Steps sound=step_", playing);
        Assert.Contains("Music(Clone) sound=level_music paused", output.After("show", 2));
        Assert.Matches("LandingSounds sound=landing_. playing", output.After("show", 3));
        string next = GameRun.Play(GameRun.ToLevelMenu + GameRun.PlayLevel(8) + "event OnPlayerJump false\nwait 0.1\nshow\n", dir: dir);
        Assert.Contains("Music(Clone) sound=level_music playing vol=0.00", next.After("show"));
        Assert.Contains("Sounds sound=jump playing vol=0.00", next.After("show"));
    }
}
