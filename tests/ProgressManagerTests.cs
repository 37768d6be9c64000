/*
 * Plays sector 01, build index 8, with a ProgressManager and a player, fires EventManager events
 * and leaves for scene 2. It then reads the prefs back to check what the manager saved when it was
 * destroyed. The tests cover added totals, a death numbered zero, records as a percent of the way
 * to the end point at x = 200, kept stars, and the unlocks of the first and the tenth clear.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Engine")]
public class ProgressManagerTests : EngineTest
{
    const int Level = 8;
    GameObject player;

    /// <summary>
    /// Loads sector 01 with its end point at x = 200, the player at 0 and a ProgressManager.
    /// </summary>
    void EnterLevel()
    {
        // Scene 2 is registered empty so that LeaveLevel has a scene to load.
        EngineHost.RegisterScene(2, () => { });
        LoadScene(Level, () =>
        {
            new GameObject("LevelEnd") { tag = "LevelEndPoint" }.transform.position = new Vector3(200, 0, 0);
            player = new GameObject("Player") { tag = "Player" };
            player.AddComponent<PlayerInfo>();
            new GameObject("Progress").AddComponent<ProgressManager>();
        });
        // This one frame after loading is the first of the 63 frames counted for game time.
        EngineHost.Frame();
    }

    void MoveTo(float x)
    {
        player.transform.position = new Vector3(x, 0, 0);
        EngineHost.Frame();
    }

    /// <summary>
    /// Loads the main menu, which destroys the ProgressManager, then reads the saved file back.
    /// </summary>
    void LeaveLevel()
    {
        // Destroying the ProgressManager is what writes its totals, so reopening the prefs
        // afterwards reads what it saved.
        SceneManager.LoadScene(2);
        EngineHost.Frame();
        ReopenPrefs();
    }

    [Fact]
    public void TotalsAreAddedToGlobalAndLevelPrefs()
    {
        var global = GlobalPrefs.Instance;
        var all = new LevelPrefs(Level);
        var normal = new LevelPrefs(Level, 1);
        (global.Attempt, global.Deaths, global.Jumps, global.GameTime) = (4, 3, 10, 2f);
        (all.Attempt, all.Deaths, all.Jumps, all.GameTime) = (3, 2, 5, 1f);
        (normal.Attempt, normal.Deaths, normal.Jumps, normal.GameTime) = (2, 1, 3, 0.5f);
        EnterLevel();
        // Run(1f) adds the 60 frames counted in the game time below.
        EngineHost.Run(1f);
        EventManager.OnPlayerJump(false);
        EventManager.OnPlayerJump(true);
        MoveTo(57);
        EventManager.OnPlayerDeath(1);

        LeaveLevel();

        // 1 + 60 + 1 + 1 frames passed since the level was loaded.
        float time = 63 * EngineHost.FrameTime;
        // Two jump events, one per flag, add 2 jumps, one death adds 1 and the level adds one
        // attempt. For example, global goes from (4, 3, 10) to (5, 4, 12), and each of the three
        // records gains the same amounts.
        Assert.Equal((5, 4, 12), (global.Attempt, global.Deaths, global.Jumps));
        Assert.Equal((4, 3, 7), (all.Attempt, all.Deaths, all.Jumps));
        Assert.Equal((3, 2, 5), (normal.Attempt, normal.Deaths, normal.Jumps));
        Assert.Equal(2f + time, global.GameTime, 3);
        Assert.Equal(1f + time, all.GameTime, 3);
        Assert.Equal(0.5f + time, normal.GameTime, 3);
    }

    [Fact]
    public void DeathNumberZeroIsNoDeathAndSetsNoRecord()
    {
        EnterLevel();
        MoveTo(57);
        EventManager.OnPlayerDeath(0);

        LeaveLevel();

        Assert.Equal(0, GlobalPrefs.Instance.Deaths);
        Assert.Equal(0, new LevelPrefs(Level, 1).Deaths);
        Assert.Equal(0, new LevelPrefs(Level, 1).RecordDistance);
    }

    /// <summary>
    /// At x = 57 the record is 57 / 200 * 100 = 28.5 percent, and a record is written only where it
    /// beats the stored one. Position 250 is capped at 100. The stored position is x when the
    /// normal record changed and 0 otherwise.
    /// </summary>
    [Theory]
    [InlineData(57, 0, 0, 28, 28)]      // 28.5 rounds to even
    [InlineData(57, 50, 0, 50, 0)]      // not beaten: nothing saved
    [InlineData(57, 0, 40, 28, 40)]     // beaten on this difficulty only
    [InlineData(250, 0, 0, 100, 100)]   // past the end point: capped
    public void RecordIsSavedOnlyWhenBeaten(float x, int storedNormal, int storedAll, int expectedNormal, int expectedAll)
    {
        new LevelPrefs(Level, 1).RecordDistance = storedNormal;
        new LevelPrefs(Level).RecordDistance = storedAll;
        EnterLevel();
        MoveTo(x);
        EventManager.OnPlayerDeath(1);

        LeaveLevel();

        var normal = new LevelPrefs(Level, 1);
        Assert.Equal(expectedNormal, normal.RecordDistance);
        Assert.Equal(expectedAll, new LevelPrefs(Level).RecordDistance);
        Assert.Equal(expectedNormal == storedNormal ? 0f : x, normal.RecordPosition);
    }

    /// <summary>
    /// With 2 stars stored, a win with 3 picked saves 3 in both records. A win with 1 picked, or 3
    /// picked without a win, keeps 2.
    /// </summary>
    [Theory]
    [InlineData(true, 3, 3)]
    [InlineData(true, 1, 2)]
    [InlineData(false, 3, 2)]
    public void StarsAreKeptOnlyForACompletedLevelAndOnlyIfMore(bool win, int picked, int expected)
    {
        new LevelPrefs(Level).Stars = 2;
        new LevelPrefs(Level, 1).Stars = 2;
        EnterLevel();
        for (int i = 0; i < picked; i++)
        {
            EventManager.OnPickUpStar(Vector3.zero);
        }
        if (win)
        {
            EventManager.OnPlayerWin(1);
        }

        LeaveLevel();

        Assert.Equal(expected, new LevelPrefs(Level).Stars);
        Assert.Equal(expected, new LevelPrefs(Level, 1).Stars);
    }

    [Fact]
    public void FirstNormalClearUnlocksTheNextSector()
    {
        // The first normal clear moves the locked index from 10 to 11. It also sets NormalDone,
        // LevelCompleted and levelDif to 1, and the record to 100.
        EnterLevel();
        MoveTo(200);
        EventManager.OnPlayerWin(1);

        LeaveLevel();

        Assert.Equal(11, LockedLevels.Instance.LockedLevelBuildIndex);
        Assert.Equal(1, GlobalPrefs.Instance.NormalDone);
        Assert.Equal(1, new LevelPrefs(Level, 1).LevelCompleted);
        Assert.Equal(1, new LevelPrefs(Level).levelDif);
        Assert.Equal(100, new LevelPrefs(Level, 1).RecordDistance);
    }

    /// <summary>
    /// Nine earlier clears make this win the tenth, unlocking bonus 18 for normal or 19 for hard,
    /// while eight unlock nothing. Only a normal clear moves the locked index to 11.
    /// </summary>
    [Theory]
    [InlineData(1, 8, 0)]
    [InlineData(1, 9, 18)]
    [InlineData(2, 8, 0)]
    [InlineData(2, 9, 19)]
    public void TenthClearOfADifficultyUnlocksItsBonusLevel(int difficulty, int clearsBefore, int expectedBonus)
    {
        var global = GlobalPrefs.Instance;
        global.GlobalDifficult = difficulty;
        global.NormalDone = difficulty == 1 ? clearsBefore : 0;
        global.HardDone = difficulty == 2 ? clearsBefore : 0;
        EnterLevel();
        EventManager.OnPlayerWin(difficulty);

        LeaveLevel();

        Assert.Equal(expectedBonus, LockedLevels.Instance.BonusLevelBuildIndex);
        Assert.Equal(clearsBefore + 1, difficulty == 1 ? global.NormalDone : global.HardDone);
        Assert.Equal(difficulty == 1 ? 11 : 10, LockedLevels.Instance.LockedLevelBuildIndex);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void ClearOfAFinishedLevelUnlocksNothing(int difficulty)
    {
        var global = GlobalPrefs.Instance;
        global.GlobalDifficult = difficulty;
        global.NormalDone = 9;
        global.HardDone = 9;
        // The level is already completed on this difficulty, so the win only raises LevelCompleted
        // to 2, while the counters stay at 9 and nothing unlocks.
        new LevelPrefs(Level, difficulty).LevelCompleted = 1;
        EnterLevel();
        EventManager.OnPlayerWin(difficulty);

        LeaveLevel();

        Assert.Equal((9, 9), (global.NormalDone, global.HardDone));
        Assert.Equal(10, LockedLevels.Instance.LockedLevelBuildIndex);
        Assert.Equal(0, LockedLevels.Instance.BonusLevelBuildIndex);
        Assert.Equal(2, new LevelPrefs(Level, difficulty).LevelCompleted);
    }
}
