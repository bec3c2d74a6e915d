/*
 * The crane site (3): the driller, the digger, the mixer truck and the pipes, played through the
 * Player.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class CraneSiteTests
{
    /// <summary>
    /// One full play: each show sits right after the hold or wait whose result it checks, so moving
    /// a wait changes what the asserts read.
    /// </summary>
    const string Play = "wait 3.1\nhold RightBtn 3.1\nhold DownBtn 2.1\nshow Btn\nhold Btn 4.1\nshow hole\nwait 8.1\nshow digger\n"
            + "hold RightBtn 3.1\nhold DownBtn 5.1\nshow bighole\nwait 12.6\ntap Btn\nwait 14.1\nshow bighole\nshow concrete\nshow digger\n"
            + "hold DownBtn 5.1\nshow cementhole\nwait 10.5\nshow controller\ndrag pipe1 pipeCol\nwait 4.2\nshow \"Main Camera\"\nwait 4.9\nshow pipe1\n"
            + "drag pipe2 pipeCol\nwait 9.1\nshow pipe2\nwait 0.7\ntap next\n";

    [Fact]
    public void DrillDigPourDigAndSinkBothPipesLeadToTheRepair()
    {
        List<string> lines = PlayerRun.Run(3, Play);
        Assert.Equal("tk2dButton", PlayerRun.Component(lines.Shown("Btn"), "tk2dButton"));
        Assert.Equal(1f, PlayerRun.Scale(lines.Shown("hole"))[1]);
        Assert.Equal(new[] { 3.39f, 2.32f, 0f }, PlayerRun.Pos(lines.Shown("digger", 0)));
        // The first dig has begun the big hole by the time the rod is down, and it goes on to full depth.
        float dug = PlayerRun.Scale(lines.Shown("bighole", 0))[1];
        // The first bighole show follows the 5.1 s DownBtn hold and must be part grown; the
        // second, after the Btn tap and 14.1 s of waiting, must be full.
        Assert.True(dug > 0f && dug < 1f, "bighole " + dug);
        Assert.Equal(1f, PlayerRun.Scale(lines.Shown("bighole", 1))[1]);
        Assert.Equal(1f, PlayerRun.Scale(lines.Shown("concrete"))[1]);
        Assert.Equal(0.44f, PlayerRun.Pos(lines.Shown("digger", 1))[0]);
        Assert.True(PlayerRun.Scale(lines.Shown("cementhole"))[1] > 0f);
        Assert.Equal(-12f, PlayerRun.Pos(lines.Shown("controller"))[1]);
        Assert.Equal(new[] { -0.04f, -6.38f, 0f }, PlayerRun.Pos(lines.Shown("pipe1")));
        Assert.Equal(-1.25f, PlayerRun.Pos(lines.Shown("Main Camera"))[1]);
        Assert.Equal(new[] { -0.04f, -2.4f, 0f }, PlayerRun.Pos(lines.Shown("pipe2")));
        Assert.Equal(1, lines.Count(l => l == "android: ShowWin"));
        Assert.Equal("scene 4", lines.Last());
    }

    [Fact]
    public void ASecondVisitPlaysToTheRepairAgain()
    {
        // load 3 reloads the crane site after the first play; the second play must again reach
        // scene 4 with no exception line.
        List<string> lines = PlayerRun.Run(3, Play + "load 3\n" + Play);
        Assert.DoesNotContain(lines, l => l.StartsWith("exception: "));
        Assert.Equal(new[] { "scene 3", "scene 4", "scene 3", "scene 4" }, lines.Where(l => l == "scene 3" || l == "scene 4"));
    }

    [Fact]
    public void APipeLetGoOffPipeColSpringsBackAndOnlyTheCurrentPipeMoves()
    {
        // pipe2 is tapped while only pipe1 may move, then pipe1 is dropped at (-3.5, -2), off
        // pipeCol, before a second drag puts it on pipeCol.
        List<string> lines = PlayerRun.Run(3, "send s2 showPipes\nwait 0.9\ntap pipe2\ndrag pipe1 -3.5,-2\nshow pipe1\ndrag pipe1 pipeCol\nshow pipe1\n");
        Assert.Contains("cannot touch: pipe2", lines);
        string back = lines.Shown("pipe1", 0);
        // Let go off pipeCol, pipe1 is shown back at (-3.5, 1.5) still carrying s2_drag; once on
        // pipeCol it loses s2_drag.
        Assert.Equal(new[] { -3.5f, 1.5f, 0f }, PlayerRun.Pos(back));
        Assert.Equal("s2_drag", PlayerRun.Component(back, "s2_drag"));
        Assert.DoesNotContain("s2_drag", lines.Shown("pipe1", 1));
    }

    [Fact]
    public void ReleasingTheDrillersButtonsPausesEachMoveAndHoldingAgainGoesOn()
    {
        List<string> lines = PlayerRun.Run(3, "wait 3.1\nhold RightBtn 1.5\nwait 1\nshow driller\nhold RightBtn 3.1\nshow DownBtn\n"
            + "hold DownBtn 2.1\nhold Btn 2\nwait 1\nshow hole\nhold Btn 4.1\nshow hole\nshow Btn\n");
        float x = PlayerRun.Pos(lines.Shown("driller"))[0];
        // Held 1.5 s and then 3.1 s with a 1 s release between, the driller ends between 2.2 and
        // 2.5 only if the release added no travel.
        Assert.True(x > 2.2f && x < 2.5f, "driller at " + x);
        Assert.Equal("tk2dButton", PlayerRun.Component(lines.Shown("DownBtn"), "tk2dButton"));
        // Precision 1 passes any height from 0.45 to 0.55: about half grown after 2 held seconds,
        // with the 1 s pause adding nothing.
        Assert.Equal(0.5f, PlayerRun.Scale(lines.Shown("hole", 0))[1], 1);
        Assert.Equal(1f, PlayerRun.Scale(lines.Shown("hole", 1))[1]);
        Assert.Equal("tk2dButton off", PlayerRun.Component(lines.Shown("Btn"), "tk2dButton"));
    }

    [Fact]
    public void TheBigHoleGrowsOnlyOnceTheCrusherReachesColAndTheRodStopsOnRelease()
    {
        List<string> lines = PlayerRun.Run(3, "send s2 diggingCrane\nwait 3.1\nhold RightBtn 3.1\nhold DownBtn 2\nwait 1\nshow \"extension rod\"\nshow bighole\n"
            + "hold DownBtn 5.1\nshow bighole\n");
        // The expected height above 2.32 is 4.69 - 2 * 6.26 / 5 = 2.186, a linear 6.26 drop over 5
        // s cut off after 2 s; precision 1 compares it as 2.2.
        Assert.Equal(4.69f - 2f * 6.26f / 5f, PlayerRun.Pos(lines.Shown("extension rod"))[1] - 2.32f, 1);
        // The crusher has not reached col within the 2 s hold, so bighole is still at 0 until the
        // longer hold.
        Assert.Equal(0f, PlayerRun.Scale(lines.Shown("bighole", 0))[1]);
        Assert.True(PlayerRun.Scale(lines.Shown("bighole", 1))[1] > 0f);
        Assert.Contains("end2", lines);
    }
}
