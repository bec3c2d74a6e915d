/*
 * Drives the title screen: Awake calls the Java method QuDao on the current Android activity, and
 * Start fixes the camera aspect, starts the music if it is idle, loops three clouds and drops the
 * logo in. The logo tween's completion runs shwChar, which starts a squash loop and calls shwBtns,
 * and that tween's completion runs Btns, which adds ScaleBtnEffect to Play. These steps are linked
 * only by method-name strings, so renaming one breaks the chain without a compile error.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MainMenu : MonoBehaviour
{
    private float wheel1_speed;
    private float wheel2_speed;
    private float wheel3_speed;
    private float wheel4_speed;

    public GameObject privacyBtnCheck;

    public GameObject MoreGameButton;

    void Awake()
    {
        // Reaches the running activity through UnityPlayer.currentActivity, and the using blocks
        // dispose both Java wrappers afterwards so no Java reference is kept.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("QuDao");
            }
        }
    }
    void Start()
    {
        // Forces a 3:2 projection (width 1.5 times height) whatever the device's screen ratio.
        Camera.main.aspect = 1.5f;
        Screen.fullScreen = false;
        wheel1_speed = 5f;
        wheel2_speed = 5f;
        wheel3_speed = 5f;
        wheel4_speed = 5f;

        GameManager.Instance.seaReservesCheck = false;

        // Starting playback only when idle lets a track that is already running continue instead
        // of restarting from the beginning.
        if (!GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying )
        {
            GameObject.Find("BgSound").GetComponent<AudioSource>().Play();
        }

        iTween.MoveTo(GameObject.Find("logo"), iTween.Hash("x", -2.01f, "y", 0.77f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "shwChar", "oncompletetarget", gameObject));

        // Speed 1 is one world unit per second, so travel time depends on distance, and loop type
        // loop snaps back to the start and repeats. The 0.1, 0.5 and 0.9 s delays stagger the
        // three clouds.
        iTween.MoveTo(GameObject.Find("cloud1"), iTween.Hash("x", -5.95f, "y", 2.8f, "delay", 0.1f, "speed", 1.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));

        iTween.MoveTo(GameObject.Find("cloud2"), iTween.Hash("x", -7f, "y", 2.73f, "delay", 0.5f, "speed", 1.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.MoveTo(GameObject.Find("cloud3"), iTween.Hash("x", -6.75f, "y", 2.59f, "delay", 0.9f, "speed", 1.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }
    public void Qudao_CallBack()
    {

        MoreGameButton.SetActive(false);
    }
    void shwChar()
    {
        // Ping-pongs between 1.05 by 0.95 and back, 0.5 s each way, giving an endless squash.
        iTween.ScaleTo(GameObject.Find("logo"), iTween.Hash("x", 1.05f, "y", 0.95f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
        shwBtns();
    }
    void shwBtns()
    {
        // Coordinates are relative to Play's parent because islocal is true.
        iTween.MoveTo(GameObject.Find("Play"), iTween.Hash("x", -0.53f, "y", -1.82f, "islocal", true, "delay", 0.10f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "Btns", "oncompletetarget", gameObject));
    }
    void Btns()
    {
        GameObject.Find("Play").AddComponent<ScaleBtnEffect>();
    }
    void playBtn()
    {
        GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
    }
    void play()
    {
        // Invoked by name, so loadLevel runs on this component 0.8 s later.
        Invoke("loadLevel", 0.8f);
    }
    void loadLevel()
    {
        SceneManager.LoadScene(1);
    }
    void rate()
    {
    }
    public void okBtn()
    {
        // Hides the privacy panel, turns the tk2dButton components on privacybtn and Play back on,
        // and sets the static ExitDialog.exitcheck flag.
        privacyBtnCheck.SetActive(false);
        GameObject.Find("privacybtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Play").GetComponent<tk2dButton>().enabled = true;
        ExitDialog.exitcheck = true;
    }
    public void privacyBtn()
    {
        print("隐私条款");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("YinSi");
            }
        }
    }
    public void MoreGameBtn()
    {
        print("更多精彩");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("MoreGame");
            }
        }
    }
    public void KeFu()
    {
        print("联系客服");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("KeFu");
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

        // Reapplied every frame so landscape-left stays in force.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
}
