/*
 * The signal check (14): once the ship is in, on runs three rounds of bars and the strong signal shows.
 */
using System.Linq;
using Xunit;

public class SignalTests
{
    /// <summary>
    /// The ship is in after 3 s; the rounds run about 2.1 s apart, with signal shown after the
    /// first two and signal1 and signal2 after the third.
    /// </summary>
    const string Play = "wait 3\ntap on\nwait 2.1\nshow signal\nwait 2.1\nshow signal\nwait 2.1\n"
            + "show signal1\nshow signal2\nwait 6.8\nshow \"Main Camera\"\nshow next\ntap next\n";

    [Fact]
    public void OnRunsThreeRoundsShowsTheSignalAndNextLeadsToTheWrenchTask()
    {
        var lines = PlayerRun.Run(14, Play);
        Assert.Equal(new[] { -6.25f, 1.5f, 0f }, PlayerRun.Pos(lines.Shown("signal", 0)));
        Assert.Equal(new[] { -4.02f, 1.5f, 0f }, PlayerRun.Pos(lines.Shown("signal", 1)));
        // One end line is printed per round.
        Assert.Equal(3, lines.Count(l => l == "end"));
        Assert.False(PlayerRun.Active(lines.Shown("signal1")));
        Assert.True(PlayerRun.Active(lines.Shown("signal2")));
        Assert.Equal("Camera size 6.22", PlayerRun.Component(lines.Shown("Main Camera"), "Camera"));
        Assert.Contains("android: ShowWin", lines);
        Assert.Equal(0.8f, PlayerRun.Scale(lines.Shown("next"))[0], 2);
        Assert.Equal("scene 13", lines.Last());
    }

    [Fact]
    public void ASecondPlaySetsTheMarkWhereTheFirstDid()
    {
        // load 14 replays the scene in the same process, so static state from the first play is
        // still present when the mark is set again; shows 2 and 3 belong to the second play.
        var lines = PlayerRun.Run(14, Play + "load 14\n" + Play);
        Assert.Equal(new[] { -6.25f, 1.5f, 0f }, PlayerRun.Pos(lines.Shown("signal", 2)));
        Assert.Equal(new[] { -4.02f, 1.5f, 0f }, PlayerRun.Pos(lines.Shown("signal", 3)));
    }

    [Fact]
    public void OnAnswersOnlyOnceAndOnlyAfterTheShipArrives()
    {
        // The tap at 1 s comes before the ship is in, and of the two taps at 3 s only the first
        // starts a round, which gives a single end.
        var lines = PlayerRun.Run(14, "wait 1\ntap on\nwait 2\ntap on\ntap on\nwait 2.1\nshow signal\n");
        Assert.Single(lines, l => l == "end");
        Assert.Equal(new[] { -6.25f, 1.5f, 0f }, PlayerRun.Pos(lines.Shown("signal")));
    }
}
