/*
 * Runs the tanker-filling scene as one chain of iTween animations, each step naming the next
 * method in its oncomplete, so control passes from Start through camChild, camPosM and Btn, then
 * from tapLid through camPos, shwPipe and truckInside, then from tapValve to shwnext and finally
 * next. The two taps are the only points where the chain waits for the player. The lid and valve
 * buttons stay disabled until the step before them turns them on, and each tap turns its button
 * off again. Every object is fetched by name with GameObject.Find, so the scene must contain
 * objects with exactly these names.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TankerScene : MonoBehaviour
{
    
    void Start()
    {
        // Fixes a 3:2 view whatever the device screen is, so the hard-coded positions below land
        // in the same place on every device.
        Camera.main.aspect = 3f / 2f;

        // Both tap targets start disabled; Btn and truckInside enable them once the animations
        // before them have finished.
        GameObject.Find("lid").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("valve").GetComponent<tk2dButton>().enabled = false;

        // Each cloud drifts at 1 unit per second to its target and, with loop, jumps back to its
        // start and repeats; the staggered delays keep the clouds out of step.
        iTween.MoveTo(GameObject.Find("cloud1"), iTween.Hash("x", -15.4f, "y", 2.8f, "delay", 0.1f, "speed", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.MoveTo(GameObject.Find("cloud2"), iTween.Hash("x", -12.2f, "y", 2.8f, "delay", 3, "speed", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.MoveTo(GameObject.Find("cloud3"), iTween.Hash("x", -19f, "y", 2.6f, "delay", 4, "speed", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));

        GameObject.Find("cranesound").GetComponent<AudioSource>().Play();
        // oncomplete names the next step on this object; iTween reaches the method by name, so
        // renaming any step method breaks the chain without a compile error.
        iTween.MoveTo(GameObject.Find("tanker"), iTween.Hash("x", -5.8f, "y", -1.7f, "islocal", true, "time", 3.0f, "easetype", iTween.EaseType.linear, "oncomplete", "camChild", "oncompletetarget", this.gameObject));

        // Covers tire1 to tire5; each turns to -1080 degrees, three full turns, every 1.8 seconds,
        // repeating until camPosM stops it.
        for (int _i = 1; _i < 6; _i++)
            {
                iTween.RotateTo(GameObject.Find("tire"+_i), iTween.Hash("z", -1080f, "time", 1.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
            }
    }
    void camChild()
    {
        // Parenting the tanker to the camera makes it ride along while the camera pans, which
        // keeps it in view.
        GameObject.Find("tanker").transform.parent = GameObject.Find("Main Camera").transform;
        iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("x", 4.8f, "y", 0f, "islocal", true, "time", 4.0f, "easetype", iTween.EaseType.linear, "oncomplete", "camPosM", "oncompletetarget", this.gameObject));
    }
    void camPosM()
    {
        for (int _i = 1; _i < 6; _i++)
        {
            iTween.Stop(GameObject.Find("tire" + _i));
        }
        // Handing the tanker to s9 before the camera pans back leaves it where it is, instead of
        // following the camera.
        GameObject.Find("tanker").transform.parent = GameObject.Find("s9").transform;   
        iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("x", -4.8f, "y", 0f, "islocal", true, "time", 4.0f, "easetype", iTween.EaseType.linear, "oncomplete", "Btn", "oncompletetarget", this.gameObject));
        GameObject.Find("cranesound").GetComponent<AudioSource>().Stop();
    }
    void Btn()
    {
        // Alpha 1 shows the pointer hint; tapLid and tapValve hide their pointers again with alpha
        // 0.
        GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        GameObject.Find("lid").GetComponent<tk2dButton>().enabled = true;
    }
    void tapLid()
    {
        // Disabling the lid first stops a second tap from restarting the lid animation while it is
        // moving.
        GameObject.Find("lid").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        iTween.MoveTo(GameObject.Find("lid"), iTween.Hash("x", -6.07f, "y", -2.69f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "camPos", "oncompletetarget", this.gameObject));
    }
    void camPos()
    {
        GameObject.Find("hit3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("hit3").GetComponent<AudioSource>().Play();
        // Drives the tanker to local x 4.13 in 2 seconds while the tires spin more slowly, one
        // 1080-degree cycle per 4 seconds; shwPipe then ends both the tire spin and the crane
        // sound.
        iTween.MoveTo(GameObject.Find("tanker"), iTween.Hash("x", 4.13f, "y", -1.7f, "islocal", true, "time", 2.0f, "easetype", iTween.EaseType.linear, "oncomplete", "shwPipe", "oncompletetarget",this.gameObject));
        for (int _i = 1; _i < 6; _i++)
        {
            iTween.RotateTo(GameObject.Find("tire" + _i), iTween.Hash("z", -1080f, "time", 4f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        }
        GameObject.Find("cranesound").GetComponent<AudioSource>().Play();

    }
    void shwPipe()
    {
        // The pipe grows to full scale with an elastic overshoot, and the tires and crane sound
        // stop at the moment the pipe starts to grow.
        iTween.ScaleTo(GameObject.Find("pipe"), iTween.Hash("x", 1f, "y", 1f, "islocal", true, "time", 0.7f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "truckInside", "oncompletetarget", this.gameObject));
        for (int _i = 1; _i < 6; _i++)
        {
            iTween.Stop(GameObject.Find("tire" + _i));
        }
        GameObject.Find("cranesound").GetComponent<AudioSource>().Stop();
    }
    void truckInside()
    {
        GameObject.Find("cranesound").GetComponent<AudioSource>().Stop();
        // Enables the valve and shows its pointer, the second and last point where the scene waits
        // for a tap.
        GameObject.Find("valve").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("pointer2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
    }
    void stopTanker()
    {
        GameObject.Find("cranesound").GetComponent<AudioSource>().Stop();
    }
    void tapValve()
    {
        GameObject.Find("valve").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("pointer2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        // The valve spins three turns in 1.8 seconds only once, with no loop, and then shwnext
        // reveals the next button.
        iTween.RotateTo(GameObject.Find("valve"), iTween.Hash("z", -1080f, "time", 1.8f, "easetype", iTween.EaseType.linear, "oncomplete", "shwnext", "oncompletetarget", this.gameObject));
    }
    void shwnext()
    {
        // next is scaled to 0.8 rather than 1; it has no oncomplete, so the chain ends here until
        // next is called.
        iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("x", 0.8f, "y", 0.8f, "islocal", true, "time", 0.7f, "easetype", iTween.EaseType.easeOutElastic));
        GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
        GameObject.Find("endtask").GetComponent<AudioSource>().Play();

    }
    void next()
    {
        // Loads the scene at build index 16, replacing this one.
        SceneManager.LoadScene(16);
    }
    void Update()
    {
        // Reasserts landscape-left every frame, so the device cannot rotate the view away from it.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
}
