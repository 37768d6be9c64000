/*
 * Plays whole game runs through GameRun.Play. Each run takes a script of commands such as move,
 * event, touch, click, wait, show and prefs, plus optional starting prefs given as JSON. Each test
 * checks the text dump printed at a given show or prefs, picked through After with the marker and
 * its count. The runs cover death and reload, winning and the end menu, saved progress and
 * unlocks, pause-menu navigation, objects that run only near the player, and the reload timer.
 */
using Xunit;

// The level jobs, played from the start command: a player's doings come as EventManager calls.
public class JobLevelTests
{
    [Fact]
    public void DeathPlaysItsEffectAndReloadsTheLevelForTheNextAttempt()
    {
        // Sector 01 run: one star is picked at x = 30 and the player dies at x = 57. The touch
        // right after the death is part of the script, but the 0.3 s snapshot still shows input
        // off. A second attempt reaches x = 70 and then dies, giving attempt 3.
        string output = GameRun.Play(GameRun.ToLevelMenu + GameRun.PlayLevel(8)
            + "move 30\nevent OnPickUpStar 30 0 0\nmove 57\nshow\nevent OnPlayerDeath 1\ntouch 1\nwait 0.3\nshow\nwait 1.5\nshow\n"
            + "move 70\nwait 0.1\nshow\nevent OnPlayerDeath 3\nwait 2\nshow\n");
        // In the first snapshot only the picked star is on, and HudStar2 keeps its star_on image
        // but is marked off.
        string before = output.After("show");
        Assert.Contains("Attempt text=\"1\"", before);
        Assert.Matches("HudStar1 image=star_on\n", before);
        Assert.Contains("HudStar2 image=star_on (off)", before);
        Assert.Contains("PositionBar bar size=0.20 value=0.28", before);
        // The snapshot 0.3 s after death shows blood particles, a red full-screen fade, input
        // switched off and the scream sound.
        string dying = output.After("show", 2);
        Assert.Contains("Blood1 particles playing", dying);
        Assert.Contains("Fade image=full_screen color=RGBA(1.00, 0.00, 0.00", dying);
        Assert.Contains("input=off", dying);
        Assert.Contains("scream playing", dying);
        // After 1.5 s more the level has reloaded: the attempt counter is 2, the picked star is
        // cleared, and a record marker and bar show the x = 57 reached before.
        string reloaded = output.After("show", 3);
        Assert.Contains("Attempt text=\"2\"", reloaded);
        Assert.Contains("HudStar1 image=star_on (off)", reloaded);
        Assert.Contains("RecordMarker(Clone) shown at (57.00, 0.00, 1.00)", reloaded);
        Assert.Contains("RecordBar bar size=0.28", reloaded);
        Assert.Contains("Music(Clone) sound=level_music playing vol=1.00", reloaded);
        // Passing the 57 record at x = 70 shows NewRecordText before any death happens.
        Assert.Contains("NewRecordText shown", output.After("show", 4));
        Assert.Contains("Attempt text=\"3\"", output.After("show", 5));
    }

    [Fact]
    public void WinTurnsTheCameraAndOpensTheEndMenuAfterItsDelay()
    {
        // Two stars are picked and the player wins at x = 200. The camera field of view is 10
        // after 2.5 s. After OnStartWinAnim the run stays in scene 8 under a black fade for 4.1 s,
        // and 0.3 s later it is in scene 5, the end menu.
        string output = GameRun.Play(GameRun.ToLevelMenu + GameRun.PlayLevel(8)
            + "event OnPickUpStar 1 0 0\nevent OnPickUpStar 2 0 0\nmove 200\nevent OnPlayerWin 1\nwait 2.5\nshow\n"
            + "event OnStartWinAnim\nwait 4.1\nshow\nwait 0.3\nshow\nwait 3\nshow\n");
        Assert.Contains("Camera camera fov=10.0", output.After("show"));
        Assert.Contains("scene 8", output.After("show", 2));
        Assert.Contains("Fade image=full_screen color=RGBA(0.00, 0.00, 0.00, 1.00)", output.After("show", 2));
        // The end-menu contents are read 3 s after scene 5 first appears, while the star position
        // is checked in that first scene 5 snapshot.
        string end = output.After("show", 4);
        Assert.Contains("scene 5", output.After("show", 3));
        Assert.Matches("Star1 image=star_\\w+ pos=\\(-200.00, 960.00, 0.00\\)", output.After("show", 3));
        Assert.Contains("Attempts text=\"1\"", end);
        Assert.Contains("SectorName text=\"Sector 1\"", end);
        Assert.Contains("UnlockedSector text=\"Sector 4 unlocked\"", end);
        Assert.Contains("Star2 image=star_on", end);
        Assert.Contains("Star3 image=star_off", end);
        Assert.Contains("EndTitle image=title pos=(0.00, 500.00, 0.00)", end);
        Assert.Contains("Background image=end_background color=RGBA(0.65, 0.91, 0.00, 1.00)", end);
    }

