/*
 * Runs a ship-flight scene: Start fixes the camera aspect, slides the main camera to x = -47 and
 * loops three clouds. When the camera tween ends, iTween calls stopShip by name, which locks the
 * up/down buttons and springs "controller" into place. That tween's completion calls shwnext,
 * which stops the engine sound, pops "next" and plays the end effect; the pop's completion then
 * enables LeftArrowEffect through btnEffect. DownBtn and UpBtn snap the ship between two fixed
 * heights, and stopAll only pops the replay button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShipSceneController : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        Camera.main.aspect = 1.5f;
        // Because "speed" is given instead of "time", the duration grows with the distance to
        // travel. "islocal" makes x and y local coordinates. iTween finds stopShip by its name on
        // this object, so renaming that method silently ends the chain.
        iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("x", -47f, "y", 0f, "islocal", true, "speed", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "stopShip", "oncompletetarget", this.gameObject));
        // LoopType.loop jumps each cloud back to its start on every cycle, and the different
        // delays keep the three clouds out of step.
        iTween.MoveTo(GameObject.Find("cloud1"), iTween.Hash("x", -58.4f, "y", 1.8f, "delay", 0.1f, "speed", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.MoveTo(GameObject.Find("cloud2"), iTween.Hash("x", -55.2f, "y", 1.8f, "delay", 3f, "speed", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.MoveTo(GameObject.Find("cloud3"), iTween.Hash("x", -62f, "y", 1.8f, "delay", 4f, "speed", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }

    private void stopShip()
    {
        // Once the camera has arrived, both buttons are disabled so the ship's height can no
        // longer change.
        GameObject.Find("DownBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("UpBtn").GetComponent<tk2dButton>().enabled = false;
        iTween.MoveTo(GameObject.Find("controller"), iTween.Hash("x", -0.4f, "y", -5.92f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutElastic, "oncomplete", "shwnext", "oncompletetarget", this.gameObject));
    }

    public void stopAll()
    {
        iTween.ScaleTo(GameObject.Find("replay"), iTween.Hash("x", 1f, "y", 1f, "islocal", true, "time", 0.7f, "easetype", iTween.EaseType.easeOutElastic));
    }

    private void DownBtn()
    {
        // DownBtn and UpBtn differ only in y: -1.47 here and -0.1 in UpBtn.
        GameObject.Find("ship").transform.localPosition = new Vector3(-0.33f, -1.47f, 6f);
    }

    private void UpBtn()
    {
        GameObject.Find("ship").transform.localPosition = new Vector3(-0.33f, -0.1f, 6f);
    }

    private void shwnext()
    {
        GameObject.Find("shipsound").GetComponent<AudioSource>().Stop();
        // This "next" pop has an oncomplete, unlike stopAll's replay pop, so the arrow effect
        // starts only after the pop finishes.
        iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("x", 0.8f, "y", 0.8f, "islocal", true, "time", 0.7f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "btnEffect", "oncompletetarget", this.gameObject));
        GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
        GameObject.Find("endtask").GetComponent<AudioSource>().Play();
    }

    private void btnEffect()
    {
        GameObject.Find("next").GetComponent<LeftArrowEffect>().enabled = true;
    }

    private void tapReplay()
    {
        // Scenes are loaded by build index, so reordering the build list changes which scene
        // loads.
        SceneManager.LoadScene(11);
    }

    private void next()
    {
        SceneManager.LoadScene(12);
    }

    // Update is called once per frame
    void Update()
    {
        // The orientation is reassigned on every frame, not once.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
}
