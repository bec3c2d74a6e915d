/*
 * The drill site (6): the drill down and sideways, the pop-up's buttons in order, the pump, the
 * tanker, and the end offline or with the rate-us box online.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class DrillSiteTests
{
    /// <summary>
    /// hole1 is shown before and after the DownBtn hold, then LeftBtn drills hole2.
    /// </summary>
    const string Drill = "wait 3.1\nshow hole1\nhold DownBtn 5.1\nshow hole1\nhold LeftBtn 5.1\nshow hole2\nwait 13.2\n";

    const string Buttons = "tap btn1\ntap btn2\ntap btn3\ntap btn4\ntap btn5\ntap btn6\ntap btn7\ntap btn8\ntap btn9\nshow \"pop up\"\ntap btn10\n";

    const string Pump = "wait 1.8\ntap on\nwait 15.7\nshow tanker\ntap valve\nwait 4\nshow oil\nwait 12\nshow next\nshow rateUsBox\n";

    [Fact]
    public void RigDrillsThenButtonsPumpAndTankerEndWithNextOffline()
    {
        List<string> lines = PlayerRun.Run(6, Drill + "tap btn2\n" + Buttons + Pump + "tap next\n");
        Assert.Equal(0f, PlayerRun.Scale(lines.Shown("hole1", 0))[1]);
        // Precision 2 compares to two decimals, so hole1 must be full after the 5.1 s hold, having
        // started at 0.
        Assert.Equal(1f, PlayerRun.Scale(lines.Shown("hole1", 1))[1], 2);
        Assert.True(PlayerRun.Scale(lines.Shown("hole2"))[1] > 0.5f);
        // btn2 tapped before btn1 counts for nothing: the tenth tap finishes.
        Assert.True(lines.IndexOf("finishd") > lines.IndexOf(lines.Shown("pop up")));
        // Filtered to these four kinds of line, exactly one of each must appear, in this order.
        Assert.Equal(new[] { "finishd", "zoomed out", "zoomed in", "scene out" },
            lines.Where(l => l == "finishd" || l.StartsWith("zoomed") || l == "scene out").ToArray());
        Assert.Equal(-5.37f, PlayerRun.Pos(lines.Shown("tanker"))[0], 2);
        Assert.Equal("ParticleSystem playing", PlayerRun.Component(lines.Shown("oil"), "ParticleSystem"));
        Assert.Equal("tk2dButton", PlayerRun.Component(lines.Shown("next"), "tk2dButton"));
        // Offline the rate-us box stays inactive, and next stays on and loads scene 7.
        Assert.False(PlayerRun.Active(lines.Shown("rateUsBox")));
        Assert.Equal("scene 7", lines[lines.Count - 1]);
    }

    [Fact]
    public void OnlineFirstFinishShowsRateUsWhoseButtonGoesOnAndNextLaunchStartsCraneSound()
    {
        // A prefs file of its own, so the flag the first run writes is read by the second run and
        // by no other test.
        string prefs = Path.Combine(Path.GetTempPath(), "prefs-drill-" + System.Guid.NewGuid().ToString("N") + ".txt");
        // UNITY_OFFLINE set to 0 plays online; both runs share the same UNITY_PREFS path.
        List<string> lines = PlayerRun.Run(6, Drill + Buttons + Pump + "tap next\ntap later\n",
            ("UNITY_OFFLINE", "0"), ("UNITY_PREFS", prefs));
        Assert.True(PlayerRun.Active(lines.Shown("rateUsBox")));
        Assert.Equal("tk2dButton off", PlayerRun.Component(lines.Shown("next"), "tk2dButton"));
        // The saved flag appears in the prefs file as its name, a tab and the value 1.
        Assert.Contains("rateUsCheck\t1", File.ReadAllLines(prefs));
        // next does nothing while the box shows; the box's button goes on.
        Assert.Equal("scene 7", lines[lines.Count - 1]);

        // A second launch on the same prefs: the flag saved by the first run starts the crane
        // sound within 0.1 s.
        lines = PlayerRun.Run(6, "wait 0.1\nshow cranesound\n", ("UNITY_OFFLINE", "0"), ("UNITY_PREFS", prefs));
        Assert.Equal("AudioSource playing", PlayerRun.Component(lines.Shown("cranesound"), "AudioSource"));
        File.Delete(prefs);
    }

    [Fact]
    public void LettingGoOfDownBtnHoldsTheRodAndHoleUntilPressedAgain()
    {
        List<string> lines = PlayerRun.Run(6, @"wait 3.1
hold DownBtn 2
show crusheCol
show hole1
wait 2
show crusheCol
show hole1
show drills2
show LeftBtn
hold DownBtn 5.1
show LeftBtn
");
        // Identical show lines before and after the 2 s pause mean nothing moved while DownBtn was
        // let go.
        Assert.Equal(lines.Shown("crusheCol", 0), lines.Shown("crusheCol", 1));
        Assert.Equal(lines.Shown("hole1", 0), lines.Shown("hole1", 1));
        Assert.True(PlayerRun.Scale(lines.Shown("hole1", 1))[1] > 0f);
        Assert.Equal("ParticleSystem stopped", PlayerRun.Component(lines.Shown("drills2"), "ParticleSystem"));
        // LeftBtn stays off until the further DownBtn hold finishes the hole.
        Assert.Equal("tk2dButton off", PlayerRun.Component(lines.Shown("LeftBtn", 0), "tk2dButton"));
        Assert.Equal("tk2dButton", PlayerRun.Component(lines.Shown("LeftBtn", 1), "tk2dButton"));
    }
}
