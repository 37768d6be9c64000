/*
 * Plays menu runs through GameRun.Play and checks the printed snapshots and prefs. A fresh
 * directory plays the tutorial once, and a second run in that directory skips it. The other runs
 * walk the main-menu history with Cancel, show level tiles and a chosen level, save the chosen
 * difficulty, format the statistics, and reset progress only after a one-second hold.
 */
using System.IO;
using Xunit;

// The menu jobs, played from the start command.
public class JobMenuTests
{
    [Fact]
    public void StartUpPlaysTheTutorialOnceThenOpensTheMainMenu()
    {
        string dir = GameRun.NewDirectory();
        // The first run in a new directory goes from scene 0 to scene 8 and saves PlayTutorial =
        // 0.
        string first = GameRun.Play("wait 2.5\nshow\nwait 1\nshow\nprefs\n", dir: dir);
        Assert.Contains("scene 0", first.After("show"));
        Assert.Contains("scene 8", first.After("show", 2));
        Assert.Contains("PlayTutorial = 0", first.After("prefs"));

        // Reusing dir loads the saved PlayTutorial = 0, so this run goes to scene 1 and then to
        // the main menu, scene 2.
        string second = GameRun.Play("wait 2.68\nshow\nwait 0.4\nshow\n", dir: dir);
        Assert.Contains("scene 1", second.After("show"));
        Assert.Contains("scene 2", second.After("show", 2));
    }

    [Fact]
    public void MainMenuBackButtonWalksTheHistoryToTheExitScreen()
    {
        // Cancel steps back through the opened screens: from Statistics to Settings, then to the
        // main screen, then to the exit screen. Stay closes the exit screen, and Quit ends in
        // Application.Quit.
        string output = GameRun.Play("wait 3\nclick SettingsButton PlaySound 1\nclick SettingsButton ShowOneScreenQuick 1\nclick StatsButton ShowOneScreenQuick 2\n"
            + "press Cancel\nshow\npress Cancel\npress Cancel\nshow\nclick StayButton CloseExitScreen\nshow\n"
            + "press Cancel\nclick QuitButton Quit\n");
        Assert.Contains("menu_sound_1 playing", output.After("show"));
        Assert.Contains("SettingsScreen", output.After("show"));
        Assert.DoesNotContain("StatisticsScreen", output.After("show"));
        Assert.Contains("ExitScreen", output.After("show", 2));
        Assert.Contains("MainScreen", output.After("show", 2));
        Assert.DoesNotContain("ExitScreen", output.After("show", 3));
        Assert.Contains("Application.Quit", output.After("click QuitButton Quit"));
    }

    [Fact]
    public void LevelMenuShowsLocksPagesAndTheChosenLevel()
    {
        // With level 8 cleared on normal, tiles up to Level10 are shown and levels 11 to 18 show
        // locks. NextScreen changes the background. Choosing 8 and then 10 opens the screen for
        // level 10, titled Sector 03, with its stars off and Hard locked.
        string output = GameRun.Play(GameRun.ToLevelMenu + "show\nclick ScrollView NextScreen\nwait 1\nshow\n"
            + "click Level08 ChangeSceneIndex 8\nclick Level10 ChangeSceneIndex 10\nclick Level10 ShowScreen 1\nwait 0.1\nshow\n",
            "{ \"PlayTutorial\": 0, \"Level8_1_LevelCompleted\": 1, \"Level8_1_Stars\": 2 }");
        string tiles = output.After("show");
        Assert.Contains("Level10 image=level_icon", tiles);
        Assert.DoesNotContain("Level11", tiles);
        Assert.Contains("Lock_11 image=lock", tiles);
        Assert.Contains("Lock_18 image=lock", tiles);
        Assert.Contains("Background image=level_background color=RGBA(0.00, 0.06, 0.78, 1.00)", output.After("show", 2));
        string chosen = output.After("show", 3);
        Assert.Contains("LevelTitle text=\"Sector 03\"", chosen);
        Assert.Contains("NormalStar1 image=star_off (off)", chosen);
        Assert.Contains("NormalStar2 image=star_off (off)", chosen);
        Assert.Contains("HardLock image=lock", chosen);
        // Contains above would also match a line with a suffix such as (off). The newline at the
        // end of the pattern requires the HardLock line to end right after image=lock.
        Assert.Matches("HardLock image=lock\n", chosen);
    }

