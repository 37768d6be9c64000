/*
 * Drives ShowPanelsUI with simulated Cancel presses and checks which child screens end up active.
 * LoadMenu builds a Menus object whose screens fill allMenus. Shown reports the indices of the
 * active screens, and Back presses Cancel and steps one frame. Some tests subscribe to
 * EventManager events, always unsubscribing in finally, and others set static flags before
 * pressing Back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ShowPanelsUITests : EngineTest
{
    ShowPanelsUI panels;

    /// <summary>
    /// The screen count decides which Back behaviour the tests expect: with eight screens, index 7
    /// acts as the exit screen, and with six, Back loads the main menu.
    /// </summary>
    void LoadMenu(int screens)
    {
        LoadScene(2, () =>
        {
            var go = new GameObject("Menus");
            panels = go.AddComponent<ShowPanelsUI>();
            panels.allMenus = Enumerable.Range(0, screens).Select(i =>
            {
                var screen = new GameObject("Screen" + i);
                screen.transform.parent = go.transform;
                return screen;
            }).ToArray();
        });
    }

    int[] Shown()
    {
        return Enumerable.Range(0, panels.allMenus.Length).Where(i => panels.allMenus[i].activeSelf).ToArray();
    }

    static void Back()
    {
        EngineHost.PressButton("Cancel");
        // Stepping a frame lets the component handle the press before the caller reads Shown.
        EngineHost.Frame();
    }

    [Fact]
    public void BackStepsThroughTheHistoryThenTogglesTheExitScreen()
    {
        LoadMenu(8);
        Assert.Equal(new[] { 0 }, Shown());
        panels.ShowOneScreenQuick(1);
        panels.ShowOneScreenQuick(2);

        var seen = new List<int[]>();
        for (int i = 0; i < 5; i++)
        {
            Back();
            seen.Add(Shown());
        }

        // The history goes 0, 1, 2, so two presses give 1 and then 0. At the root, each later
        // press toggles screen 7 over screen 0: open, closed, open.
        Assert.Equal(new[] { new[] { 1 }, new[] { 0 }, new[] { 0, 7 }, new[] { 0 }, new[] { 0, 7 } }, seen);
    }

    [Fact]
    public void WithoutAnExitScreenBackLoadsTheMainMenu()
    {
        var loads = new List<bool>();
        System.Action<bool> onLoad = animation => loads.Add(animation);
        EventManager.onLoadMainMenu += onLoad;
        try
        {
            LoadMenu(6);
            Back();
        }
        finally
        {
            EventManager.onLoadMainMenu -= onLoad;
        }

        // Expects exactly one main menu load request, passed false.
        Assert.Equal(new[] { false }, loads);
    }

    [Fact]
    public void BackDoesNothingWhileTheShopIsOpen()
    {
        LoadMenu(8);
        panels.ShowOneScreenQuick(1);
        ShowInAppScreen.buyMenuOpen = true;

        Back();
        Back();

        // Neither press changes anything, so screen 1 stays the only active screen.
        Assert.Equal(new[] { 1 }, Shown());
    }

    [Fact]
    public void BackWithTheLockedLevelMenuOpenGoesToTheDifficultyMenu()
    {
        var opened = new List<bool>();
        System.Action<bool> onMenu = open => opened.Add(open);
        EventManager.onDifficultyMenu += onMenu;
        try
        {
            LoadMenu(8);
            panels.ShowOneScreenQuick(1);
            ShowHideDifficultyMenu.lockedLevelMenuOpen = true;
            Back();
        }
        finally
        {
            EventManager.onDifficultyMenu -= onMenu;
        }

        // Expects one difficulty menu event passed true, while screen 1 stays shown.
        Assert.Equal(new[] { true }, opened);
        Assert.Equal(new[] { 1 }, Shown());
    }
}
