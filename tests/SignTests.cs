/*
 * The tests build each sign script with its Inspector fields set, advance simulated time with
 * Host.Run, and compare the lamps, read by Lights and Steps as colour runs, against the expected
 * sequence. Most checks are sampled a fraction of a step after each step boundary, so a timing
 * change of less than a step still changes the strings.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SignTests : SceneTest
{
    // Starts the scene's script with its Inspector fields set, and runs its first frame.
    static T Open<T>(System.Action<T> inspector) where T : MonoBehaviour, new()
    {
        // The inspector callback runs before Host.Frame, so the script's first frame already sees
        // its fields set.
        var script = Make<T>(typeof(T).Name);
        inspector(script);
        Host.Frame();
        return script;
    }

    [Fact]
    public void ArrowRightLightsItsPatternInHalfSecondStepsAndLoops()
    {
        var first = Lamps<Image>("Arrow", 25);
        Open<Arrow>(a => a.first = first).Right();
        // Samples fall at 0.6, 1.1, 1.6 and so on, 0.1 s after each half-second mark; the seventh
        // equals the first, so the loop is five lit steps and one blank.
        Assert.Equal(new[] { "y1-5", "y1-10", "y6-15", "y11-15", "y1 y6 y11-16", "", "y1-5" },
            Steps(first, 0.6, 0.5, 7));
    }

    [Fact]
    public void ArrowLeftStopsRightAndClearsTheBoard()
    {
        var first = Lamps<Image>("Arrow", 25);
        var arrow = Open<Arrow>(a => a.first = first);
        arrow.Right();
        // At 1.1 s Right is mid-loop, showing y1-10.
        Host.Run(1.1);
        arrow.Left();
        // Left clears the board at once, before any frame runs.
        Assert.Equal("", Lights(first));
        // Left's first sample at 0.45 s is still blank, and the eighth repeats the second, so its
        // loop is five lit steps and one blank.
        Assert.Equal(new[] { "", "y12-13 y22-24", "y7-8 y12-13 y16 y20-24", "y2-3 y7-8 y16-21", "y2-3 y17-19",
            "y2-3 y6 y16-19 y22", "", "y12-13 y22-24" }, Steps(first, 0.45, 0.5, 8));
    }

    [Theory]
    [InlineData("Siren1", new[] { "r1-25", "b31-55", "r1-25", "b31-55" })]
    [InlineData("Siren2", new[] { "r1-25", "", "r1-25", "b31-55", "", "b31-55", "r1-25" })]
    [InlineData("Siren3", new[] { "r1-5", "r1-10", "r1-15", "r1-20", "r1-25", "b31-55", "b36-55",
        "b41-55", "b46-55", "b51-55", "", "r1-5" })]
    [InlineData("Siren4", new[] { "b51-55", "b46-55", "b41-55", "b36-55", "b31-55", "r1-25", "r1-20",
        "r1-15", "r1-10", "r1-5", "", "b51-55" })]
    public void SirenPatternsRunInFifthSecondStepsAndLoop(string button, string[] expected)
    {
        var lamps = Lamps<Image>("I", 56);
        // The inspector callback sets nothing, so the script reaches lamps I1 to I55 without
        // Inspector fields.
        var siren = Open<Siren>(s => { });
        // Each row's button name picks the public method of that name by reflection, as a click
        // would.
        typeof(Siren).GetMethod(button).Invoke(siren, null);
        Assert.Equal(expected, Steps(lamps, 0.3, 0.2, expected.Length));
    }

    [Fact]
    public void NewSirenPatternStopsTheOld()
    {
        var lamps = Lamps<Image>("I", 56);
        var siren = Open<Siren>(s => { });
        siren.Siren1();
        Host.Run(0.3);
        // Switched 0.3 s into Siren1; the blank at 0.1 s and r1-5 at 0.3 s show Siren3 starts its
        // own timing from the switch.
        siren.Siren3();
        Assert.Equal(new[] { "", "r1-5", "r1-10" }, Steps(lamps, 0.1, 0.2, 3));
    }

    [Fact]
    public void StopSignLightsOneByOneThenBlinksInATwoSecondLoop()
    {
        var texts = Lamps<Text>("Stop", 5);
        Open<Help>(h => h.stopText = texts);
        // The twelfth sample repeats the first, so the build-up and the four blinks form one loop.
        Assert.Equal(new[] { "y1", "y1-2", "y1-3", "y1-4", "", "y1-4", "", "y1-4", "", "y1-4", "", "y1" },
            Steps(texts, 0.3, 0.2, 12));
    }

    [Fact]
    public void SlowDownSignLightsBothGroupsThenFlashesInALoop()
    {
        var texts = Lamps<Text>("Slow", 9);
        Open<SlowDown>(s => s.stopText = texts);
        Assert.Equal(new[] { "y1", "y1-2", "y1-3", "y1-4", "", "y5", "y5-6", "y5-7", "y5-8", "", "y1-4", "y1-4",
            "", "y5-8", "y5-8", "", "y1" }, Steps(texts, 0.3, 0.2, 17));
        // Lights reads a hidden lamp as dark, so these two checks show the groups are switched by
        // hiding, not by colour.
        Assert.True(texts[1].gameObject.activeSelf);
        Assert.False(texts[5].gameObject.activeSelf);
    }

    [Fact]
    public void SosFlashesThreeQuickThreeSlowThreeQuickThenShowsTheText()
    {
        var image = Make<Image>("SosImage");
        var text = Make<Text>("SosText");
        text.gameObject.SetActive(false);
        Open<Sos>(s => { s.sosImage = image; s.sosText = text; });
        // (time, image lit, text shown)
        var expected = new (double, bool, bool)[]
        {
            (0.5, true, false), (0.9, false, false), (1.3, true, false), (1.7, false, false),
            (2.1, true, false), (2.5, false, false), (3.5, true, false), (4.5, false, false),
            (7.5, true, false), (8.5, false, false), (9.5, false, false), (9.9, true, false),
            (11.5, true, false), (11.9, false, true), (13.7, false, true), (13.9, false, false),
            (14.3, true, false),
        };
        double now = 0.02;
        foreach (var (time, lit, shown) in expected)
        {
            // Running only the gap to the next time keeps every check at its listed absolute time,
            // counted from now's start value.
            Host.Run(time - now);
            now = time;
            // Time is part of both tuples, so a failure names its checkpoint.
            Assert.Equal((time, lit, shown), (time, image.color.Equals(Color.white), text.gameObject.activeSelf));
        }
    }

    [Fact]
    public void RideWavesTheChosenHandOnlyBetweenMinusAndPlus45Degrees()
    {
        var right = Make<Image>("RightHand");
        var left = Make<Image>("LeftHand");
        var ride = Open<Ride>(r =>
        {
            r.rightHand = right; r.leftHand = left;
            r.rightImage = right.transform; r.leftImage = left.transform;
            r.transform.localPosition = new Vector3(100, 200, 0); // the script's object off the origin
        });
        ride.Right();
        Assert.True(right.gameObject.activeSelf);
        Assert.False(left.gameObject.activeSelf);
        // Right snaps the chosen hand to -45 at once.
        Assert.Equal(-45, right.transform.eulerAngles.z);
        Host.Run(1.8);
        // 90 degrees in 1.8 s is 50 degrees a second.
        Assert.Equal(new Vector3(0, 0, 45), right.transform.eulerAngles);
        Host.Run(1.8);
        Assert.Equal(-45, right.transform.eulerAngles.z);
        Host.Frame();
        // One frame turns it one degree.
        Assert.Equal(-44, right.transform.eulerAngles.z);

        ride.Left();
        Host.Run(1.8);
        Assert.False(right.gameObject.activeSelf);
        Assert.True(left.gameObject.activeSelf);
        // The hidden right hand keeps the angle it stopped at.
        Assert.Equal(-44, right.transform.eulerAngles.z);
        Assert.Equal(45, left.transform.eulerAngles.z);

        // Back to the right hand, which stopped at -44: its wave starts again from -45.
        ride.Right();
        Assert.Equal(-45, right.transform.eulerAngles.z);
    }
}
