/*
 * Runs a scripted building-site scene in two crane stages, driven by on-screen buttons. A drilling
 * crane rolls in, is moved right, lowers its arm and bores a hole, then drives off. The scene then
 * swaps in a digging crane and calls Start again to bring it in. The digger bores and leaves, a
 * truck pours cement, the digger returns to bore a second time, and a last stage reveals pipes
 * that are handed out until a win is signalled. Each step leads to the next through iTween
 * oncomplete callbacks named by string on this object: GameManager.Instance.cranesCheck selects
 * the crane, and the static cementTanker selects the digger stage.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CraneSiteController : MonoBehaviour
{
    /// <summary>
    /// Static, so its value outlives this scene; Awake sets it back on each load, because Start
    /// runs again mid-scene.
    /// </summary>
    public static bool holeCheck = true;
    /// <summary>
    /// Phase counter for the digger half, also static and set back in Awake. 1 is the first dig,
    /// mixerIn raises it to 2 for the truck pour, diggingCraneIn to 3 for the second dig, and
    /// mixerIn again to 4 for the pipe stage.
    /// </summary>
    public static int cementTanker = 1;
    /// <summary>
    /// Used only by diggingCrane, which hides the first object and shows the second when the
    /// driller has left.
    /// </summary>
    public GameObject drillCrane;
    public GameObject digCrane;
    bool fwdCheck, bwdCheck;
    void Awake()
    {
        // Awake runs once per scene load, so a reload always restarts with the driller
        // (cranesCheck true) and dig phase 1, even though Start runs again later in the scene.
        holeCheck = true;
        cementTanker = 1;
        GameManager.Instance.cranesCheck = true;
    }
    // Use this for initialization
    void Start()
    {
        // Fixes the main camera's projection aspect at 3:2, whatever the screen size.
        Camera.main.aspect = 1.5f;
        fwdCheck = true;
        bwdCheck = true;
        // Set back to zero on every Start, including the re-run from diggingCrane, so dragPipes
        // counts from zero.
        GameManager.Instance.pipeCount = 0;
        //Crane Controlls
        GameObject.Find("LeftBtn").GetComponent<tk2dButton>().enabled = false;
        // Every control starts with both its tk2dButton script and its collider off, so nothing
        // reacts while a crane drives in; drillStops re-enables the controls for the first move.
        GameObject.Find("LeftBtn").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("RightBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("RightBtn").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("DownBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("DownBtn").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("UpBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("UpBtn").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("Btn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Btn").GetComponent<BoxCollider>().enabled = false;

        // Read as true on the first run after Awake and as false when diggingCrane calls Start
        // again. Either crane drives to x 3.39 over 3 seconds and ends in drillStops.
        if (GameManager.Instance.cranesCheck)
        {
            iTween.MoveTo(GameObject.Find("driller"), iTween.Hash("x", 3.39f, "y", 2.32f, "time", 3f, "easetype", iTween.EaseType.linear, "oncomplete", "drillStops", "oncompletetarget", gameObject));
            // i takes the values 1 and 2, so tire1 and tire2 turn 1080 degrees (three full turns)
            // every 2 seconds, looping until a later iTween.Stop.
            for (int i = 1; i < 3; i++)
                iTween.RotateTo(GameObject.Find("tire" + i), iTween.Hash("z", 1080f, "time", 2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
            GameObject.Find("cranesound").GetComponent<AudioSource>().Play();
        }
        else
        {
            iTween.MoveTo(GameObject.Find("digger"), iTween.Hash("x", 3.39f, "y", 2.32f, "time", 3f, "easetype", iTween.EaseType.linear, "oncomplete", "drillStops", "oncompletetarget", gameObject));
            for (int i = 1; i < 3; i++)
                iTween.RotateTo(GameObject.Find("tire" + i), iTween.Hash("z", 1080f, "time", 2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
            GameObject.Find("cranesound").GetComponent<AudioSource>().Play();
        }
        // The clouds drift left at speed 1 and loop forever; their different delays stagger when
        // each one starts.
        iTween.MoveTo(GameObject.Find("cloud1"), iTween.Hash("x", -11.8f, "y", 4f, "delay", 0.1f, "speed", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.MoveTo(GameObject.Find("cloud2"), iTween.Hash("x", -16.5f, "y", 4f, "delay", 3f, "speed", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.MoveTo(GameObject.Find("cloud3"), iTween.Hash("x", -13.8f, "y", 4f, "delay", 4f, "speed", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }

    /// <summary>
    /// Runs when the entering crane finishes its 3-second move. It silences the engine, stops the
    /// wheels and opens left/right movement, while the vertical and action buttons stay disabled
    /// and drawn at half alpha.
    /// </summary>
    void drillStops()
    {
        GameObject.Find("cranesound").GetComponent<AudioSource>().Stop();
        if (GameManager.Instance.cranesCheck)
        {
            iTween.Stop(GameObject.Find("driller"));
            for (int i = 1; i < 3; i++)
                iTween.Stop(GameObject.Find("tire" + i));
            GameObject.Find("LeftBtn").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("RightBtn").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("LeftBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("RightBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("DownBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("UpBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("Btn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("UpBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
            GameObject.Find("DownBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
            GameObject.Find("Btn").GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.21f, 0.5f);
        }
        else
        {
            // The digger branch also brings Left and Right back to full alpha, because
            // drillerCraneRight faded them during the driller stage and nothing else restores
            // them.
            iTween.Stop(GameObject.Find("digger"));
            for (int i = 1; i < 3; i++)
                iTween.Stop(GameObject.Find("tire" + i));
            GameObject.Find("RightBtn").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("RightBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("RightBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);

            GameObject.Find("LeftBtn").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("LeftBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("LeftBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

            GameObject.Find("DownBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("DownBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);

            GameObject.Find("UpBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("UpBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);

            GameObject.Find("Btn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("Btn").GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.21f, 0.5f);
        }
    }

    /// <summary>
    /// Starts or continues the drive toward the work spot. RightUp pauses the same tweens, so the
    /// crane moves only between these two calls. Each call issues a fresh 3-second MoveTo from the
    /// crane's current position, so whatever distance remains always takes 3 seconds.
    /// </summary>
    void RightBtn()
    {
        GameObject.Find("cranesound").GetComponent<AudioSource>().Play();
        if (GameManager.Instance.cranesCheck)
        {
            // pointer1 is shown at full alpha while the crane moves; RightUp and drillerCraneRight
            // hide it again with alpha 0.
            GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
            iTween.Resume(GameObject.Find("driller"));
            iTween.MoveTo(GameObject.Find("driller"), iTween.Hash("x", 1.28f, "y", 2.32f, "time", 3f, "easetype", iTween.EaseType.linear, "oncomplete", "drillerCraneRight", "oncompletetarget", gameObject));
            for (int i = 1; i < 3; i++)
            {
                iTween.Resume(GameObject.Find("tire" + i));
                iTween.RotateTo(GameObject.Find("tire" + i), iTween.Hash("z", 1080f, "time", 2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
            }
        }
        else
        {
            // The digger's stop point is x 0.49 instead of the driller's 1.28; both branches end
            // in drillerCraneRight.
            GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
            iTween.Resume(GameObject.Find("digger"));
            iTween.MoveTo(GameObject.Find("digger"), iTween.Hash("x", 0.49f, "y", 2.32f, "time", 3f, "easetype", iTween.EaseType.linear, "oncomplete", "drillerCraneRight", "oncompletetarget", gameObject));
            for (int i = 1; i < 3; i++)
            {
                iTween.Resume(GameObject.Find("tire" + i));
                iTween.RotateTo(GameObject.Find("tire" + i), iTween.Hash("z", 1080f, "time", 2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
            }
        }
    }
    /// <summary>
    /// Runs on arrival at the work spot. It locks left/right and unlocks the vertical controls: the
    /// driller gets both Up and Down, while the digger gets only Down.
    /// </summary>
    void drillerCraneRight()
    {
        GameObject.Find("cranesound").GetComponent<AudioSource>().Stop();
        if (GameManager.Instance.cranesCheck)
        {
            iTween.Stop(GameObject.Find("driller"));
            for (int i = 1; i < 3; i++)
                iTween.Stop(GameObject.Find("tire" + i));
            GameObject.Find("RightBtn").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("LeftBtn").GetComponent<BoxCollider>().enabled = false;
            print("end");
            GameObject.Find("RightBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1f, 0.5f);
            GameObject.Find("LeftBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1f, 0.5f);
            GameObject.Find("DownBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("UpBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("DownBtn").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("UpBtn").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("DownBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("UpBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }
        else
        {
            iTween.Stop(GameObject.Find("digger"));
            for (int i = 1; i < 3; i++)
                iTween.Stop(GameObject.Find("tire" + i));
            GameObject.Find("RightBtn").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("RightBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("RightBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);

            GameObject.Find("LeftBtn").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("LeftBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("LeftBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);

            GameObject.Find("DownBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("DownBtn").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("DownBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

            GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }
    }
    /// <summary>
    /// Uses Pause rather than Stop, so the next RightBtn can Resume the tweens before it replaces
    /// the move with a new one.
    /// </summary>
    void RightUp()
    {
        GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        GameObject.Find("cranesound").GetComponent<AudioSource>().Stop();
        if (GameManager.Instance.cranesCheck)
        {
            iTween.Pause(GameObject.Find("driller"));
            for (int i = 1; i < 3; i++)
                iTween.Pause(GameObject.Find("tire" + i));
        }
        else
        {
            iTween.Pause(GameObject.Find("digger"));
            for (int i = 1; i < 3; i++)
                iTween.Pause(GameObject.Find("tire" + i));
        }
    }

    /// <summary>
    /// Moves the crane back toward its entry x of 3.39 over 2 seconds, with the wheels turning the
    /// other way (-1080).
    /// </summary>
    void LeftBtn()
    {
        if (GameManager.Instance.cranesCheck)
        {
            // If the local x is already at or beyond 3.39, the press only halts motion and starts
            // no new tween.
            if (GameObject.Find("driller").transform.localPosition.x >= 3.39f)
            {
                iTween.Stop(GameObject.Find("driller"));
                for (int i = 1; i < 3; i++)
                    iTween.Stop(GameObject.Find("tire" + i));
            }
            else
            {
                iTween.Resume(GameObject.Find("driller"));
                // On arrival drillerCraneLeft pauses the tweens; a release calls LeftUp, which
                // stops them instead.
                iTween.MoveTo(GameObject.Find("driller"), iTween.Hash("x", 3.39f, "y", 2.32f, "time", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "drillerCraneLeft", "oncompletetarget", gameObject));
                for (int i = 1; i < 3; i++)
                {
                    iTween.Resume(GameObject.Find("tire" + i));
                    iTween.RotateTo(GameObject.Find("tire" + i), iTween.Hash("z", -1080f, "time", 3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                }
            }
        }
        else
        {
            if (GameObject.Find("digger").transform.localPosition.x >= 3.39f)
            {
                iTween.Stop(GameObject.Find("digger"));
                for (int i = 1; i < 3; i++)
                    iTween.Stop(GameObject.Find("tire" + i));
            }
            else
            {
                iTween.Resume(GameObject.Find("digger"));
                iTween.MoveTo(GameObject.Find("digger"), iTween.Hash("x", 3.39f, "y", 2.32f, "time", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "drillerCraneLeft", "oncompletetarget", gameObject));
                for (int i = 1; i < 3; i++)
                {
                    iTween.Resume(GameObject.Find("tire" + i));
                    iTween.RotateTo(GameObject.Find("tire" + i), iTween.Hash("z", -1080f, "time", 3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                }
            }
        }
    }
    /// <summary>
    /// Uses Stop, unlike RightUp's Pause, so a left move is discarded and the next LeftBtn builds a
    /// new tween.
    /// </summary>
    void LeftUp()
    {
        if (GameManager.Instance.cranesCheck)
        {
            iTween.Stop(GameObject.Find("driller"));
            for (int i = 1; i < 3; i++)
                iTween.Stop(GameObject.Find("tire" + i));
        }
        else
        {
            iTween.Stop(GameObject.Find("digger"));
            for (int i = 1; i < 3; i++)
                iTween.Stop(GameObject.Find("tire" + i));
        }
    }
    void drillerCraneLeft()
    {
        if (GameManager.Instance.cranesCheck)
        {
            iTween.Pause(GameObject.Find("driller"));
            for (int i = 1; i < 3; i++)
                iTween.Pause(GameObject.Find("tire" + i));
        }
        else
        {
            iTween.Pause(GameObject.Find("digger"));
            for (int i = 1; i < 3; i++)
                iTween.Pause(GameObject.Find("tire" + i));
        }
    }
    /// <summary>
    /// With the driller, swings 'part 1' to z 0 over 2 seconds and reaches DownBtnCheck on
    /// completion. With the digger, runs the boring stroke for the current phase: 1 for the first
    /// hole, 3 for the second. In phases 2 and 4, only holeCheck and the drilling sound change.
    /// </summary>
    void DownBtn()
    {
        if (GameManager.Instance.cranesCheck)
        {
            iTween.Resume(GameObject.Find("part 1"));
            iTween.RotateTo(GameObject.Find("part 1"), iTween.Hash("z", 0f, "time", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "DownBtnCheck", "oncompletetarget", gameObject));
        }
        else
        {
            // Stays true until DownUp or diggingCraneIn clears it.
            holeCheck = true;
            // The isPlaying guard stops repeated presses from restarting the clip from its
            // beginning.
            if (!GameObject.Find("drilling1").GetComponent<AudioSource>().isPlaying)
                GameObject.Find("drilling1").GetComponent<AudioSource>().Play();
            if (cementTanker == 1)
            {
                iTween.Resume(GameObject.Find("extension rod"));
                // This class never starts a tween on bighole or cementhole; it only pauses and
                // resumes them.
                iTween.Resume(GameObject.Find("bighole"));
                // Lowers the rod to local y -1.57 over 5 seconds. Because each call carries its
                // own time, pressing again after a pause spends a full 5 seconds on whatever depth
                // remains.
                iTween.MoveTo(GameObject.Find("extension rod"), iTween.Hash("y", -1.57f, "islocal", true, "time", 5f, "easetype", iTween.EaseType.linear, "oncomplete", "DownBtnCheck", "oncompletetarget", gameObject));
            }
            // Phase 3 repeats phase 1, with cementhole in place of bighole.
            if (cementTanker == 3)
            {
                if (!GameObject.Find("drilling1").GetComponent<AudioSource>().isPlaying)
                    GameObject.Find("drilling1").GetComponent<AudioSource>().Play();
                iTween.Resume(GameObject.Find("extension rod"));
                iTween.Resume(GameObject.Find("cementhole"));
                iTween.MoveTo(GameObject.Find("extension rod"), iTween.Hash("y", -1.57f, "islocal", true, "time", 5f, "easetype", iTween.EaseType.linear, "oncomplete", "DownBtnCheck", "oncompletetarget", gameObject));
            }



        }
    }
    /// <summary>
    /// Handles the down control's release: pauses whatever the current crane and phase have moving,
    /// including the main camera, and silences drilling. holeCheck is cleared at the end whichever
    /// branch ran.
    /// </summary>
    void DownUp()
    {
        if (GameManager.Instance.cranesCheck)
        {
            iTween.Pause(GameObject.Find("part 1"));
        }
        else
        {
            if (cementTanker == 1)
            {
                iTween.Pause(GameObject.Find("extension rod"));
                iTween.Pause(GameObject.Find("bighole"));
                iTween.Pause(GameObject.Find("Main Camera"));
                if (GameObject.Find("drilling1").GetComponent<AudioSource>().isPlaying)
                    GameObject.Find("drilling1").GetComponent<AudioSource>().Stop();
                if (GameObject.Find("drills2").GetComponent<ParticleSystem>().isPlaying)
                    GameObject.Find("drills2").GetComponent<ParticleSystem>().Stop();
            }
            if (cementTanker == 3)
            {
                if (GameObject.Find("drilling1").GetComponent<AudioSource>().isPlaying)
                    GameObject.Find("drilling1").GetComponent<AudioSource>().Stop();
                if (GameObject.Find("drills2").GetComponent<ParticleSystem>().isPlaying)
                    GameObject.Find("drills2").GetComponent<ParticleSystem>().Stop();
                iTween.Pause(GameObject.Find("extension rod"));

                iTween.Pause(GameObject.Find("cementhole"));
                iTween.Pause(GameObject.Find("Main Camera"));
            }
        }

        holeCheck = false;
    }

    /// <summary>
    /// Runs when the downward stroke completes. The driller sets drilling pin1 bouncing (ping-pong
    /// on local y 0.04 at speed 5, until stopRot stops it) and passes control to Btn. For the
    /// digger, the phase 1 and phase 3 branches do identical work: lock Down, freeze the crusher
    /// animation, then raise the rod and the camera.
    /// </summary>
    void DownBtnCheck()
    {
        if (GameManager.Instance.cranesCheck)
        {
            iTween.MoveTo(GameObject.Find("drilling pin1"), iTween.Hash("y", 0.04f, "islocal", true, "speed", 5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
            GameObject.Find("Btn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Btn").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("Btn").GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.21f, 1);

            GameObject.Find("DownBtn").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("UpBtn").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("UpBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
            GameObject.Find("DownBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        }
        else
        {
            if (cementTanker == 1)
            {
                GameObject.Find("DownBtn").GetComponent<tk2dButton>().enabled = false;
                GameObject.Find("DownBtn").GetComponent<BoxCollider>().enabled = false;
                GameObject.Find("DownBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
                GameObject.Find("crusher").GetComponent<Animator>().enabled = false;
                // Clears any camera tween before a new camera MoveTo is issued below.
                iTween.Stop(GameObject.Find("Main Camera"));
                GameObject.Find("hole").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                // The rod waits 0.5 seconds and then rises for 5, with no callback. The camera
                // starts at once and also takes 5 seconds, so it finishes 0.5 seconds before the
                // rod; its completion is what calls diggerOut.
                iTween.MoveTo(GameObject.Find("extension rod"), iTween.Hash("y", 4.69f, "islocal", true, "delay", 0.5f, "time", 5f, "easetype", iTween.EaseType.linear));
                print("end2");
                iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("y", 3.18f, "islocal", true, "time", 5f, "easetype", iTween.EaseType.linear, "oncomplete", "diggerOut", "oncompletetarget", gameObject));

            }
            if (cementTanker == 3)
            {
                GameObject.Find("DownBtn").GetComponent<tk2dButton>().enabled = false;
                GameObject.Find("DownBtn").GetComponent<BoxCollider>().enabled = false;
                GameObject.Find("DownBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
                GameObject.Find("crusher").GetComponent<Animator>().enabled = false;
                iTween.Stop(GameObject.Find("Main Camera"));
                GameObject.Find("hole").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                iTween.MoveTo(GameObject.Find("extension rod"), iTween.Hash("y", 4.69f, "islocal", true, "delay", 0.5f, "time", 5f, "easetype", iTween.EaseType.linear));
                print("end3");
                iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("y", 3.18f, "islocal", true, "time", 5f, "easetype", iTween.EaseType.linear, "oncomplete", "diggerOut", "oncompletetarget", gameObject));

            }
        }
    }
    /// <summary>
    /// Clears the drilling effects, plays hit1 and a voice clip, then drives the digger off to x 13
    /// after a 0.5-second delay. mixerIn runs when it arrives.
    /// </summary>
    void diggerOut()
    {
        if (GameObject.Find("drills2").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("drills2").GetComponent<ParticleSystem>().Stop();
        if (GameObject.Find("drilling1").GetComponent<AudioSource>().isPlaying)
            GameObject.Find("drilling1").GetComponent<AudioSource>().Stop();
        GameObject.Find("hole").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        GameObject.Find("hit1").GetComponent<ParticleSystem>().Play();
        // With int arguments, Random.Range excludes the upper bound, so this picks one of voice1
        // to voice8.
        GameObject.Find("voice" + Random.Range(1, 9)).GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("digger"), iTween.Hash("x", 13f, "y", 2.32f, "delay", 0.5f, "time", 3f, "easetype", iTween.EaseType.linear, "oncomplete", "mixerIn", "oncompletetarget", gameObject));
        for (int i = 1; i < 3; i++)
            iTween.RotateTo(GameObject.Find("tire" + i), iTween.Hash("z", -1080f, "delay", 0.5f, "time", 2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        GameObject.Find("cranesound").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// With the driller, turns 'part 1' toward z -58 over 2 seconds, with no completion callback.
    /// With the digger, starts no new tween; it resumes the paused rod and camera tweens and keeps
    /// bighole paused.
    /// </summary>
    void UpBtn()
    {

        if (GameManager.Instance.cranesCheck)
        {
            if (GameObject.Find("part 1").transform.localRotation.z <= -58f)
            {
                iTween.Pause(GameObject.Find("part 1"));
            }
            else
            {
                iTween.Resume(GameObject.Find("part 1"));
                iTween.RotateTo(GameObject.Find("part 1"), iTween.Hash("z", -58f, "time", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", gameObject));
            }
        }
        else
        {
            iTween.Resume(GameObject.Find("extension rod"));
            iTween.Resume(GameObject.Find("Main Camera"));
            iTween.Pause(GameObject.Find("bighole"));

        }

    }
    /// <summary>
    /// Handles the up control's release by pausing the same tweens that UpBtn moves or resumes.
    /// </summary>
    void UpUp()
    {
        if (GameManager.Instance.cranesCheck)
        {
            iTween.Pause(GameObject.Find("part 1"));
        }
        else
        {
            iTween.Pause(GameObject.Find("extension rod"));
            iTween.Pause(GameObject.Find("Main Camera"));
        }
    }
    /// <summary>
    /// Handles the action button press. Phase 1 is the driller's bore, since cementTanker is still
    /// 1 during that stage: drillpin sinks to local y -2.3 in 3 seconds while hole grows to y scale
    /// 1 in 4 seconds, and stopRot runs when the hole finishes. Phase 2 tilts the truck's tank to z
    /// 25 in 1 second, and pouringCement follows.
    /// </summary>
    void BtnDown()
    {
        if (cementTanker == 1)
        {
            iTween.Resume(GameObject.Find("drillpin"));
            iTween.Resume(GameObject.Find("hole"));
            iTween.MoveTo(GameObject.Find("drillpin"), iTween.Hash("y", -2.3f, "islocal", true, "time", 3f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(GameObject.Find("hole"), iTween.Hash("y", 1f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "stopRot", "oncompletetarget", gameObject));

            GameObject.Find("drilling2").GetComponent<AudioSource>().Play();
            GameObject.Find("drills").GetComponent<ParticleSystem>().Play();
        }

        if (cementTanker == 2)
        {
            // Btn is locked on the first phase 2 press, so the tilt-and-pour sequence can only
            // start once.
            GameObject.Find("Btn").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("Btn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("Btn").GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.21f, 0.5f);
            iTween.RotateTo(GameObject.Find("tank"), iTween.Hash("z", 25f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "pouringCement", "oncompletetarget", gameObject));
            GameObject.Find("cementsound").GetComponent<AudioSource>().Play();

        }
    }
    /// <summary>
    /// Runs when the hole is complete. It locks Btn, ends the drilling effects, lifts drillpin to
    /// local y -1.9 in 2 seconds (then craneOut), and stops the drilling pin1 bounce begun in
    /// DownBtnCheck.
    /// </summary>
    void stopRot()
    {
        GameObject.Find("Btn").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("Btn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("drilling2").GetComponent<AudioSource>().Stop();
        GameObject.Find("drills").GetComponent<ParticleSystem>().Stop();
        iTween.MoveTo(GameObject.Find("drillpin"), iTween.Hash("y", -1.9f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "craneOut", "oncompletetarget", gameObject));
        iTween.Stop(GameObject.Find("drilling pin1"));
    }
    /// <summary>
    /// In phase 1, a release pauses the bore so the hole stops growing. In phase 2 it only silences
    /// the pour sound; the tank tilt keeps running.
    /// </summary>
    void BtnUp()
    {
        if (cementTanker == 1)
        {
            iTween.Pause(GameObject.Find("drillpin"));
            iTween.Pause(GameObject.Find("hole"));
            GameObject.Find("drilling2").GetComponent<AudioSource>().Stop();
            GameObject.Find("drills").GetComponent<ParticleSystem>().Stop();
        }
        if (cementTanker == 2)
        {
            GameObject.Find("cementsound").GetComponent<AudioSource>().Stop();

        }

    }
    /// <summary>
    /// Drives the driller off to local x 13 over 3 seconds; diggingCrane takes over when it
    /// arrives.
    /// </summary>
    void craneOut()
    {
        GameObject.Find("drilling2").GetComponent<AudioSource>().Stop();
        GameObject.Find("cranesound").GetComponent<AudioSource>().Play();
        GameObject.Find("cementsound").GetComponent<AudioSource>().Stop();
        GameObject.Find("hit1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("voice" + Random.Range(1, 9)).GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("driller"), iTween.Hash("x", 13f, "y", 2.32f, "islocal", true, "time", 3f, "easetype", iTween.EaseType.linear, "oncomplete", "diggingCrane", "oncompletetarget", gameObject));
        for (int i = 1; i < 3; i++)
        {
            iTween.Resume(GameObject.Find("tire" + i));
            iTween.RotateTo(GameObject.Find("tire" + i), iTween.Hash("z", -1080f, "time", 3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        }
        GameObject.Find("cementsound").GetComponent<AudioSource>().Stop();

    }
    /// <summary>
    /// Swaps the cranes, sets cranesCheck false and calls Start directly. Start then disables all
    /// controls, zeroes pipeCount and drives the digger in. Awake does not run again, so
    /// cementTanker stays at 1 for the first dig.
    /// </summary>
    void diggingCrane()
    {
        GameObject.Find("cranesound").GetComponent<AudioSource>().Stop();
        // GameObject.Find returns only active objects, so no later lookup by name can reach
        // anything under drillCrane.
        drillCrane.SetActive(false);
        digCrane.SetActive(true);
        GameObject.Find("Btn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Btn").GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.21f, 0.5f);
        GameManager.Instance.cranesCheck = false;
        Start();
    }
    /// <summary>
    /// Reached from diggerOut each time the digger leaves, and raises the phase before branching. A
    /// result of 2 (from 1) brings the truck in; a result of 4 (from 3, set by diggingCraneIn)
    /// starts the pipe stage. Any other result matches neither branch.
    /// </summary>
    void mixerIn()
    {
        cementTanker++;
        GameObject.Find("cementsound").GetComponent<AudioSource>().Stop();
        GameObject.Find("cranesound").GetComponent<AudioSource>().Stop();

        GameObject.Find("hole").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        if (cementTanker == 2)
        {
            iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x", 2.08f, "y", 2.48f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "pourCement", "oncompletetarget", gameObject));
            // tyre1 to tyre4 are the truck's four wheels, separate from the crane's tire1 and
            // tire2.
            for (int i = 1; i < 5; i++)
                iTween.RotateTo(GameObject.Find("tyre" + i), iTween.Hash("z", 1080f, "time", 2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));

            for (int i = 1; i < 3; i++)
                iTween.Stop(GameObject.Find("tire" + i));
            GameObject.Find("cranesound").GetComponent<AudioSource>().Play();
        }
        if (cementTanker == 4)
        {
            // Destroy removes each component at the end of the current frame, not immediately.
            Destroy(GameObject.Find("col").GetComponent<CollisionScript>());
            Destroy(GameObject.Find("col").GetComponent<Rigidbody>());
            Destroy(GameObject.Find("col").GetComponent<BoxCollider>());
            Destroy(GameObject.Find("crusheCol").GetComponent<Rigidbody>());
            Destroy(GameObject.Find("crusheCol").GetComponent<BoxCollider>());

            for (int i = 1; i < 3; i++)
                iTween.Stop(GameObject.Find("tire" + i));
            // Slides controller to local (0, -12) in 1 second with an overshooting back ease;
            // showPipes follows.
            iTween.MoveTo(GameObject.Find("controller"), iTween.Hash("x", 0f, "y", -12f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "showPipes", "oncompletetarget", gameObject));

            print("try");
        }

    }
    /// <summary>
    /// Runs when the truck is in place. It stops the truck's wheels and enables Btn; the next press
    /// goes through BtnDown's phase 2 branch and tilts the tank.
    /// </summary>
    void pourCement()
    {
        for (int i = 1; i < 5; i++)
            iTween.Stop(GameObject.Find("tyre" + i));
        GameObject.Find("cranesound").GetComponent<AudioSource>().Stop();
        GameObject.Find("hit1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("voice" + Random.Range(1, 9)).GetComponent<AudioSource>().Play();
        GameObject.Find("Btn").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("Btn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Btn").GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.21f, 1);
    }
    void pouringCement()
    {
        GameObject.Find("cement").GetComponent<ParticleSystem>().Play();
        // Grows concrete to y scale 1 over 4 seconds while the cement particles play; fillingDone
        // runs at the end.
        iTween.ScaleTo(GameObject.Find("concrete"), iTween.Hash("y", 1f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "fillingDone", "oncompletetarget", gameObject));
    }
    void fillingDone()
    {
        GameObject.Find("cement").GetComponent<ParticleSystem>().Stop();

        // Returns the tank to z 0 in 1 second before moveTruck drives away.
        iTween.RotateTo(GameObject.Find("tank"), iTween.Hash("z", 0f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "moveTruck", "oncompletetarget", gameObject));
    }
    void moveTruck()
    {
        GameObject.Find("cementsound").GetComponent<AudioSource>().Stop();
        GameObject.Find("hit1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("voice" + Random.Range(1, 9)).GetComponent<AudioSource>().Play();
        // The truck leaves to local x 14 over 4 seconds, and diggingCraneIn runs when it arrives.
        iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x", 14f, "y", 2.48f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "diggingCraneIn", "oncompletetarget", gameObject));
        for (int i = 1; i < 5; i++)

            iTween.RotateTo(GameObject.Find("tyre" + i), iTween.Hash("z", -1080f, "time", 2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }
    /// <summary>
    /// Raises the phase from 2 to 3 so DownBtn performs the second dig, then brings the digger back
    /// to x 0.44 over 4 seconds.
    /// </summary>
    void diggingCraneIn()
    {
        cementTanker++;
        holeCheck = false;
        for (int i = 1; i < 5; i++)
            iTween.Stop(GameObject.Find("tyre" + i));

        iTween.MoveTo(GameObject.Find("digger"), iTween.Hash("x", 0.44f, "y", 2.32f, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "diggerStops", "oncompletetarget", gameObject));
        for (int i = 1; i < 3; i++)
            iTween.RotateTo(GameObject.Find("tire" + i), iTween.Hash("z", 1080f, "time", 2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        GameObject.Find("cranesound").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Only Down is unlocked here; Left and Right stay as drillerCraneRight left them, so the
    /// second dig starts at x 0.44.
    /// </summary>
    void diggerStops()
    {
        for (int i = 1; i < 3; i++)
            iTween.Stop(GameObject.Find("tire" + i));
        GameObject.Find("cementsound").GetComponent<AudioSource>().Stop();
        GameObject.Find("cranesound").GetComponent<AudioSource>().Stop();
        GameManager.Instance.cranesCheck = false;
        GameObject.Find("DownBtn").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("DownBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("DownBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        GameObject.Find("hit1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("voice" + Random.Range(1, 9)).GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Turns on pipeCol as a trigger, then pops pipe1 and pipe2 to full scale 0.2 seconds apart.
    /// pipe2's pop finishes at 0.8 seconds and calls dragPipes.
    /// </summary>
    void showPipes()
    {
        GameObject.Find("pipeCol").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("pipeCol").GetComponent<BoxCollider>().isTrigger = true;
        iTween.ScaleTo(GameObject.Find("pipe1"), iTween.Hash("x", 1f, "y", 1f, "delay", 0.1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(GameObject.Find("pipe2"), iTween.Hash("x", 1f, "y", 1f, "delay", 0.3f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "dragPipes", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Raises pipeCount on each call. Starting from 0 after Start, the call from showPipes gives 1
    /// and makes pipe1 draggable, a second call gives 2 and does the same for pipe2, and a third
    /// gives 3, which passes 2 and ends the scene.
    /// </summary>
    public void dragPipes()
    {
        GameManager.Instance.pipeCount++;
        if (GameManager.Instance.pipeCount > 2)
        {
            print("scene end");
            // The using blocks dispose of the Java class and activity references right after the
            // single ShowWin call.
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    activity.Call("ShowWin");
                }
            }

            // Pops the 'next' object to 0.7 scale and plays the endtask particles and sound.
            iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.7f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "", "oncompletetarget", gameObject));
            GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
            GameObject.Find("endtask").GetComponent<AudioSource>().Play();
        }
        else
        {
            // The count doubles as the pipe index, so counts 1 and 2 act on objects named pipe1
            // and pipe2. Each one gets s2_drag and a looping squash-and-stretch pulse.
            GameObject.Find("pipe" + GameManager.Instance.pipeCount).AddComponent<s2_drag>();
            iTween.ScaleTo(GameObject.Find("pipe" + GameManager.Instance.pipeCount), iTween.Hash("x", 1.05f, "y", 0.95f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
        }
    }
    void next()
    {
        // Loads the scene at build index 4.
        SceneManager.LoadScene(4);
    }

    // Update is called once per frame
    void Update()
    {
        // Reapplied every frame, holding the screen in LandscapeLeft.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
}
