/*
 * The ship run (11): the camera carries the ship to x -47 past stones in two lanes.
 */
using System.Linq;
using Xunit;

public class ShipTests
{
    [Fact]
    public void DodgingEveryStoneWinsAndNextLeadsToThePipeRepair()
    {
        var lines = PlayerRun.Run(11, "tap UpBtn\nwait 10\ntap DownBtn\nwait 10\ntap UpBtn\nwait 10\ntap DownBtn\nwait 19\n"
            + "show ship\nshow controller\nshow DownBtn\nshow next\ntap next\n");
        Assert.DoesNotContain("end*******", lines);
        Assert.Equal(-47.33f, PlayerRun.Pos(lines.Shown("ship"))[0], 2);
        Assert.Equal(new[] { -0.4f, -5.92f, 0f }, PlayerRun.Pos(lines.Shown("controller")));
        Assert.Equal("tk2dButton off", PlayerRun.Component(lines.Shown("DownBtn"), "tk2dButton"));
        string next = lines.Shown("next");
        Assert.Equal(0.8f, PlayerRun.Scale(next)[0], 2);
        Assert.Equal("LeftArrowEffect", PlayerRun.Component(next, "LeftArrowEffect"));
        // The arrow effect swings next right of x 4 and brings it forward to z 1.
        Assert.InRange(PlayerRun.Pos(next)[0], 4.01f, 4.2f);
        Assert.InRange(PlayerRun.Pos(next)[2], 0.01f, 1f);
        Assert.Equal("scene 12", lines.Last());
    }

    [Fact]
    public void AStoneInTheShipsLaneEndsTheRunForGoodAndReplayRestartsIt()
    {
        // The ship starts in the lower lane, where the first stone lies at x -8.
        var lines = PlayerRun.Run(11, "wait 7.5\nshow retro\nshow levelfail\nshow shipsound\nshow DownBtn\nshow UpBtn\nshow replay\n"
            + "show \"Main Camera\"\nwait 42\nshow \"Main Camera\"\nshow next\ntap replay\n");
        Assert.Contains("end*******", lines);
        Assert.Equal("AudioSource playing", PlayerRun.Component(lines.Shown("retro"), "AudioSource"));
        Assert.Equal("AudioSource playing", PlayerRun.Component(lines.Shown("levelfail"), "AudioSource"));
        Assert.Equal("AudioSource stopped", PlayerRun.Component(lines.Shown("shipsound"), "AudioSource"));
        Assert.Equal("tk2dButton off", PlayerRun.Component(lines.Shown("DownBtn"), "tk2dButton"));
        Assert.Equal("tk2dButton off", PlayerRun.Component(lines.Shown("UpBtn"), "tk2dButton"));
        Assert.Equal(1f, PlayerRun.Scale(lines.Shown("replay"))[0], 2);
        // The stopped camera never reaches its end, so no win follows.
        Assert.Equal(PlayerRun.Pos(lines.Shown("Main Camera", 0)), PlayerRun.Pos(lines.Shown("Main Camera", 1)));
        Assert.Equal(0f, PlayerRun.Scale(lines.Shown("next"))[0]);
        Assert.Equal("scene 11", lines.Last());
    }
}
