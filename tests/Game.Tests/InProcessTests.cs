/*
 * The parts that no scene starts (the EasyMobile runtime, the DOTween waits, SoundController,
 * iTweens and the effects), and the progress flags that no Player output shows, run in this
 * process with the engine's frame loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using EasyMobile;
using EasyMobile.Internal;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Tests in this collection share the engine's static state, so they run one at a time and never
/// alongside another collection.
/// </summary>
[CollectionDefinition("engine", DisableParallelization = true)]
public class EngineCollection { }

/// <summary>Runs coroutines for a test, and notes the messages it receives.</summary>
public class EngineProbe : MonoBehaviour
{
    public readonly List<string> got = new List<string>();

    /// <summary>
    /// Private, so it is reached only by message name; the iTweens tests aim their done callbacks
    /// at this object.
    /// </summary>
    void done() { got.Add("done"); }
}

[Collection("engine")]
public class InProcessTests
{
    /// <summary>
    /// Catches what the engine writes to Engine.Out, so a test can check what was logged.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for every test, so each starts on a reset engine with logging on
    /// and a prefs file named by a fresh GUID.
    /// </summary>
    public InProcessTests()
    {
        Engine.Reset();
        Engine.Out = log;
        Debug.unityLogger.logEnabled = true;
        Environment.SetEnvironmentVariable("UNITY_PREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt"));
        PlayerPrefs.Reload();
    }

    /// <summary>
    /// Steps the engine at 60 frames a second, rounding: 0.55 s is 33 frames, 1 s is 60.
    /// </summary>
    static void Run(float seconds)
    {
        for (int i = (int)Math.Round(seconds * 60f); i > 0; i--) Engine.Frame();
    }

    static GameObject Obj(string name, float x = 0f, float y = 0f)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0f);
        return go;
    }

    static void Near(float expected, float actual, float within = 0.02f)
    {
        Assert.True(Math.Abs(expected - actual) <= within, "expected " + expected + ", got " + actual);
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        Near(expected.x, actual.x);
        Near(expected.y, actual.y);
        Near(expected.z, actual.z);
    }

    [Fact]
    public void EasyMobileRuntimeStartsOnceKeepsItsObjectAndTheInstallTime()
    {
        // A fresh launch: the runtime's statics start over.
        FieldInfo initialized = typeof(RuntimeManager).GetField("mIsInitialized", BindingFlags.NonPublic | BindingFlags.Static);
        initialized.SetValue(null, false);
        EM_Settings.IsAdModuleEnable = true;
        EM_Settings.IsIAPModuleEnable = false;
        EM_Settings.IsGameServicesModuleEnable = false;
        EM_Settings.IsNotificationsModuleEnable = true;
        // Nothing is stored yet, so before Init the install time reads as the Unix epoch.
        Assert.Equal(Util.UnixEpoch, RuntimeManager.GetAppInstallationTimestamp());
        Assert.False(RuntimeManager.IsInitialized());

        // With Unity's log off around Init, neither Init's own message nor the test's "silenced"
        // reaches log.
        RuntimeManager.EnableUnityDebugLog(false);
        RuntimeManager.Init();
        Debug.Log("silenced");
        RuntimeManager.EnableUnityDebugLog(true);
        Assert.Equal("", log.ToString());
        Assert.True(RuntimeManager.IsInitialized());
        DateTime installed = RuntimeManager.GetAppInstallationTimestamp();
        Assert.True(Math.Abs((DateTime.Now - installed).TotalSeconds) < 60);

        Obj("scenery");
        // A second Init on an initialized runtime; Single below fails if it made a second
        // EasyMobile object.
        RuntimeManager.Init();
        // The load destroys scenery but keeps the runtime object, which carries components only
        // for the enabled ad and notifications modules.
        SceneManager.LoadScene(1);
        Engine.Frame();
        GameObject runtime = Engine.Objects.Single(o => o.name == "EasyMobile");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "scenery");
        Assert.EndsWith("active | AppLifecycleManager | Advertising | Notifications", Engine.Describe(runtime));
        Assert.Equal(installed, RuntimeManager.GetAppInstallationTimestamp());

        // The next launch reads the same time and keeps it.
        initialized.SetValue(null, false);
        // Statics, engine and prefs cache start over as on the next launch; the install time comes
        // back from the prefs file.
        Engine.Reset();
        PlayerPrefs.Reload();
        Assert.Equal(installed, RuntimeManager.GetAppInstallationTimestamp());
        RuntimeManager.Init();
        // Logging is on this time, so Init's message is the only text logged since the silenced
        // start.
        Assert.Equal("Easy Mobile runtime has been initialized.", log.ToString().Trim());
        PlayerPrefs.Reload();
        Assert.Equal(installed, RuntimeManager.GetAppInstallationTimestamp());

        SavedGame saved = new SavedGame();
        Assert.False(saved.IsOpen);
        Assert.True(saved.Name == null && saved.DeviceName == null && saved.Description == null && saved.CoverImageURL == null);
        Assert.Equal(DateTime.MinValue, saved.ModificationDate);
        Assert.Equal(TimeSpan.Zero, saved.TotalTimePlayed);
    }

    [Fact]
    public void DOTweenWaitsResumeWhenTheTweenStartsReachesThePositionOrEnds()
    {
        EngineProbe probe = Obj("runner").AddComponent<EngineProbe>();
        Transform moved = Obj("moved").transform;
        // The tween waits 0.5 s, then moves to x 3 over 1 s, so it starts at 0.5 s and ends at 1.5
        // s.
        Tween tween = moved.DOLocalMove(new Vector3(3f, 0f, 0f), 1f).SetDelay(0.5f);
        Dictionary<string, float> resumed = new Dictionary<string, float>();
        // frame is captured by Wait, so each coroutine stamps the frame it resumed on; dividing by
        // 60 gives seconds.
        int frame = 0;
        IEnumerator Wait(string name, CustomYieldInstruction wait)
        {
            yield return wait;
            resumed[name] = frame / 60f;
        }
        probe.StartCoroutine(Wait("start", new DOTweenCYInstruction.WaitForStart(tween)));
        // Position 0.4 is time into the tween, not counting the delay, so it is reached at 0.5 +
        // 0.4 = 0.9 s.
        probe.StartCoroutine(Wait("position", new DOTweenCYInstruction.WaitForPosition(tween, 0.4f)));
        probe.StartCoroutine(Wait("completion", new DOTweenCYInstruction.WaitForCompletion(tween)));
        probe.StartCoroutine(Wait("loops", new DOTweenCYInstruction.WaitForElapsedLoops(tween, 1)));
        probe.StartCoroutine(Wait("kill", new DOTweenCYInstruction.WaitForKill(tween)));
        // Nothing rewinds the tween: its end, which kills it, ends this wait.
        probe.StartCoroutine(Wait("rewind", new DOTweenCYInstruction.WaitForRewind(tween)));
        for (frame = 1; frame <= 120; frame++) Engine.Frame();
        // A tolerance of 0.035 s allows two frames of 1/60 s each.
        Near(0.5f, resumed["start"], 0.035f);
        Near(0.9f, resumed["position"], 0.035f);
        foreach (string end in new[] { "completion", "loops", "kill", "rewind" }) Near(1.5f, resumed[end], 0.035f);
        Near(new Vector3(3f, 0f, 0f), moved.localPosition);
        Assert.False(tween.active);
    }

    [Fact]
    public void SoundControllerStartsOnlyAnIdleSoundAndStopsOnlyAPlayingOne()
    {
        AudioSource drill = Obj("drill").AddComponent<AudioSource>();
        AudioSource other = Obj("other").AddComponent<AudioSource>();
        // Stopping an idle sound and playing one twice change nothing beyond starting it once; the
        // other source never starts.
        SoundController.Inst.SoundStop("drill");
        Assert.False(drill.isPlaying);
        SoundController.Inst.SoundPlaying("drill");
        SoundController.Inst.SoundPlaying("drill");
        Assert.True(drill.isPlaying);
        Assert.False(other.isPlaying);
        SoundController.Inst.SoundStop("drill");
        Assert.False(drill.isPlaying);
        Assert.Same(SoundController.Inst, SoundController.Inst);
    }

    [Fact]
    public void ITweensRotateByTimeSpeedAndLoopAndSetRotationsAtOnce()
    {
        iTweens helper = Obj("helpers").AddComponent<iTweens>();
        EngineProbe probe = helper.gameObject.AddComponent<EngineProbe>();
        GameObject parent = Obj("parent");
        parent.transform.eulerAngles = new Vector3(0f, 0f, 30f);
        GameObject timed = Obj("timed"), local = Obj("local"), looped = Obj("looped"), set = Obj("set");
        local.transform.parent = parent.transform;
        set.transform.parent = parent.transform;
        local.transform.localRotation = Quaternion.identity;
        // timed turns 90 degrees over 1 s after a 0.5 s delay: 45 at 1 s and 90 at 1.5 s.
        helper.Rotations("timed", 90f, 1f, 0.5f, iTween.EaseType.linear, "done", probe.gameObject);
        // local turns 45 degrees a second as a child of a parent at 30, so 1 s gives 30 + 45 = 75
        // in the world.
        helper.RotationsSpeed("local", 90f, 45f, 0f, iTween.EaseType.linear, "", null);
        // looped turns 90 degrees in 1 s and starts over, so at 1.5 s it is halfway through its
        // second turn, at 45.
        helper.RotationsLoop("looped", 90f, 90f, 0f, iTween.EaseType.linear, iTween.LoopType.loop, "done", probe.gameObject);
        Run(1f);
        Near(45f, timed.transform.eulerAngles.z, 0.5f);
        Near(75f, local.transform.eulerAngles.z, 0.5f);
        Run(0.5f);
        Near(90f, timed.transform.eulerAngles.z, 0.5f);
        Near(45f, looped.transform.eulerAngles.z, 2f);
        Run(0.5f);
        // Turning about the parent's 30 degrees, 90 local stands at 120 in the world.
        Near(120f, local.transform.eulerAngles.z, 0.5f);
        // Only timed's done arrives; the looping turn, also aimed at probe, sends none within 2 s.
        Assert.Equal(new[] { "done" }, probe.got);

        // Set locally to 20 under the parent's 30, the world angle is 50.
        helper.LocalRotation("set", 0f, 0f, 20f);
        Near(50f, set.transform.eulerAngles.z, 0.01f);
        // Set in the world to 20, the local angle is 20 - 30 = -10, read back as 350.
        helper.EulerAngleRotation("set", 0f, 0f, 20f);
        Near(350f, set.transform.localEulerAngles.z, 0.01f);
    }

    [Fact]
    public void ITweensMoveAndScaleByTimeSpeedAndLoopAndSetThemAtOnce()
    {
        iTweens helper = Obj("helpers").AddComponent<iTweens>();
        EngineProbe probe = helper.gameObject.AddComponent<EngineProbe>();
        GameObject parent = Obj("parent", 1f, 0f);
        GameObject moved = Obj("moved"), fast = Obj("fast"), swung = Obj("swung"), grown = Obj("grown"), quick = Obj("quick"), pulsed = Obj("pulsed");
        moved.transform.parent = parent.transform;
        moved.transform.position = new Vector3(1f, 0f, 5f);
        // moved, a child of the parent at x 1 placed at world (1, 0, 5), goes to local (2, 1) over
        // 1 s keeping z: world (3, 1, 5).
        helper.Moves("moved", 2f, 1f, 1f, 0f, iTween.EaseType.linear, "done", probe.gameObject);
        // fast goes to (4, 0) at 2 units a second: x 2 at 1 s, done by 2.05 s.
        helper.MovesSpeed("fast", 4f, 0f, 2f, 0f, iTween.EaseType.linear, "done", probe.gameObject);
        // swung goes to x 1 in 1 s and back: at 1.5 s it is at 0.5 on the way back, and at 2.05 s
        // about 0.05 into its next swing, hence the 0.06 tolerance.
        helper.MovesLoop("swung", 1f, 0f, 1f, 0f, iTween.EaseType.linear, iTween.LoopType.pingPong, "done", probe.gameObject);
        helper.Scales("grown", 2f, 3f, 1f, 0f, iTween.EaseType.linear, "", null);
        // quick reaches x 3 from 1 at 2 a second in 1 s; pulsed restarts each second, so at 1.5 s
        // it stands halfway, at 1.5.
        helper.ScalesSpeed("quick", 3f, 1f, 2f, 0f, iTween.EaseType.linear, "", null);
        helper.ScalesLoop("pulsed", 2f, 2f, 1f, 0f, iTween.EaseType.linear, iTween.LoopType.loop, "", null);
        Run(1f);
        Near(new Vector3(3f, 1f, 5f), moved.transform.position);
        Near(new Vector3(2f, 0f, 0f), fast.transform.position);
        Near(new Vector3(2f, 3f, 1f), grown.transform.localScale);
        Near(new Vector3(3f, 1f, 1f), quick.transform.localScale);
        Run(0.5f);
        Near(0.5f, swung.transform.position.x);
        Near(new Vector3(1.5f, 1.5f, 1f), pulsed.transform.localScale);
        Run(0.55f);
        Near(new Vector3(4f, 0f, 0f), fast.transform.position);
        Near(0f, swung.transform.position.x, 0.06f);
        // Two done messages: moved and fast finish, while swung's ping-pong does not.
        Assert.Equal(new[] { "done", "done" }, probe.got);

        // Local (1, 2) under the parent at x 1 is world (2, 2), and z is set to 0; LocalScale
        // below sets z to 0 as well.
        helper.LocalPosition("moved", 1f, 2f);
        Near(new Vector3(2f, 2f, 0f), moved.transform.position);
        helper.LocalScale("grown", 2f, 3f);
        Assert.Equal(new Vector3(2f, 3f, 0f), grown.transform.localScale);
    }

    [Fact]
    public void ITweensChangeTheSpriteItsColourAndItsOrder()
    {
        iTweens helper = Obj("helpers").AddComponent<iTweens>();
        tk2dSprite sprite = Obj("sign").AddComponent<tk2dSprite>();
        sprite.color = new Color(0.2f, 0.4f, 0.6f, 1f);
        helper.ChangeSprite("sign", "wheel");
        helper.SortingOrders("sign", 7);
        // Clr gives full white at the given alpha, dropping the earlier 0.2, 0.4, 0.6.
        helper.Clr("sign", 0.5f);
        Assert.EndsWith("tk2dSprite alpha 0.50 order 7 sprite wheel", Engine.Describe(sprite.gameObject));
        Assert.Equal(new Color(1f, 1f, 1f, 0.5f), sprite.color);
        // ClrIngredients takes values from 0 to 255 and divides each by 255: 128 becomes about
        // 0.502.
        helper.ClrIngredients("sign", 255f, 128f, 0f, 255f);
        Assert.Equal(new Color(1f, 128f / 255f, 0f, 1f), sprite.color);
    }

    [Fact]
    public void EffectsTwinkleSlidePulseTurnAndScroll()
    {
        tk2dSprite star = Obj("star").AddComponent<tk2dSprite>();
        star.gameObject.AddComponent<BlinkEffect>();
        GameObject arrow = Obj("arrow", 1f, 2f), button = Obj("button"), wheel = Obj("wheel"), cloud = Obj("cloud", 5f, 1f);
        arrow.AddComponent<LeftArrowEffect>();
        button.AddComponent<ScaleBtnEffect>();
        wheel.AddComponent<LoopRotate>();
        cloud.AddComponent<ScrollScript>();

        // The star's alpha stays 0 or 1, each for at most 1 s, in turn.
        List<(float alpha, int frames)> spells = new List<(float, int)>();
        for (int i = 0; i < 360; i++)
        {
            Engine.Frame();
            // After 30 frames (0.5 s) end is 1 and after 60 (1 s) it is 0: the arrow slides out
            // 0.2 and back, the button grows by 0.1 and back.
            if (i == 29 || i == 59)
            {
                float end = i == 29 ? 1f : 0f;
                Near(1f + 0.2f * end, arrow.transform.position.x);
                Near(new Vector3(1f + 0.1f * end, 1f + 0.1f * end, 1f), button.transform.localScale);
                // The cloud scrolls left 3 units a second: 3.5 at 0.5 s, 2 at 1 s.
                Near(5f - 3f * (i + 1) / 60f, cloud.transform.position.x);
            }
            // Turning back 45 degrees a second, the wheel is at -90, that is 270, after 2 s.
            if (i == 119) Near(270f, wheel.transform.eulerAngles.z, 1f);
            float alpha = star.color.a;
            if (spells.Count > 0 && spells[^1].alpha == alpha) spells[^1] = (alpha, spells[^1].frames + 1);
            else spells.Add((alpha, 1));
        }
        // 360 frames cover 6 s; with spells of at most 61 frames, six is the fewest that can fill
        // them.
        Assert.True(spells.Count >= 6, "the star twinkled " + spells.Count + " times");
        Assert.Equal(0f, spells[0].alpha);
        for (int i = 0; i < spells.Count; i++) Assert.Equal(i % 2 == 0 ? 0f : 1f, spells[i].alpha);
        Assert.All(spells, s => Assert.InRange(s.frames, 1, 61));

        // Three turns back take 24 s, then the turn starts over.
        Run(20f);
        // 6 s of the loop plus 20 more make 26 s, 2 s past the 24 s restart, so back at 270.
        Near(270f, wheel.transform.eulerAngles.z, 1f);
    }

    static void Tap(string name)
    {
        // Touch is false when the object cannot be touched; one frame while pressed and one after
        // release give down and up a frame each.
        Assert.True(Engine.Touch(Engine.Objects.First(o => o.name == name)), "cannot touch " + name);
        Engine.Frame();
        Engine.Release();
        Engine.Frame();
    }

    /// <summary>
    /// The sea chain's progress flags, which no Player output shows, in scenes laid out by the
    /// Player's own builders: the valve task sets them, home from the final scene clears one.
    /// </summary>
    [Fact]
    public void ValveTaskSetsTheSeaFlagsAndHomeFromTheFinalSceneClearsTheReserves()
    {
        // The default builder is kept and restored in finally, so later tests do not get the
        // Player's scenes.
        Func<int, bool> builder = Engine.Builder;
        Engine.Builder = Scenes.Build;
        try
        {
            GameManager.Instance.wrenchCheck = false;
            Engine.Load(16);
            Tap("valve");
            // The valve task sets seaReservesCheck between 2 s and 5 s after the tap.
            Run(2f);
            Assert.False(GameManager.Instance.seaReservesCheck);
            Run(3f);
            Assert.True(GameManager.Instance.seaReservesCheck);
            Tap("next");
            Assert.True(GameManager.Instance.wrenchCheck);

            // GameManager.Instance outlives the load, so the flag set in scene 16 is still true
            // here and only home can clear it.
            Engine.Load(10);
            Run(14f);
            Tap("home");
            Assert.False(GameManager.Instance.seaReservesCheck);
        }
        finally
        {
            Engine.Builder = builder;
        }
    }
}