    [Fact]
    public void LeavingALevelSavesTheRunAndTheFirstClearUnlocksTheNextSector()
    {
        // Sector 03 run: one jump, a death at x = 120, a reload, one star and a win. Afterwards
        // the prefs hold the totals, attempt 2, a record capped at 100, the star, levelDif 1 on
        // the all-difficulties record and the first NormalDone. They also hold a new Uroven value.
        string output = GameRun.Play(GameRun.ToLevelMenu + GameRun.PlayLevel(10)
            + "event OnPlayerJump false\nmove 120\nevent OnPlayerDeath 1\nwait 2\nevent OnPickUpStar 1 0 0\nmove 200\nevent OnPlayerWin 1\nwait 7\nprefs\n");
        string prefs = output.After("prefs");
        Assert.Contains("Deaths = 1", prefs);
        Assert.Contains("Jumps = 1", prefs);
        Assert.Contains("Level10_1_Attempt = 2", prefs);
        Assert.Contains("Level10_1_RecordDistance = 100", prefs);
        Assert.Contains("Level10_1_Stars = 1", prefs);
        Assert.Contains("Level10_0_levelDif = 1", prefs);
        Assert.Contains("NormalDone = 1", prefs);
        Assert.Contains("Uroven = lev04NX", prefs);
    }

    [Fact]
    public void TenthNormalAndHardClearsUnlockTheBonusSectors()
    {
        // Starting from NormalDone 9, this normal clear of level 17 is the tenth. It shows the
        // bonus message, and the level menu then shows level 18 as a tile while 19 stays locked.
        string output = GameRun.Play(GameRun.ToLevelMenu + GameRun.PlayLevel(17) + "move 200\nevent OnPlayerWin 1\nwait 7\nshow\n"
            + "click LevelMenuButton LoadLevelMenu\nwait 1\nshow\n", "{ \"PlayTutorial\": 0, \"NormalDone\": 9, \"Uroven\": \"lev10un\" }");
        Assert.Contains("BonusUnlocked text=\"Bonus sector unlocked!\"", output.After("show"));
        string menu = output.After("show", 2);
        Assert.Contains("Level18 image=level_icon", menu);
        Assert.Contains("Lock_19 image=lock", menu);

        // The second run starts from HardDone 9, with level 17's hard mode opened through levelDif
        // 1. Its hard clear is the tenth and reports the insane modes unlocked.
        string hard = GameRun.Play(GameRun.ToLevelMenu + "click Level17 ChangeSceneIndex 17\nclick Level17 ShowScreen 1\nclick HardButton ChangeDifficult 2\n"
            + "click PlayLevelButton LoadLevel\nwait 1\nmove 200\nevent OnPlayerWin 1\nwait 7\nshow\n",
            "{ \"PlayTutorial\": 0, \"HardDone\": 9, \"Uroven\": \"lev10un\", \"Level17_0_levelDif\": 1, \"Level17_1_LevelCompleted\": 1 }");
        Assert.Contains("ModesUnlocked text=\"Insane Modes unlocked!\"", hard.After("show"));
    }

