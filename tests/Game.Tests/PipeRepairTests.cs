/*
 * The pipe repair (12): the iron pipe goes in, the rod drills the hole, pipe1 and pipe2 follow.
 */
using System.Linq;
using Xunit;

public class PipeRepairTests
{
    [Fact]
    public void PipesInsertedAndHoleDrilledWinAndNextLeadsToTheSignal()
    {
        // The script drags the iron pipe onto shipCol, holds Btn for 8.3 s, lets go for 1 s, then
        // holds it 1 s more, showing the hole after each step; after that it drags pipe1 and then
        // pipe2 onto shipCol.
        var lines = PlayerRun.Run(12, "wait 4\ndrag ironpipe shipCol\nwait 4\nshow ironpipe\nshow controller\n"
            + "hold Btn 8.3\nshow hole\nwait 1\nshow hole\nhold Btn 1\nshow hole\nshow Btn\n"
            + "wait 9.5\nshow \"extension rod\"\nshow pipe2\ndrag pipe1 shipCol\nwait 4.2\nshow pipe1\ndrag pipe2 shipCol\nwait 11\n"
            + "show pipe2\nshow \"Main Camera\"\nshow next\ntap next\n");
        Assert.Equal(new[] { -5.08f, -4.48f, 0f }, PlayerRun.Pos(lines.Shown("ironpipe")));
        Assert.Equal(new[] { -0.17f, -3.29f, 0f }, PlayerRun.Pos(lines.Shown("controller")));
        // The hole grows while held, stands still while let go, and goes on with the next hold.
        float grown = PlayerRun.Scale(lines.Shown("hole", 0))[1];
        Assert.InRange(grown, 0.1f, 0.7f);
        Assert.Equal(grown, PlayerRun.Scale(lines.Shown("hole", 1))[1]);
        Assert.Equal(0.8f, PlayerRun.Scale(lines.Shown("hole", 2))[1], 2);
        Assert.Equal("tk2dButton off", PlayerRun.Component(lines.Shown("Btn"), "tk2dButton"));
        Assert.Equal(6.98f, PlayerRun.Pos(lines.Shown("extension rod"))[1], 2);
        // pipe2 is shown before it is dragged, so show 0 is its half-scale state; Shown without an
        // index takes its last show line, the one after the drag.
        Assert.Equal(0.5f, PlayerRun.Scale(lines.Shown("pipe2", 0))[0], 2);
        Assert.Equal(new[] { -5.08f, -6.49f, 0f }, PlayerRun.Pos(lines.Shown("pipe1")));
        Assert.Equal(new[] { -5.08f, -2.53f, 0f }, PlayerRun.Pos(lines.Shown("pipe2")));
        // The camera's component text ends in its size, and it is parsed with the invariant
        // culture so the decimal point reads the same on any machine.
        Assert.True(float.Parse(PlayerRun.Component(lines.Shown("Main Camera"), "Camera").Split(' ').Last(),
            System.Globalization.CultureInfo.InvariantCulture) > 6.2f);
        Assert.Contains("android: ShowWin", lines);
        Assert.Equal(0.8f, PlayerRun.Scale(lines.Shown("next"))[0], 2);
        Assert.Equal("scene 14", lines.Last());
    }

    [Fact]
    public void IronPipeLetGoOffShipColSpringsBackAndBtnWaitsForTheController()
    {
        // Btn is held before the controller is in place, so the extension rod keeps the y it has
        // in the winning run; the pipe is then dropped at 0,-2, away from shipCol.
        var lines = PlayerRun.Run(12, "wait 4\nhold Btn 1\nshow \"extension rod\"\ndrag ironpipe 0,-2\nshow ironpipe\n");
        Assert.Equal(6.98f, PlayerRun.Pos(lines.Shown("extension rod"))[1], 2);
        string pipe = lines.Shown("ironpipe");
        Assert.Equal(new[] { -1.5f, 0.5f, 0f }, PlayerRun.Pos(pipe));
        // The drag component stays attached, so the pipe can be picked up again, and no end*******
        // line follows the miss.
        Assert.Equal("PipeDrag", PlayerRun.Component(pipe, "PipeDrag"));
        Assert.DoesNotContain("end*******", lines);
    }
}
