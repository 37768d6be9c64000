/*
 * Builds LevelInfoProgress for a build index and difficulty after setting LevelPrefs, GlobalPrefs
 * or LockedLevels, and checks its finished flag and state. A finished level shows its star count,
 * and an unplayed one is NotFinished. Hard is locked until levelDif is set, and insane until
 * HardDone exceeds ten. Bought levels and bonus level 18 show no lock.
 */
using Xunit;

[Collection("Engine")]
public class LevelInfoProgressTests : EngineTest
{
    [Theory]
    [InlineData(0, LevelInfoProgress.State.NoStar)]
    [InlineData(1, LevelInfoProgress.State.OneStar)]
    [InlineData(2, LevelInfoProgress.State.TwoStars)]
    [InlineData(3, LevelInfoProgress.State.ThreeStars)]
    public void FinishedLevelShowsItsStars(int stars, LevelInfoProgress.State expected)
    {
        // A LevelCompleted of 2 still counts as finished, so any completion count shows the stored
        // stars.
        var normal = new LevelPrefs(9, 1);
        normal.LevelCompleted = 2;
        normal.Stars = stars;

        var progress = new LevelInfoProgress(9, 1);

        Assert.True(progress.levelFinished);
        Assert.Equal(expected, progress.state);
    }

    [Fact]
    public void UnplayedLevelIsNotFinished()
    {
        var progress = new LevelInfoProgress(9, 1);

        Assert.False(progress.levelFinished);
        Assert.Equal(LevelInfoProgress.State.NotFinished, progress.state);
    }

    [Theory]
    [InlineData(0, LevelInfoProgress.State.Locked)]
    [InlineData(1, LevelInfoProgress.State.NotFinished)]
    public void HardIsLockedUntilTheLevelWasFinished(int levelDif, LevelInfoProgress.State expected)
    {
        // Only the all-difficulties record's levelDif is set; 0 keeps hard Locked and 1 opens it.
        new LevelPrefs(9).levelDif = levelDif;

        Assert.Equal(expected, new LevelInfoProgress(9, 2).state);
    }

    [Theory]
    [InlineData(10, LevelInfoProgress.State.Locked)]
    [InlineData(11, LevelInfoProgress.State.NotFinished)]
    public void InsaneIsLockedUntilMoreThanTenHardClears(int hardDone, LevelInfoProgress.State expected)
    {
        // HardDone 10 stays Locked and 11 opens insane, so the rule is strictly more than ten.
        GlobalPrefs.Instance.HardDone = hardDone;

        Assert.Equal(expected, new LevelInfoProgress(9, 3).state);
    }

    [Fact]
    public void BoughtLevelsUnlockHardAndInsane()
    {
        LockedLevels.Instance.UnlockAllLevels();

        Assert.Equal(LevelInfoProgress.State.NotFinished, new LevelInfoProgress(9, 2).state);
        Assert.Equal(LevelInfoProgress.State.NotFinished, new LevelInfoProgress(9, 3).state);
    }

    [Fact]
    public void BonusLevelsHaveNoLockedDifficulty()
    {
        Assert.Equal(LevelInfoProgress.State.NotFinished, new LevelInfoProgress(18, 2).state);
        Assert.Equal(LevelInfoProgress.State.NotFinished, new LevelInfoProgress(18, 3).state);
    }
}
