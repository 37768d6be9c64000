/*
 * Exercises the LockedLevels singleton. It starts at locked build index 10 and bonus index 0.
 * UnlockLevel raises the locked index by one up to 17, and the bonus unlocks set 18 and 19.
 * ResetLevels returns to 10 and 0. ReopenPrefs shows that the bought flag persists on its own,
 * while sector progress persists after Save.
 */
using System.Collections.Generic;
using Xunit;

[Collection("Engine")]
public class LockedLevelsTests : EngineTest
{
    [Fact]
    public void UnlockLevelOpensOneSectorAtATimeUpToTheLast()
    {
        // Eight calls starting from 10 give 11 to 17 and then 17 again, so the index stops at 17.
        var opened = new List<int> { LockedLevels.Instance.LockedLevelBuildIndex };
        for (int i = 0; i < 8; i++)
        {
            LockedLevels.Instance.UnlockLevel();
            opened.Add(LockedLevels.Instance.LockedLevelBuildIndex);
        }

        Assert.Equal(new[] { 10, 11, 12, 13, 14, 15, 16, 17, 17 }, opened);
    }

    [Fact]
    public void BonusLevelsHaveTheirBuildIndices()
    {
        var levels = LockedLevels.Instance;
        Assert.Equal(0, levels.BonusLevelBuildIndex);

        levels.UnlockBonusLevel_1();
        Assert.Equal(18, levels.BonusLevelBuildIndex);

        levels.UnlockBonusLevel_2();
        Assert.Equal(19, levels.BonusLevelBuildIndex);
    }

    [Fact]
    public void ResetLevelsClosesBonusAndGoesBackToTheFirstThreeSectors()
    {
        var levels = LockedLevels.Instance;
        levels.UnlockLevel();
        levels.UnlockLevel();
        levels.UnlockBonusLevel_2();

        levels.ResetLevels();

        Assert.Equal(10, levels.LockedLevelBuildIndex);
        Assert.Equal(0, levels.BonusLevelBuildIndex);
    }

    [Fact]
    public void BoughtStateIsSavedAndCanBeTakenBack()
    {
        LockedLevels.Instance.UnlockAllLevels();
        Assert.True(LockedLevels.Instance.AllLevelsUnlocked);
        ReopenPrefs();
        Assert.True(LockedLevels.Instance.AllLevelsUnlocked);

        // LockBoughtLevels clears the bought flag, and the cleared value also survives a reopen.
        LockedLevels.Instance.LockBoughtLevels();
        Assert.False(LockedLevels.Instance.AllLevelsUnlocked);
        ReopenPrefs();
        Assert.False(LockedLevels.Instance.AllLevelsUnlocked);
    }

    [Fact]
    public void SavedProgressIsReadByTheNextInstance()
    {
        LockedLevels.Instance.UnlockLevel();
        LockedLevels.Instance.UnlockLevel();
        LockedLevels.Instance.UnlockBonusLevel_1();
        // Save is called before reopening so the unlocked sectors and bonus level reach the file.
        LockedLevels.Instance.Save();

        ReopenPrefs();

        Assert.Equal(12, LockedLevels.Instance.LockedLevelBuildIndex);
        Assert.Equal(18, LockedLevels.Instance.BonusLevelBuildIndex);
    }
}
