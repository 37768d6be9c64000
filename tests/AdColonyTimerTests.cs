/*
 * Checks how AdColonyTimer counts toward a ready ad. Each test builds a timer with a one-second
 * start time in a scene, runs frames through EngineHost, and reads readyToPlayAd just before and
 * just after that second has passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Engine")]
public class AdColonyTimerTests : EngineTest
{
    AdColonyTimer timer;

    void StartTimerIn(int buildIndex)
    {
        LoadScene(buildIndex, () =>
        {
            timer = new GameObject("AdColony").AddComponent<AdColonyTimer>();
            timer.timeToStartAd = 1f;
        });
    }

    [Fact]
    public void BecomesReadyAfterItsTimeInALevel()
    {
        StartTimerIn(8);

        // The 0.9 s and 0.2 s runs straddle timeToStartAd of 1 s: the timer is NotReady at 0.9 s
        // and Ready at 1.1 s.
        EngineHost.Run(0.9f);
        Assert.Equal(AdColonyTimer.ReadyToPlayAd.NotReady, timer.readyToPlayAd);
        EngineHost.Run(0.2f);
        Assert.Equal(AdColonyTimer.ReadyToPlayAd.Ready, timer.readyToPlayAd);
    }

    [Fact]
    public void CountsOnlyAfterALoadIntoALevel()
    {
        // Scene 8 is registered with an empty build, so the DontDestroyOnLoad timer is the only
        // object carried into it. Two seconds in scene 2 must leave it NotReady, and 1.1 s after
        // the load must make it Ready.
        EngineHost.RegisterScene(8, () => { });
        StartTimerIn(2);
        Object.DontDestroyOnLoad(timer.gameObject);

        EngineHost.Run(2f);
        Assert.Equal(AdColonyTimer.ReadyToPlayAd.NotReady, timer.readyToPlayAd);

        SceneManager.LoadScene(8);
        EngineHost.Run(1.1f);
        Assert.Equal(AdColonyTimer.ReadyToPlayAd.Ready, timer.readyToPlayAd);
    }

    [Fact]
    public void DoesNotCountWhileTimeIsStopped()
    {
        StartTimerIn(8);
        // With timeScale 0 the stub's deltaTime is 0 on every frame, so two seconds of frames add
        // no time to the countdown.
        Time.timeScale = 0f;

        EngineHost.Run(2f);

        Assert.Equal(AdColonyTimer.ReadyToPlayAd.NotReady, timer.readyToPlayAd);
    }

    [Fact]
    public void ResetTimerStartsTheCountdownAgain()
    {
        StartTimerIn(8);
        EngineHost.Run(1.1f);

        // The timer is already Ready after 1.1 s. After the reset it must need the full second
        // again: NotReady at 0.9 s, Ready at 1.1 s.
        timer.ResetTimer();
        EngineHost.Run(0.9f);
        Assert.Equal(AdColonyTimer.ReadyToPlayAd.NotReady, timer.readyToPlayAd);
        EngineHost.Run(0.2f);
        Assert.Equal(AdColonyTimer.ReadyToPlayAd.Ready, timer.readyToPlayAd);
    }
}
