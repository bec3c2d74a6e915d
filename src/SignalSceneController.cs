/*
 * Runs a signal-check scene. Start flies the ship in, and on arrival shwBtn enables the "on"
 * button and shows a pointer. Tapping runs onBtn, which disables the button and starts showFreq;
 * each pass lights sprites "1" to "5" one at a time. After the first and second passes the
 * "signal" object shifts left and the pass repeats. After the third pass, vanFreq, signalFinal and
 * CamZoomOut run side by side and signal1 is swapped for signal2. CamZoomOut pans and widens the
 * camera, calls the Android activity's ShowWin, then reveals "next".
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SignalSceneController : MonoBehaviour
{
    /// <summary>
    /// Static, so it keeps its value across scene loads; Start resets it to 0.
    /// </summary>
    public static float nailPosX;
    /// <summary>
    /// Both are assigned outside this code; the third showFreq pass hides signal1 and shows
    /// signal2.
    /// </summary>
    public GameObject signal1;
    public GameObject signal2;
    /// <summary>
    /// Counts finished showFreq passes; the value 3 ends the loop.
    /// </summary>
    private int checkFreq;
    /// <summary>
    /// Holds the seconds of deltaTime added so far; orthographicSize is 3.2 plus this value.
    /// </summary>
    private float camZoomOut;

    // Start is called before the first frame update
    private void Start()
    {
        Camera.main.aspect = 1.5f;
        SignalSceneController.nailPosX = 0f;
        // The button stays off until the ship arrives, so an early tap cannot start the sequence;
        // shwBtn turns it back on.
        GameObject.Find("on").GetComponent<tk2dButton>().enabled = false;
        iTween.MoveTo(GameObject.Find("ship"), iTween.Hash("x", -4.9f, "y", 2.6f, "islocal", true, "speed", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "shwBtn", "oncompletetarget", this.gameObject));
        iTween.MoveTo(GameObject.Find("cloud1"), iTween.Hash("x", -58.4f, "y", 1.8f, "delay", 0.1f, "speed", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.MoveTo(GameObject.Find("cloud2"), iTween.Hash("x", -55.2f, "y", 1.8f, "delay", 3f, "speed", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.MoveTo(GameObject.Find("cloud3"), iTween.Hash("x", -62f, "y", 1.8f, "delay", 4f, "speed", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }

    private void shwBtn()
    {
        GameObject.Find("shipsound").GetComponent<AudioSource>().Stop();
        GameObject.Find("on").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
    }

    private void onBtn()
    {
        GameObject.Find("hit2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("hit2").GetComponent<AudioSource>().Play();
        // Turning the button off here keeps repeated taps from starting overlapping showFreq
        // coroutines that would fight over the same sprites.
        GameObject.Find("on").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        this.StartCoroutine(this.showFreq());
    }

    private IEnumerator showFreq()
    {
        // One pass waits 0.1 + 0.2 + 0.3 + 0.4 + 0.5 + 0.6 = 2.1 seconds, and at most one numbered
        // sprite is opaque at any moment.
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        GameObject.Find("2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.3f);
        GameObject.Find("2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        GameObject.Find("3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        GameObject.Find("4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        GameObject.Find("5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.6f);
        GameObject.Find("5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        print("end");
        // Trace: pass 1 makes the count 1 and pass 2 makes it 2, and both take the else branch;
        // pass 3 makes it 3, which is greater than 2, so the finish branch runs. That gives three
        // passes and two shifts.
        ++this.checkFreq;
        if (this.checkFreq > 2)
        {
            print("check finish");
            this.StartCoroutine(this.vanFreq());
            this.StartCoroutine(this.signalFinal());
            this.signal1.SetActive(false);
            this.signal2.SetActive(true);
            this.StartCoroutine(this.CamZoomOut());
        }
        else
        {
            // Trace: after pass 1 nailPosX is -2.23, so signal x = -8.48 + 2.23 = -6.25; after
            // pass 2 it is -4.46, so x = -4.02. The two-argument Vector3 sets z to 0.
            SignalSceneController.nailPosX = SignalSceneController.nailPosX - 2.23f;
            GameObject.Find("signal").transform.localPosition = new Vector3(-8.48f - SignalSceneController.nailPosX, 1.5f);
            this.StartCoroutine(this.showFreq());
        }
    }

    /// <summary>
    /// Lights the five sprites cumulatively on the same 2.1-second rhythm, leaving all of them
    /// visible, then hands over to fluctuation.
    /// </summary>
    private IEnumerator vanFreq()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.3f);
        GameObject.Find("3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.6f);
        GameObject.Find("5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        print("end2");
        this.StartCoroutine(this.fluctuation());
    }

    /// <summary>
    /// Hides 5 and then 4, shows 4 and then 5 again, and restarts itself. Each 1.5-second cycle
    /// repeats for as long as this component keeps running coroutines.
    /// </summary>
    private IEnumerator fluctuation()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        yield return new WaitForSeconds(0.3f);
        GameObject.Find("4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.5f);
        this.StartCoroutine(this.fluctuation());
    }

    /// <summary>
    /// Steps wave1 to wave5 with one visible at a time, taking 2.1 seconds per sweep, and restarts
    /// without end.
    /// </summary>
    private IEnumerator signalFinal()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("wave1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("wave1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        GameObject.Find("wave2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.3f);
        GameObject.Find("wave2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        GameObject.Find("wave3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("wave3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        GameObject.Find("wave4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("wave4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        GameObject.Find("wave5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.6f);
        GameObject.Find("wave5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        this.StartCoroutine(this.signalFinal());
    }

    private IEnumerator CamZoomOut()
    {
        yield return new WaitForSeconds(0.01f);
        // No "islocal" is given, so the camera moves to the world origin over 6.2 seconds.
        iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("x", 0f, "y", 0f, "time", 6.2f, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));
        // The loop only starts if the size is at most 6.2. Its first step sets the size to 3.2
        // plus the elapsed time, whatever the size was before. It ends once about 3 units have
        // built up. Each pass adds one frame's deltaTime but spans at least two yields, so the
        // real zoom lasts longer than 3 seconds.
        while (GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize <= 6.2f)
        {
            yield return new WaitForSeconds(0.01f);
            this.camZoomOut += 1f * Time.deltaTime;
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 3.2f + this.camZoomOut;
            yield return new WaitForSeconds(0.001f);
        }
        print("scene end");
        // These calls go through JNI to the current Android activity's ShowWin method, and the
        // using blocks release the Java references.
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                androidJavaObject.Call("ShowWin");
            }
        }
        // Unlike shwnext in the ship scene, this pop has no oncomplete, so no arrow effect
        // follows.
        iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("x", 0.8f, "y", 0.8f, "islocal", true, "time", 0.7f, "easetype", iTween.EaseType.easeOutElastic));
        GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
        GameObject.Find("endtask").GetComponent<AudioSource>().Play();
    }

    private void next()
    {
        // Like the other scene loads, this uses a build index.
        SceneManager.LoadScene(13);
    }

    // Update is called once per frame
    private void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
}
