/*
 * Checks Tweener.Interpolation over every EaseType member. Each ease must map 0 to 0 and 1 to 1 to
 * five decimal places, and EaseInOutSpecial must rise above 1 somewhere in between.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

[Collection("Engine")]
public class TweenerTests
{
    public static IEnumerable<object[]> EaseTypes()
    {
        return Enum.GetValues(typeof(Tweener.EaseType)).Cast<object>().Select(ease => new[] { ease });
    }

    [Theory]
    [MemberData(nameof(EaseTypes))]
    public void EveryEaseRunsFromZeroToOne(Tweener.EaseType ease)
    {
        Assert.Equal(0f, Tweener.Interpolation(0f, ease), 5);
        Assert.Equal(1f, Tweener.Interpolation(1f, ease), 5);
    }

    [Fact]
    public void SpecialEaseOvershootsBeforeSettling()
    {
        // Samples from 0.01 to 0.99, leaving out the endpoints.
        float highest = Enumerable.Range(1, 99).Max(i => Tweener.Interpolation(i / 100f, Tweener.EaseType.EaseInOutSpecial));

        Assert.True(highest > 1f, "highest value " + highest);
    }
}
