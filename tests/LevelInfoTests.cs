/*
 * Builds LevelInfo for a build index and checks the tile icon and the difficulty it reads. A
 * finished level shows the stars stored under its levelDif, and an unplayed level reports 666.
 * Unplayed tiles lock only past the unlocked sectors, except bonus ones or when all levels are
 * bought.
 */
using Xunit;

[Collection("Engine")]
public class LevelInfoTests : EngineTest
{
    [Theory]
    [InlineData(0, LevelInfo.IconState.LevelFinished)]
    [InlineData(1, LevelInfo.IconState.OneStar)]
    [InlineData(2, LevelInfo.IconState.TwoStars)]
    [InlineData(3, LevelInfo.IconState.ThreeStars)]
    public void FinishedLevelShowsTheStarsOfItsDifficulty(int stars, LevelInfo.IconState expected)
    {
        // The record lives under the stored difficulty only, so the tile must read that one.
        new LevelPrefs(12).levelDif = 2;
        var hard = new LevelPrefs(12, 2);
        hard.LevelCompleted = 1;
        hard.Stars = stars;

        var info = new LevelInfo(12);

        Assert.Equal(expected, info.Icon);
        Assert.Equal(2, info.Difficult);
    }

    [Theory]
    [InlineData(10, LevelInfo.IconState.LevelNotFinished)]
    [InlineData(11, LevelInfo.IconState.Locked)]
    [InlineData(18, LevelInfo.IconState.LevelNotFinished)]
    public void UnplayedLevelIsLockedOnlyPastTheUnlockedSectors(int buildIndex, LevelInfo.IconState expected)
    {
        // Level 10 lies within the unlocked sectors, 11 lies past them, and bonus level 18 is not
        // locked.
        var info = new LevelInfo(buildIndex);

        Assert.Equal(expected, info.Icon);
        Assert.Equal(666, info.Difficult);
    }

    [Fact]
    public void BoughtLevelsAreNotLocked()
    {
        LockedLevels.Instance.UnlockAllLevels();

        Assert.Equal(LevelInfo.IconState.LevelNotFinished, new LevelInfo(17).Icon);
    }
}
