/*
 * The sea chain's progress flags, which no Player output shows: the valve task sets them and the
 * final scene clears one, in scenes laid out by the Player's own builders in this process.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ProgressTests
{
    static void Run(float seconds)
    {
        for (int i = (int)System.Math.Round(seconds * 60f); i > 0; i--) Engine.Frame();
    }

    static void Tap(string name)
    {
        Assert.True(Engine.Touch(Engine.Objects.First(o => o.name == name)), "cannot touch " + name);
        Engine.Frame();
        Engine.Release();
        Engine.Frame();
    }

    [Fact]
    public void ValveTaskSetsTheSeaFlagsAndHomeFromTheFinalSceneClearsTheReserves()
    {
        Engine.Reset();
        Engine.Out = TextWriter.Null;
        System.Func<int, bool> builder = Engine.Builder;
        Engine.Builder = Scenes.Build;
        try
        {
            Play();
        }
        finally
        {
            Engine.Builder = builder;
        }
    }

    static void Play()
    {
        GameManager.Instance.wrenchCheck = false;
        Engine.Load(16);
        Tap("valve");
        Run(2f);
        Assert.False(GameManager.Instance.seaReservesCheck);
        Run(3f);
        Assert.True(GameManager.Instance.seaReservesCheck);
        Tap("next");
        Assert.True(GameManager.Instance.wrenchCheck);

        Engine.Load(10);
        Run(14f);
        Tap("home");
        Assert.False(GameManager.Instance.seaReservesCheck);
    }
}
