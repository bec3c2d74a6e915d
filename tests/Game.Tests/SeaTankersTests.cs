/*
 * The sea chain's tanker fill (15) and valve task (16), on to the tanker road (7).
 */
using System.Collections.Generic;
using Xunit;

public class SeaTankersTests
{
    static void AtX(string line, float x, float within = 0.02f)
    {
        Assert.True(System.Math.Abs(PlayerRun.Pos(line)[0] - x) < within, line);
    }

    [Fact]
    public void TankerFillPlaysToValveTask()
    {
        List<string> lines = PlayerRun.Run(15, "wait 3\nshow tanker\nwait 8.1\nshow tanker\nshow \"Main Camera\"\n"
            + "tap lid\nwait 3.8\nshow tanker\nshow pipe\ntap valve\nwait 2.6\ntap next\n");

        // In at -5.8, carried 4.8 along by the camera, and left there as the camera goes back.
        AtX(lines.Shown("tanker", 0), -5.8f, 0.1f);
        AtX(lines.Shown("tanker", 1), -1f);
        AtX(lines.Shown("Main Camera"), -4.8f);
        AtX(lines.Shown("tanker", 2), 4.13f);
        Assert.Equal(1f, PlayerRun.Scale(lines.Shown("pipe"))[0], 2);
        Assert.Contains("scene 16", lines);
    }

    [Fact]
    public void LidAndValveWaitTheirTurn()
    {
        // The lid before the tanker is left, the valve before the pipe is in.
        List<string> lines = PlayerRun.Run(15, "tap lid\ntap valve\nwait 11.1\ntap valve\nwait 2.6\nshow lid\nshow next\n");

        Assert.Equal(-1.4f, PlayerRun.Pos(lines.Shown("lid"))[1], 2);
        Assert.Equal(0f, PlayerRun.Scale(lines.Shown("next"))[0]);
    }

    [Fact]
    public void ValveTaskPlaysToTankerRoadOnRoad2()
    {
        List<string> lines = PlayerRun.Run(16, "tap valve\nwait 2\nshow oil\nwait 2.6\nshow oil\nshow next\nwait 1\nshow oil\n"
            + "tap next\nwait 0.1\nshow road\n");

        // 3 s of oil from the end of the valve's turns, then next.
        Assert.Equal("ParticleSystem playing", PlayerRun.Component(lines.Shown("oil", 1), "ParticleSystem"));
        Assert.Equal(0f, PlayerRun.Scale(lines.Shown("next"))[0]);
        Assert.Equal("ParticleSystem stopped", PlayerRun.Component(lines.Shown("oil", 2), "ParticleSystem"));
        Assert.Contains("scene 7", lines);
        Assert.EndsWith(" sprite road2", PlayerRun.Component(lines.Shown("road"), "SpriteRenderer"));
    }
}
