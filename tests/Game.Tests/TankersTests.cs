/*
 * The oil filling (8), the single valve (9) and the final scene (10).
 */
using System.Linq;
using Xunit;

public class TankersTests
{
    [Fact]
    public void ThreeValvesFillTheTankAndShowWin()
    {
        // The tanker and the camera arrive at 5 s; the first valve turns for 1.8 s and fills for
        // about 5.6 s, then the camera moves on for 2 s.
        var lines = PlayerRun.Run(8, "wait 5.1\ntap valve1\nwait 9.5\nshow crude_oil\nshow \"Main Camera\"\ntap valve2\nwait 2\n"
            + "show oil2\nshow light\nshow steam\nwait 4\ntap valve3\nwait 2.6\nshow next\ntap next\n");
        Assert.Contains("dimensions (413.00, 545.00)", lines.Shown("crude_oil"));
        Assert.Equal(4.8f, PlayerRun.Pos(lines.Shown("Main Camera"))[0], 2);
        Assert.Equal("ParticleSystem playing", PlayerRun.Component(lines.Shown("oil2"), "ParticleSystem"));
        Assert.Equal("Animator", PlayerRun.Component(lines.Shown("light"), "Animator"));
        Assert.Equal("AudioSource playing", PlayerRun.Component(lines.Shown("steam"), "AudioSource"));
        Assert.Contains("android: ShowWin", lines);
        Assert.Equal(0.8f, PlayerRun.Scale(lines.Shown("next"))[0], 2);
        Assert.Equal("scene 9", lines.Last());
    }

    [Fact]
    public void TheSecondValveDoesNothingBeforeTheFirst()
    {
        var lines = PlayerRun.Run(8, "wait 5.1\ntap valve2\nwait 1\nshow valve2\nwait 1.5\nshow light\nshow valve1\n");
        Assert.Equal(0f, PlayerRun.Angle(lines.Shown("valve2")));
        Assert.Equal("Animator off", PlayerRun.Component(lines.Shown("light"), "Animator"));
        Assert.Equal("tk2dButton", PlayerRun.Component(lines.Shown("valve1"), "tk2dButton"));
    }

    [Fact]
    public void TheSingleValveRunsOilThenShowsNext()
    {
        var lines = PlayerRun.Run(9, "wait 3.1\ntap valve\nwait 2\nshow oil\nwait 4.8\nshow oil\nshow next\ntap next\n");
        Assert.Equal("ParticleSystem playing", PlayerRun.Component(lines.Shown("oil", 0), "ParticleSystem"));
        Assert.Equal("ParticleSystem stopped", PlayerRun.Component(lines.Shown("oil", 1), "ParticleSystem"));
        Assert.Equal(0.8f, PlayerRun.Scale(lines.Shown("next"))[0], 2);
        Assert.Equal("scene 10", lines.Last());
    }

    [Fact]
    public void TheFinalSceneLeadsHomeOrToTheLevelSelect()
    {
        // The cars drive in for about 7.3 s, the buttons land 1.1 s later, the cars drive on for 5 s.
        var lines = PlayerRun.Run(10, "wait 8\nshow cars\nwait 6\nshow home\nshow replay\nshow cars\ntap home\nload 10\ntap replay\n");
        Assert.Equal(14.66f, PlayerRun.Pos(lines.Shown("cars", 0))[0], 2);
        Assert.Equal(8.66f, PlayerRun.Pos(lines.Shown("home"))[0], 2);
        Assert.Equal(8.66f, PlayerRun.Pos(lines.Shown("replay"))[0], 2);
        Assert.Equal(24.62f, PlayerRun.Pos(lines.Shown("cars", 1))[0], 2);
        Assert.Equal(new[] { "scene 10", "scene 0", "scene 10", "scene 1" }, lines.Where(l => l.StartsWith("scene ")).ToArray());
    }
}
