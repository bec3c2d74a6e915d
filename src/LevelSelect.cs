/*
 * Shows the menu: the logo pulses, and the select banner drops in and then sways. The land and
 * water buttons pop in and then pulse, and each of these steps is started by the previous tween's
 * oncomplete. Choosing a level through tapSel disables both buttons, shows Chummi and sets isOk.
 * After that, Update widens the loading bar each frame and, once the bar is full, schedules the
 * land or sea scene 0.8 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelect : MonoBehaviour
{

    public bool isOk;
    public GameObject Chummi;

    /// <summary>
    /// Static, so the choice persists across scene loads; 1 picks the land scene and 2 the sea
    /// scene.
    /// </summary>
    static int checkLevel;
    float Amar = 0.1f;
    void Start()
    {
        Camera.main.aspect = 3f / 2f;

        iTween.ScaleTo(GameObject.Find("logo"), iTween.Hash("x", 1.05f, "y", 0.95f, "time", 0.7f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
        // A clip width of 0 hides the bar; Update grows the width past 1 to fill it.
        GameObject.Find("bar").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0f, 0f, 0f, 1f);

        // Chummi stays hidden until tapSel.
        Chummi.SetActive(false);

        iTween.MoveTo(GameObject.Find("select"), iTween.Hash("x", 0.0f, "y", 1.45f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "shwSelection", "oncompletetarget", this.gameObject));
    }

    void shwSelection()
    {
        iTween.MoveTo(GameObject.Find("select"), iTween.Hash("x", 0.1f, "speed", 0.2, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
        iTween.ScaleTo(GameObject.Find("land"), iTween.Hash("x", 1f, "y", 1f, "islocal", true, "delay", 0.1f, "time", 0.7f, "easetype", iTween.EaseType.easeOutElastic));
        // Water pops in 0.3 seconds after land, and its oncomplete starts Btns, so the looping
        // pulse begins only after both buttons have appeared.
        iTween.ScaleTo(GameObject.Find("water"), iTween.Hash("x", 1f, "y", 1f, "islocal", true, "delay", 0.4f, "time", 0.7f, "easetype", iTween.EaseType.easeOutElastic,"oncomplete","Btns","oncompletetarget",this.gameObject));
    }

    void Btns()
    {
        iTween.ScaleTo(GameObject.Find("land"), iTween.Hash("x", 1.02f, "y", 0.95f, "time", 0.5, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
        iTween.ScaleTo(GameObject.Find("water"), iTween.Hash("x", 1.02f, "y", 0.95f, "time", 0.5, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
    }
    void playLand() {
        GameObject.Find("hit1").GetComponent<ParticleSystem>().Play();
    }

    void playSea() {
        GameObject.Find("hit2").GetComponent<ParticleSystem>().Play();
    }

    void tapSel(int num) {
        // Disabling both buttons makes the first choice final.
        GameObject.Find("land").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("water").GetComponent<tk2dButton>().enabled = false;
        Chummi.SetActive(true);

        isOk = true;
        // A num other than 1 or 2 still fills the bar, but then no scene is loaded.
        checkLevel = num;


    }

    void loadLandLevel() {
        SceneManager.LoadScene(2);
    }
    void loadSeaLevel()
    {
        SceneManager.LoadScene(11);
    }

    public void showad()
    {
    }





    void Update()
    {
        // Forces landscape-left every frame.
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        if (isOk)
        {

            print("Aya hai");

            // The width grows by 0.3 per second, so going from 0 to past 1 takes about 3.3
            // seconds; at 60 frames per second, each frame adds 0.005.
            if (GameObject.Find("bar").GetComponent<tk2dClippedSprite>().ClipRect.width <= 1f)
            {
                GameObject.Find("bar").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0f, 0f, GameObject.Find("bar").GetComponent<tk2dClippedSprite>().ClipRect.width + 0.3f * Time.deltaTime, 1f);
            }
            else
            {
                print("Chal me puttar");

                if (checkLevel == 1) {
                    showad();
                    Invoke("loadLandLevel", 0.8f);
                }

                if (checkLevel == 2)
                {
                    showad();
                    Invoke("loadSeaLevel", 0.8f);
                }
                // Clearing isOk keeps the scene load from being scheduled again on later frames.
                isOk = false;


            }
        }
    }
}
