/*
 * The title screen (0), its exit dialog, the level select (1) and the gallery (17), played
 * through the Player.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TitleDropsInAndPlayLeadsToTheLevelSelectOnlyAfterOk()
    {
        // Play is tapped once before ok and once after, and hit is shown after each tap.
        List<string> lines = PlayerRun.Run(0, "wait 3\nshow BgSound\nshow logo\nshow Play\ntap Play\nwait 1\nshow hit\ntap ok\ntap Play\nshow hit\nwait 0.7\nshow logo\nwait 0.2\n");
        // The title's first act, before any input, is the QuDao call to the activity.
        Assert.Equal(new[] { "scene 0", "android: QuDao" }, lines.Take(2));
        Assert.Equal("AudioSource playing", PlayerRun.Component(lines.Shown("BgSound"), "AudioSource"));
        // By the 3 s show the logo has dropped in to this spot.
        Assert.Equal(new[] { -2.01f, 0.77f, 0f }, PlayerRun.Pos(lines.Shown("logo", 0)));
        string play = lines.Shown("Play");
        Assert.Equal(new[] { -0.53f, -1.82f, 0f }, PlayerRun.Pos(play));
        Assert.Equal("ScaleBtnEffect", PlayerRun.Component(play, "ScaleBtnEffect"));
        // Before ok, Play is off: nothing has asked for the particle yet, and nothing loads.
        Assert.Contains("no object: hit", lines);
        Assert.Equal("ParticleSystem playing", PlayerRun.Component(lines.Shown("hit"), "ParticleSystem"));
        int load = lines.IndexOf("scene 1");
        // The second logo show comes 0.7 s after the counted Play tap; scene 1 must load after it,
        // within the last 0.2 s.
        Assert.True(load > lines.IndexOf(lines.Shown("logo", 1)), "scene 1 came before 0.8 s");
        Assert.Equal(1, lines.Count(l => l.StartsWith("scene 1")));
    }

    [Fact]
    public void TitleButtonsCallTheActivityAndItsCallBackHidesMore()
    {
        // privacybtn is tapped before and after ok; more hides only on the callback sent by hand.
        List<string> lines = PlayerRun.Run(0, "tap privacybtn\ntap ok\ntap privacybtn\ntap more\ntap kefu\nsend MainMenu Qudao_CallBack\nshow more\n");
        // QuDao at start is left out; three calls for four taps mean the privacybtn tap before ok
        // made none.
        Assert.Equal(new[] { "android: YinSi", "android: MoreGame", "android: KeFu" }, lines.Where(l => l.StartsWith("android: ") && l != "android: QuDao"));
        Assert.False(PlayerRun.Active(lines.Shown("more")));
    }

    [Fact]
    public void BackKeySlidesTheExitPanelInAndItsAnswersSlideItOutOrQuit()
    {
        // Three rounds: escape then no, escape then rate, escape then yes, with 0.3 s waits for
        // the panel's slides.
        List<string> lines = PlayerRun.Run(0, "tap ok\nkey escape\nwait 0.3\nshow exit\nshow Play\nshow privacybtn\ntap no\nwait 0.3\nshow exit\nshow Play\nshow privacybtn\n"
            + "key escape\nwait 0.3\ntap rate\nwait 0.3\nshow exit\nshow Play\nshow privacybtn\nkey escape\ntap yes\nshow exit\n");
        // Slid in, the panel sits at the origin with the title's buttons off; slid out, it sits at
        // x 10.
        Assert.Equal(new[] { 0f, 0f, 0f }, PlayerRun.Pos(lines.Shown("exit", 0)));
        Assert.Equal("tk2dButton off", PlayerRun.Component(lines.Shown("Play", 0), "tk2dButton"));
        Assert.Equal("tk2dButton off", PlayerRun.Component(lines.Shown("privacybtn", 0), "tk2dButton"));
        Assert.Equal(new[] { 10f, 0f, 0f }, PlayerRun.Pos(lines.Shown("exit", 1)));
        Assert.Equal("tk2dButton", PlayerRun.Component(lines.Shown("Play", 1), "tk2dButton"));
        Assert.Equal("tk2dButton", PlayerRun.Component(lines.Shown("privacybtn", 1), "tk2dButton"));
        Assert.Equal(new[] { 10f, 0f, 0f }, PlayerRun.Pos(lines.Shown("exit", 2)));
        // rate turns them back on as no does.
        Assert.Equal("tk2dButton", PlayerRun.Component(lines.Shown("Play", 2), "tk2dButton"));
        Assert.Equal("tk2dButton", PlayerRun.Component(lines.Shown("privacybtn", 2), "tk2dButton"));
        // yes quits: nothing after it runs.
        Assert.Equal("quit", lines.Last());
        Assert.Equal(3, lines.Count(l => l.StartsWith("exit: ")));
    }

    [Fact]
    public void LandFillsTheBarAndLoadsTheNailSiteWhileALaterWaterTapChangesNothing()
    {
        // Chummi comes on with the land tap; the water tap after it must not lead to scene 11.
        List<string> lines = PlayerRun.Run(1, "wait 2\nshow Chummi\ntap land\nshow Chummi\ntap water\nwait 3.2\nshow bar\nwait 0.3\nshow bar\nwait 0.8\n");
        Assert.False(PlayerRun.Active(lines.Shown("Chummi", 0)));
        Assert.True(PlayerRun.Active(lines.Shown("Chummi", 1)));
        // tk2dClippedSprite's state writes the clip width to two decimals, so "clip 0.9" matches
        // 0.90 to 0.99 at the first show and "clip 1.0" a full bar 0.3 s later.
        Assert.Contains("clip 0.9", lines.Shown("bar", 0));
        Assert.Contains("clip 1.0", lines.Shown("bar", 1));
        // scene 2 loads only after the bar is full.
        Assert.True(lines.IndexOf("scene 2") > lines.IndexOf(lines.Shown("bar", 1)));
        Assert.DoesNotContain(lines, l => l.StartsWith("scene 11"));
    }

    [Fact]
    public void WaterAloneLeadsToTheShip()
    {
        // Without a land tap first, water loads the ship's scene 11 within 4.2 s.
        List<string> lines = PlayerRun.Run(1, "wait 2\ntap water\nwait 4.2\n");
        Assert.Contains("scene 11", lines);
        Assert.DoesNotContain(lines, l => l.StartsWith("scene 2"));
    }

    [Fact]
    public void GalleryPagesToTheEndAndBackWithEachEndButtonOff()
    {
        // A tap on the other button during a slide does nothing, so the row stays on the page grid.
        List<string> lines = PlayerRun.Run(17, "tap BackBtn\nshow Objs\ntap NextBtn\ntap BackBtn\nwait 0.6\ntap NextBtn\nwait 0.6\nshow Objs\nshow NextBtn\n"
            + "tap BackBtn\ntap NextBtn\nwait 0.6\ntap BackBtn\nwait 0.6\nshow Objs\nshow BackBtn\nshow NextBtn\n");
        // On the first page the BackBtn tap does nothing, so x stays 0.
        Assert.Equal(0f, PlayerRun.Pos(lines.Shown("Objs", 0))[0]);
        // Two counted NextBtn taps move the row from 0 to -20; the BackBtn tap during the first
        // slide is ignored.
        Assert.Equal(-20f, PlayerRun.Pos(lines.Shown("Objs", 1))[0]);
        string next = lines.Shown("NextBtn", 0);
        Assert.Equal("tk2dButton off", PlayerRun.Component(next, "tk2dButton"));
        // On the last page NextBtn is off and dimmed to alpha 0.40.
        Assert.StartsWith("tk2dSprite alpha 0.40", PlayerRun.Component(next, "tk2dSprite"));
        // Two BackBtn taps bring the row back to 0; the NextBtn tap between them is ignored.
        Assert.Equal(0f, PlayerRun.Pos(lines.Shown("Objs", 2))[0]);
        // Back on the first page, BackBtn is off and NextBtn on again.
        Assert.Equal("tk2dButton off", PlayerRun.Component(lines.Shown("BackBtn"), "tk2dButton"));
        Assert.Equal("tk2dButton", PlayerRun.Component(lines.Shown("NextBtn", 1), "tk2dButton"));
    }
}
