/*
 * The tanker road (7): the tanker drives in, rides with the camera to the factory and dodges the
 * cars by changing lanes; a car met in its lane ends the run.
 */
using System.Linq;
using Xunit;

public class TankerRoadTests
{
    [Fact]
    public void ARunThatDodgesEveryCarReachesTheFactory()
    {
        // The controls come at 6 s; a "car_" car passes the upper lane at about 17 s, "car"
        // cars the lower one at 7.5, 13 and 19 s.
        var lines = PlayerRun.Run(7, "wait 6.5\nshow road\nshow DownBtn\nwait 9.5\ntap DownBtn\nwait 2.2\ntap UpBtn\nwait 10\n"
            + "show \"Main Camera\"\nshow tanker\nshow next\nshow UpBtn\ntap next\n");
        Assert.Contains("sprite s7/road", lines.Shown("road"));
        Assert.Equal("tk2dButton", PlayerRun.Component(lines.Shown("DownBtn"), "tk2dButton"));
        Assert.DoesNotContain("end*******", lines);
        // The cars that passed end at the road's end.
        Assert.Equal(2, lines.Count(l => l == "car collision*******"));
        Assert.Equal(28.8f, PlayerRun.Pos(lines.Shown("Main Camera"))[0], 2);
        Assert.Equal(new[] { 24.1f, -1.18f }, PlayerRun.Pos(lines.Shown("tanker")).Take(2).Select(v => (float)System.Math.Round(v, 2)));
        Assert.Equal(0.8f, PlayerRun.Scale(lines.Shown("next"))[0], 2);
        Assert.Equal("tk2dButton off", PlayerRun.Component(lines.Shown("UpBtn"), "tk2dButton"));
        Assert.Equal("scene 8", lines.Last());
    }

    [Fact]
    public void ALandPlayAfterASeaPlayDrivesTheLandRoad()
    {
        // The valve task ends the sea chain; the final scene's replay leads to land from the level select.
        var lines = PlayerRun.Run(16, "tap valve\nwait 5\ntap next\nwait 0.1\nshow road\nload 10\ntap replay\nwait 2\ntap land\nwait 4.3\nload 7\nwait 0.1\nshow road\n");
        Assert.Contains("sprite road2", lines.Shown("road", 0));
        Assert.Contains("scene 2", lines);
        Assert.Contains("sprite s7/road", lines.Shown("road", 1));
    }

    [Fact]
    public void ACarMetInTheTankersLaneEndsTheRun()
    {
        // In the lower lane the tanker meets the first car at about 7.5 s.
        var lines = PlayerRun.Run(7, "wait 6.5\ntap DownBtn\nwait 2\nshow tanker\nshow levelfail\nshow replay\nshow DownBtn\nwait 1\nshow tanker\ntap replay\n");
        Assert.Contains("end*******", lines);
        Assert.Equal(-2.18f, PlayerRun.Pos(lines.Shown("tanker"))[1], 2);
        Assert.Equal(PlayerRun.Pos(lines.Shown("tanker", 0))[0], PlayerRun.Pos(lines.Shown("tanker", 1))[0]);
        Assert.Equal("AudioSource playing", PlayerRun.Component(lines.Shown("levelfail"), "AudioSource"));
        Assert.Equal(1f, PlayerRun.Scale(lines.Shown("replay"))[0], 2);
        Assert.Equal("tk2dButton off", PlayerRun.Component(lines.Shown("DownBtn"), "tk2dButton"));
        Assert.Equal("scene 7", lines.Last());
    }

    [Fact]
    public void TheLanesCannotChangeWhileTheTankerDrivesIn()
    {
        var lines = PlayerRun.Run(7, "wait 2\ntap DownBtn\nwait 0.1\nshow tanker\n");
        Assert.Equal(-1.18f, PlayerRun.Pos(lines.Shown("tanker"))[1], 2);
    }

    [Fact]
    public void TheUpperLaneMeetsTheOtherCars()
    {
        // Staying up, the tanker meets the first "car_" car at about 17 s.
        var lines = PlayerRun.Run(7, "wait 17.6\nshow levelfail\n");
        Assert.Contains("end*******", lines);
        Assert.Equal("AudioSource playing", PlayerRun.Component(lines.Shown("levelfail"), "AudioSource"));
    }
}
