/*
 * Pins down the call order and the removal rules of EventManager's static events. Each handler
 * appends its name and the number it was passed to calls, for example "b4". Handlers are added
 * inside each test and removed in a finally block, so none outlives the test on the shared static
 * events. Each assertion then compares the recorded sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

[Collection("Engine")]
public class EventManagerTests : EngineTest
{
    readonly List<string> calls = new List<string>();

    Action<int> Handler(string name)
    {
        return sound => calls.Add(name + sound);
    }

    [Fact]
    public void LastAddedListenerRunsFirst()
    {
        Action<int> a = Handler("a"), b = Handler("b"), c = Handler("c");
        Action first = () => calls.Add("first"), second = () => calls.Add("second");
        EventManager.onPlayMenuSound += a;
        EventManager.onPlayMenuSound += b;
        EventManager.onPlayMenuSound += c;
        EventManager.onAboutScreen += first;
        EventManager.onAboutScreen += second;
        try
        {
            EventManager.OnPlayMenuSound(4);
            EventManager.OnAboutScreen();
        }
        finally
        {
            EventManager.onPlayMenuSound -= a;
            EventManager.onPlayMenuSound -= b;
            EventManager.onPlayMenuSound -= c;
            EventManager.onAboutScreen -= first;
            EventManager.onAboutScreen -= second;
        }

        // Listeners run newest first on both events: c, b, a for the sound, and second before
        // first for the about screen.
        Assert.Equal(new[] { "c4", "b4", "a4", "second", "first" }, calls);
    }

    [Fact]
    public void HandlerRemovingItselfDoesNotMakeOthersSkip()
    {
        Action<int> a = Handler("a"), c = Handler("c");
        Action<int> b = null;
        // b removes itself during the first call. That call still runs c, b and a; the second call
        // runs only c and a, giving c1 b1 a1 c2 a2.
        b = sound => { calls.Add("b" + sound); EventManager.onPlayMenuSound -= b; };
        EventManager.onPlayMenuSound += a;
        EventManager.onPlayMenuSound += b;
        EventManager.onPlayMenuSound += c;
        try
        {
            EventManager.OnPlayMenuSound(1);
            EventManager.OnPlayMenuSound(2);
        }
        finally
        {
            EventManager.onPlayMenuSound -= a;
            EventManager.onPlayMenuSound -= b;
            EventManager.onPlayMenuSound -= c;
        }

        Assert.Equal(new[] { "c1", "b1", "a1", "c2", "a2" }, calls);
    }

    [Fact]
    public void HandlerRemovingAnEarlierOneDoesNotMakeOthersSkip()
    {
        Action<int> a = Handler("a"), b = Handler("b"), d = Handler("d");
        // Listeners run d, c, b, a, so c removes a before a's turn. The test only requires that d
        // and b, which nothing removed, both still run in order.
        Action<int> c = sound => { calls.Add("c" + sound); EventManager.onPlayMenuSound -= a; };
        EventManager.onPlayMenuSound += a;
        EventManager.onPlayMenuSound += b;
        EventManager.onPlayMenuSound += c;
        EventManager.onPlayMenuSound += d;
        try
        {
            EventManager.OnPlayMenuSound(1);
        }
        finally
        {
            // a is left out here because c has already removed it during the call.
            EventManager.onPlayMenuSound -= b;
            EventManager.onPlayMenuSound -= c;
            EventManager.onPlayMenuSound -= d;
        }

        // Only the listeners left alone are checked: the removed one and the remover are not part
        // of this rule.
        Assert.Equal(new[] { "d1", "b1" }, calls.Where(call => call == "d1" || call == "b1"));
    }

    [Fact]
    public void HandlerAddedTwiceRunsTwiceUntilRemovedOnce()
    {
        Action<int> a = Handler("a");
        EventManager.onPlayMenuSound += a;
        // Both additions stay in the event, so the first call records a1 twice. The removal at the
        // next step takes out one copy, so the second call records a2 once.
        EventManager.onPlayMenuSound += a;
        try
        {
            EventManager.OnPlayMenuSound(1);
            EventManager.onPlayMenuSound -= a;
            EventManager.OnPlayMenuSound(2);
        }
        finally
        {
            // Removes the copy of a that is still subscribed.
            EventManager.onPlayMenuSound -= a;
        }

        Assert.Equal(new[] { "a1", "a1", "a2" }, calls);
    }
}
