/*
 * The tanker valve (5): the tanker fills, drives off and back, and the second turn ends the scene.
 */
using System.Collections.Generic;
using Xunit;

public class TankerValveTests
{
    [Fact]
    public void ValveFillsTankerWhichDrivesOffAndBackThenSecondTurnShowsNext()
    {
        List<string> lines = PlayerRun.Run(5, @"wait 3.1
tap valve
wait 4.5
show oil
wait 0.6
show oil
tap valve
wait 1.5
show tanker
show txt
wait 4.6
tap valve
wait 2.8
show txt
show next
tap next
");
        Assert.Equal("ParticleSystem playing", PlayerRun.Component(lines.Shown("oil", 0), "ParticleSystem"));
        Assert.Equal("ParticleSystem stopped", PlayerRun.Component(lines.Shown("oil", 1), "ParticleSystem"));
        // The tap while the tanker drives off turns nothing: no text yet, and the next tap shows it.
        Assert.True(PlayerRun.Pos(lines.Shown("tanker"))[0] < -6f);
        Assert.Equal(0f, PlayerRun.Scale(lines.Shown("txt", 0))[0]);
        Assert.Equal(1f, PlayerRun.Scale(lines.Shown("txt", 1))[0], 2);
        Assert.Equal(0.8f, PlayerRun.Scale(lines.Shown("next"))[0], 2);
        Assert.Equal("scene 6", lines[lines.Count - 1]);
    }
}
