/*
 * The nail site (2) played through the Player: six holes drilled, six nails hammered, six wires
 * laid, the signal run, and on to the crane site.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Xunit;

public class NailSiteTests
{
    const string Arrival = "wait 1.1\n";

    static void Near(float expected, float actual)
    {
        Assert.InRange(actual, expected - 0.02f, expected + 0.02f);
    }

    [Fact]
    public void TheWholeLevelPlaysToTheCraneSite()
    {
        StringBuilder s = new StringBuilder(Arrival);
        for (int i = 1; i <= 6; i++)
        {
            // After the fourth hole the camera pans right before the drill comes back.
            s.Append("drag drill col" + i + "\nwait " + (i == 4 ? "5.4" : "2.9") + "\n");
            if (i == 1) s.Append("show hole1\nshow drill\n");
            if (i == 4) s.Append("show \"Main Camera\"\nshow drill\n");
        }
        s.Append("wait 3\n");
        for (int i = 1; i <= 6; i++)
        {
            // The fifth nail and the sixth wait for the camera's pan right.
            s.Append("drag nail" + i + " col" + i + "\nwait 1.1\ndrag hammerPick nailcol" + i + "\nwait " + (i == 4 ? "8.7" : i == 5 ? "7.6" : "6.1") + "\n");
            if (i == 1) s.Append("show nail1\n");
        }
        s.Append("show nail6\nwait 2\n");
        for (int i = 1; i <= 6; i++)
        {
            s.Append("drag wire" + i + " wire" + i + "a\n");
            if (i == 1) s.Append("show wire1\n");
            if (i == 4) s.Append("show on\nwait 3\nshow \"Main Camera\"\n");
        }
        s.Append("show on\ntap on\nwait 22.5\nshow landFreq\nshow vanFreqCheck\nshow \"Main Camera\"\nshow next\ntap next\n");
        List<string> lines = PlayerRun.Run(2, s.ToString());

        Assert.DoesNotContain(lines, l => l.StartsWith("exception:") || l.StartsWith("cannot touch") || l.StartsWith("no object"));
        // Each hole grows to full and the drill returns to where it is picked up.
        Assert.True(PlayerRun.Scale(lines.Shown("hole1"))[1] >= 1f);
        Near(-8.71f, PlayerRun.Pos(lines.Shown("drill", 0))[0]);
        Near(4.8f, PlayerRun.Pos(lines.Shown("Main Camera", 0))[0]);
        Near(0.74f, PlayerRun.Pos(lines.Shown("drill", 1))[0]);
        Assert.Contains("end diging", lines);
        // The hammer drives each nail down into its hole.
        float[] nail1 = PlayerRun.Pos(lines.Shown("nail1"));
        Near(-8.17f, nail1[0]);
        Near(1.1f, nail1[1]);
        Near(4.08f, PlayerRun.Pos(lines.Shown("nail6"))[0]);
        Assert.Equal(6, lines.FindAll(l => l == "hammering*******").Count);
        // A wire laid on its slot fades and can no longer be dragged; the fourth pans the camera.
        Assert.StartsWith("SpriteRenderer alpha 0.00", PlayerRun.Component(lines.Shown("wire1"), "SpriteRenderer"));
        Assert.DoesNotContain("s1_nail_drag", lines.Shown("wire1"));
        Assert.Equal("tk2dButton off", PlayerRun.Component(lines.Shown("on", 0), "tk2dButton"));
        Near(4.8f, PlayerRun.Pos(lines.Shown("Main Camera", 1))[0]);
        Assert.Equal("tk2dButton", PlayerRun.Component(lines.Shown("on", 1), "tk2dButton"));
        // The signal runs six rounds, then the camera zooms out and the win is reported.
        Assert.Equal(6, lines.FindAll(l => l == "end").Count);
        Assert.False(PlayerRun.Active(lines.Shown("landFreq")));
        Assert.True(PlayerRun.Active(lines.Shown("vanFreqCheck")));
        Assert.True(float.Parse(PlayerRun.Component(lines.Shown("Main Camera"), "Camera").Substring(12), CultureInfo.InvariantCulture) > 6.3f);
        Assert.Contains("android: ShowWin", lines);
        Near(1f, PlayerRun.Scale(lines.Shown("next"))[0]);
        Assert.Equal("scene 3", lines[lines.Count - 1]);
    }

    [Fact]
    public void ADrillLetGoAwayFromTheArmedHoleSpringsBack()
    {
        // Dropped first on a hole not yet armed: it springs back and that hole stays shut; the armed
        // one still takes it after.
        List<string> lines = PlayerRun.Run(2, Arrival + "drag drill col3\nshow drill\nshow hole3\ndrag drill col1\nwait 0.1\nshow drill\n");

        float[] back = PlayerRun.Pos(lines.Shown("drill", 0));
        Near(-8.71f, back[0]);
        Near(1.56f, back[1]);
        Assert.Equal(0f, PlayerRun.Scale(lines.Shown("hole3"))[1]);
        Near(-8.17f, PlayerRun.Pos(lines.Shown("drill", 1))[0]);
        Assert.DoesNotContain("s1_drag", lines.Shown("drill", 1));
    }

    [Fact]
    public void APlayAgainDrillsOverTheFirstHole()
    {
        // The hole, nail and hammer steps are statics: a second visit starts them again.
        List<string> lines = PlayerRun.Run(2, Arrival + "drag drill col1\nwait 2.9\nload 2\n" + Arrival + "drag drill col1\nwait 0.1\nshow drill\n");

        Near(-8.17f, PlayerRun.Pos(lines.Shown("drill"))[0]);
    }
}
