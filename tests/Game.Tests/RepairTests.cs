/*
 * The repair scene (4): the sixteen parts onto their outlines, then the wrench on the five bolts,
 * played through the Player.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class RepairTests
{
    [Fact]
    public void SixteenPartsThenFiveBoltsLeadToTheTankerValve()
    {
        string script = "wait 3.9\n";
        // Parts go in order, part1 onto part1a through part16 onto part16a, half a second apart.
        for (int i = 1; i <= 16; i++) script += "drag part" + i + " part" + i + "a\nwait 0.5\n";
        script += "show part1\nshow part1a\nshow \"part15a (1)\"\nwait 1\n";
        for (int i = 1; i <= 5; i++) script += "drag wrench col" + i + "\nwait 1\nshow wrench\nwait 2.6\nshow wrench\n";
        // This extra second before the eleventh show lets the wrench move to its final place.
        script += "wait 1\nshow wrench\nwait 0.7\nshow next\ntap next\n";
        List<string> lines = PlayerRun.Run(4, script);
        Assert.StartsWith("SpriteRenderer alpha 0.00", PlayerRun.Component(lines.Shown("part1"), "SpriteRenderer"));
        Assert.StartsWith("SpriteRenderer alpha 1.00", PlayerRun.Component(lines.Shown("part1a"), "SpriteRenderer"));
        Assert.StartsWith("SpriteRenderer alpha 1.00", PlayerRun.Component(lines.Shown("part15a (1)"), "SpriteRenderer"));
        float[][] bolts = { new[] { 1.85f, -0.96f }, new[] { 2.45f, -0.29f }, new[] { 2.04f, 1.38f }, new[] { -0.06f, 1.46f }, new[] { -2.33f, 0.94f } };
        for (int i = 0; i < 5; i++)
        {
            // Each bolt: the wrench turns at its spot, then comes back for the next.
            string turning = lines.Shown("wrench", 2 * i);
            Assert.Equal(bolts[i], PlayerRun.Pos(turning).Take(2));
            Assert.NotEqual(0f, PlayerRun.Angle(turning));
            // The last bolt's return is read after the extra second: i = 4 gives turning at show 8
            // and back at show 10, where the wrench rests at x -6.27 instead of -3.03.
            string back = lines.Shown("wrench", i < 4 ? 2 * i + 1 : 10);
            Assert.Equal(i < 4 ? new[] { -3.03f, -0.93f, 0f } : new[] { -6.27f, -0.93f, 0f }, PlayerRun.Pos(back));
            Assert.Equal(0f, PlayerRun.Angle(back));
        }
        Assert.Equal(0.7f, PlayerRun.Scale(lines.Shown("next"))[0]);
        // The check looks for the last line starting with scene, not the last line of output.
        Assert.Equal("scene 5", lines.Last(l => l.StartsWith("scene ")));
    }

    [Fact]
    public void APartLetGoFarFromItsOutlineReturnsAndTheNextPartWaits()
    {
        // part2 is tapped while part1 is still due, and then part1 is let go at 3,-1, away from
        // part1a.
        List<string> lines = PlayerRun.Run(4, "wait 3.9\ntap part2\ndrag part1 3,-1\nshow part1\nshow part1a\n");
        Assert.Contains("cannot touch: part2", lines);
        string part = lines.Shown("part1");
        Assert.Equal(new[] { -4.2f, -2.1f, 0f }, PlayerRun.Pos(part));
        Assert.Equal("s3_drag", PlayerRun.Component(part, "s3_drag"));
        Assert.StartsWith("SpriteRenderer alpha 0.00", PlayerRun.Component(lines.Shown("part1a"), "SpriteRenderer"));
    }
}
