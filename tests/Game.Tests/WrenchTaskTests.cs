/*
 * The wrench task (13): bolts off with the wrench, old parts off in order, new parts and screws on,
 * the screws tightened, then on to the tanker fill.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// Tests of scene 13 that feed scripted input to PlayerRun.Run and check the lines it returns:
/// positions, component states and logged messages. Bolts holds the bolt removal, and Play appends
/// the later steps in a fixed order with pauses between them. The tests run that script once or
/// twice, or a shortened script that breaks the order.
/// </summary>
public class WrenchTaskTests
{
    /// <summary>The wrench comes and takes the three bolts off; part4 is then the one to tap.</summary>
    const string Bolts = "wait 1.1\ndrag wrench part1\nwait 1.8\nshow wrench\nwait 2.2\nshow part1\n"
        + "drag wrench part2\nwait 4\ndrag wrench part3\nwait 5\n";

    /// <summary>
    /// Both coordinates must lie within 0.02 of the target, and the line itself is the failure
    /// message.
    /// </summary>
    static void At(string line, float x, float y)
    {
        float[] pos = PlayerRun.Pos(line);
        Assert.True(System.Math.Abs(pos[0] - x) < 0.02f && System.Math.Abs(pos[1] - y) < 0.02f, line);
    }

    /// <summary>Bolts, old parts, new parts and screws, the screws tightened, then next.</summary>
    static string Play()
    {
        string script = Bolts;
        // Taps part4 to part8 in ascending order; ALaterPartTappedFirstStays shows a part only
        // leaves after its predecessor.
        for (int i = 4; i <= 8; i++) script += "tap part" + i + "\nwait 0.8\n";
        script += "wait 0.8\n";
        // Builds names by repeating the digit, so i = 5 gives "drag part55 part55a".
        for (int i = 1; i <= 5; i++) script += "drag part" + i + i + " part" + i + i + "a\nwait 0.8\n";
        for (int i = 1; i <= 3; i++) script += "drag part_" + i + " col" + i + "\nwait 0.8\n";
        script += "wait 0.3\n";
        // The 4.1 s pause after each wrench drag leaves time for that screw to be tightened before
        // the next one.
        for (int i = 1; i <= 3; i++) script += "drag wrench col" + i + "\nwait 4.1\n";
        return script + "show part8\nshow part55a\nshow part_3\nwait 1.5\ntap next\n";
    }

    [Fact]
    public void WrenchTaskPlaysToTankerFill()
    {
        List<string> lines = PlayerRun.Run(13, Play());

        Assert.Contains("inside the function", lines);
        At(lines.Shown("wrench", 0), -2.87f, 1.13f);
        At(lines.Shown("part1"), -2.87f, -4.33f);
        // Bolts makes three wrench drags, and each accepted one logs this line once.
        Assert.Equal(3, lines.Count(l => l == "pipe fixed*******"));
        At(lines.Shown("part8"), -0.25f, -5.83f);
        Assert.Equal("SpriteRenderer alpha 1.00 order 0", PlayerRun.Component(lines.Shown("part55a"), "SpriteRenderer"));
        At(lines.Shown("part_3"), 0.02f, -0.17f);
        Assert.Equal(3, lines.Count(l => l == "screw fixed*******"));
        Assert.Equal(3, lines.Count(l => l == "screw tight*******"));
        // "scene 13" also starts with "scene 1", so Skip(1) drops the opening scene line and
        // leaves the win call followed by scene 15.
        Assert.Equal(new[] { "android: ShowWin", "scene 15" }, lines.Where(l => l == "android: ShowWin" || l.StartsWith("scene 1")).Skip(1));
    }

    [Fact]
    public void ASecondPlayReachesTheTankerFillAgain()
    {
        List<string> lines = PlayerRun.Run(13, Play() + "load 13\n" + Play());
        Assert.Equal(new[] { "scene 13", "scene 15", "scene 13", "scene 15" }, lines.Where(l => l == "scene 13" || l == "scene 15"));
        Assert.Equal("scene 15", lines.Last());
    }

    [Fact]
    public void ALaterPartTappedFirstStays()
    {
        List<string> lines = PlayerRun.Run(13, Bolts + "tap part5\nwait 0.8\nshow part5\ntap part4\nwait 0.8\ntap part5\nwait 0.8\nshow part5\n");

        At(lines.Shown("part5", 0), -1.8f, -1.2f);
        At(lines.Shown("part5", 1), -0.25f, -5.83f);
    }

    [Fact]
    public void WrenchDroppedOnABoltNotYetArmedSpringsBack()
    {
        List<string> lines = PlayerRun.Run(13, "wait 1.1\ndrag wrench part2\nshow wrench\nshow part2\nshow pointer1\ndrag wrench part1\n");

        At(lines.Shown("wrench"), 2.71f, -0.33f);
        At(lines.Shown("part2"), 1.6f, 1.14f);
        Assert.StartsWith("SpriteRenderer alpha 0.00", PlayerRun.Component(lines.Shown("pointer1"), "SpriteRenderer"));
        // The drop onto part2 logs nothing, so this single line comes from the later drop onto
        // part1.
        Assert.Equal(1, lines.Count(l => l == "pipe fixed*******"));
    }
}
