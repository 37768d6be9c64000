using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The in-process rule tests share the engine stand-in's and the game's static state, so they run
/// one at a time in this collection.
/// </summary>
[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection
{
}

/// <summary>
/// Base of the rule tests: an empty engine, empty PlayerPrefs in a new temp file, no cached
/// LockedLevels and the menus' static flags cleared, before and after each test.
/// </summary>
public abstract class EngineTest : IDisposable
{
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), "rules-" + Guid.NewGuid().ToString("N") + ".json");

    protected EngineTest()
    {
        EngineHost.Reset();
        PlayerPrefs.FilePath = prefsFile;
        ForgetLockedLevels();
        ShowHideDifficultyMenu.lockedLevelMenuOpen = false;
        ShowHideDifficultyMenu.difficultyMenuOpen = false;
        ShowInAppScreen.buyMenuOpen = false;
    }

    public void Dispose()
    {
        EngineHost.Reset();
        PlayerPrefs.FilePath = null;
        File.Delete(prefsFile);
        ForgetLockedLevels();
    }

    /// <summary>
    /// Reads PlayerPrefs back from the file, as the next run of the game would: unsaved values are
    /// lost and LockedLevels is created again from what was saved.
    /// </summary>
    protected void ReopenPrefs()
    {
        PlayerPrefs.FilePath = prefsFile;
        ForgetLockedLevels();
    }

    /// <summary>
    /// Registers a scene built by build and loads it: Awake and OnEnable have run, Start comes with
    /// the first frame.
    /// </summary>
    protected static void LoadScene(int buildIndex, Action build)
    {
        EngineHost.RegisterScene(buildIndex, build);
        EngineHost.LoadFirstScene(buildIndex);
    }

    static void ForgetLockedLevels()
    {
        typeof(LockedLevels).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }
}