    [Fact]
    public void EndMenuButtonsGateTheBonusSectorAndGoBack()
    {
        // From level 17's end menu, Next Level opens LockedLevelScreen, and Cancel closes it while
        // staying in scene 5. The shop opened from BuyButton is also closed by Cancel, and Replay
        // loads scene 17 again.
        string output = GameRun.Play(GameRun.ToLevelMenu + GameRun.PlayLevel(17) + "move 200\nevent OnPlayerWin 1\nwait 7\n"
            + "click NextLevelButton LoadNextLevel\nwait 0.5\nshow\npress Cancel\nwait 0.5\nshow\n"
            + "click BuyButton BuyButton\nwait 0.1\npress Cancel\nwait 0.5\nshow\n"
            + "click ReplayButton ChangeIndexToReloadLevel\nclick ReplayButton LoadScene\nwait 1\nshow\n",
            "{ \"PlayTutorial\": 0, \"Uroven\": \"lev10un\" }");
        // The first and second snapshots come before and after the first Cancel; the third follows
        // the shop's Cancel.
        Assert.Contains("LockedLevelScreen", output.After("show"));
        Assert.DoesNotContain("LockedLevelScreen", output.After("show", 2));
        Assert.Contains("scene 5", output.After("show", 2));
        Assert.Contains("scene 5", output.After("show", 3));
        Assert.DoesNotContain("Shop", output.After("show", 3));
        Assert.Contains("scene 17", output.After("show", 4));
    }

    [Fact]
    public void PauseMenuGatesTheNextSectorAndLeavesForTheMainMenu()
    {
        // The game is paused with a touch held, and the touch is then released. On the pause menu,
        // Next Level opens NextLevelMenu rather than the difficulty screen, and input stays on.
        // Restart reloads scene 10 with no pause menu, and Main Menu goes to scene 2.
        string output = GameRun.Play(GameRun.ToLevelMenu + GameRun.PlayLevel(10) + "touch 1\nwait 0.1\nevent OnPauseGame true\ntouch 0\nwait 0.1\n"
            + "click NextLevelButton LoadNextLevelDiffMenu\nshow\nclick RestartButton RstartLevel\nwait 1\nshow\n"
            + "event OnPauseGame true\nclick MainMenuButton LoadMainMenu\nwait 1\nshow\n");
        string paused = output.After("show");
        Assert.Contains("NextLevelMenu", paused);
        Assert.DoesNotContain("DifficultyScreen", paused);
        Assert.Contains("input=on", paused);
        Assert.Contains("scene 10", output.After("show", 2));
        Assert.DoesNotContain("PauseMenu", output.After("show", 2));
        Assert.Contains("scene 2", output.After("show", 3));
    }

    [Fact]
    public void ObjectsNearThePlayerRunAndFarOnesRest()
    {
        // The waterfall is silent at the start and its volume rises as the player moves from x =
        // 20 to x = 44. The rotator moves during the first 0.5 s. After the jump at x = 80 and 2.2
        // s, the gun sound, the moved platform at x = 70 and the spark light all appear, while the
        // rotator line no longer changes.
        string output = GameRun.Play(GameRun.ToLevelMenu + GameRun.PlayLevel(8) + "show\nwait 0.5\nshow\nmove 20\nwait 0.5\nshow\n"
            + "move 44\nwait 0.1\nshow\nmove 69\nevent OnPlayerJump false\nmove 80\nwait 2.2\nshow\nwait 0.5\nshow\n");
        Assert.Contains("Waterfall sound=waterfall stopped", output.After("show"));
        Assert.NotEqual(output.After("show").Line("Rotator"), output.After("show", 2).Line("Rotator"));
        Assert.Contains("Waterfall sound=waterfall playing vol=0.17", output.After("show", 3));
        Assert.Contains("Waterfall sound=waterfall playing vol=0.97", output.After("show", 4));
        Assert.Contains("GunSound sound=gun_shot", output.After("show", 5));
        Assert.Contains("Platform at (70.00, -", output.After("show", 5));
        Assert.Contains("Spark(Clone) light=", output.After("show", 5));
        Assert.Equal(output.After("show", 5).Line("Rotator"), output.After("show", 6).Line("Rotator"));
    }

    [Fact]
    public void ReloadTimingReloadsTwentyTimesAndShowsTheTime()
    {
        // Reload20Times is started from the pause menu. It logs a reload time, leaves 20 attempts
        // on the all-difficulties record, and writes the time into ReloadTime.
        string output = GameRun.Play(GameRun.ToLevelMenu + GameRun.PlayLevel(8) + "event OnPauseGame true\nwait 0.1\n"
            + "click ReloadTimingButton Reload20Times\nwait 2\nevent OnPauseGame true\nwait 0.1\nshow\nprefs\n");
        Assert.Contains("Reload time: 0.0", output);
        Assert.Contains("Level8_0_Attempt = 20", output.After("prefs"));
        Assert.Matches("ReloadTime text=\"0\\.0[0-9]+\"", output.After("show"));
    }
}