    [Fact]
    public void ChosenDifficultyIsSavedAndUsedByTheLevel()
    {
        // Sector 01 finished on normal opens its hard mode.
        string prefs = "{ \"PlayTutorial\": 0, \"Level8_0_levelDif\": 1, \"Level8_0_LevelCompleted\": 1, \"Level8_1_LevelCompleted\": 1 }";
        // Insane is still locked here, and clicking it colours its button red. Choosing Hard after
        // reopening the screen makes its text bold. The level then runs in Hard Mode with only the
        // hard enemy, and GlobalDifficult = 2 is saved.
        string output = GameRun.Play(GameRun.ToLevelMenu + "click Level08 ChangeSceneIndex 8\nclick Level08 ShowScreen 1\n"
            + "click InsaneButton ChangeDifficult 3\nwait 0.1\nshow\nwait 0.3\nclick CloseLockedButton HideDifficultyMenu\n"
            + "click Level08 ShowScreen 1\nclick HardButton ChangeDifficult 2\nshow\nclick PlayLevelButton LoadLevel\nwait 1\n"
            + "event OnPauseGame true\nwait 0.1\nshow\nprefs\n", prefs);
        Assert.Contains("InsaneButton image=button color=RGBA(1.00, 0.00, 0.00, 1.00)", output.After("show"));
        Assert.Contains("HardText text=\"Hard\" font=bold", output.After("show", 2));
        string level = output.After("show", 3);
        Assert.Contains("SectorMode text=\"Hard Mode\"", level);
        Assert.Contains("HardEnemy shown", level);
        Assert.DoesNotContain("InsaneEnemy", level);
        Assert.Contains("DifficultyIcon image=difficulty_hard", level);
        Assert.Contains("GlobalDifficult = 2", output.After("prefs"));
    }

    [Fact]
    public void StatisticsScreenShowsTotalsAndSectors()
    {
        // A GameTime of 3725.5 s shows as 01:02:05 (3600 + 120 + 5), and a TotalDistance of 12345
        // shows as 12.35 km. Level9_0_levelDif 2 marks Sector02 as hard completed, in bold yellow.
        string prefs = "{ \"PlayTutorial\": 0, \"Jumps\": 42, \"Deaths\": 7, \"GameTime\": 3725.5, \"TotalDistance\": 12345, \"Level9_0_levelDif\": 2 }";
        string output = GameRun.Play("wait 3\nclick SettingsButton ShowOneScreenQuick 1\nclick StatsButton ShowOneScreenQuick 2\nshow\n", prefs);
        string stats = output.After("show");
        Assert.Contains("Jumps text=\"42\"", stats);
        Assert.Contains("Deaths text=\"7\"", stats);
        Assert.Contains("Time text=\"01:02:05\"", stats);
        Assert.Contains("Distance text=\"12.35 km\"", stats);
        Assert.Contains("Sector01 text=\"Not Completed\"", stats);
        Assert.Contains("Sector02 text=\"Hard Completed\" color=RGBA(1.00, 0.92, 0.02, 1.00) font=bold", stats);
    }

    [Fact]
    public void ResetNeedsTheButtonHeldForASecond()
    {
        string prefs = "{ \"PlayTutorial\": 0, \"Jumps\": 42, \"Uroven\": \"lev07ho\" }";
        // Holding ResetButton for 0.5 s and releasing it leaves Jumps in the prefs. Holding it for
        // 1.1 s resets progress, shows the done text and removes Jumps.
        string output = GameRun.Play("wait 3\nclick SettingsButton ShowOneScreenQuick 1\nclick ResetScreenButton ShowOneScreenQuick 4\n"
            + "pointer down ResetButton\nwait 0.5\npointer up ResetButton\nwait 1\nprefs\npointer down ResetButton\nwait 1.1\nshow\nprefs\n", prefs);
        Assert.Contains("Jumps = 42", output.After("prefs"));
        Assert.Contains("ResetDoneText text=\"Progress reset\"", output.After("show"));
        Assert.DoesNotContain("Jumps", output.After("prefs", 2));
    }
}
