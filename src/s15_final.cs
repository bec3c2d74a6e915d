/*
 * Plays a scripted ending: the cars drive in with spinning tyres while clouds drift on loops, then
 * the tyres stop, the home and replay buttons slide in, an effect and sound play, and the cars
 * drive on and stop. Each stage starts the next through an iTween oncomplete callback that calls a
 * method on this object by name. home and replay clear a GameManager flag and load scene 0 or 1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class s15_final : MonoBehaviour
{
    void Start()
    {
        // Forces a 3:2 view regardless of the device's screen shape.
        Camera.main.aspect = 1.5f;
        iTween.MoveTo(GameObject.Find("cars"), iTween.Hash("x",14.66f,"y",0f,"islocal",true,"speed",2f,"easetype",iTween.EaseType.linear,"oncomplete","shwBtns","oncompletetarget",gameObject));
        for (var i = 1;i<9;i++){
            // Tyres are named tyre1 to tyre8; the loop restarts the -1080 degree turn (three
            // spins), so the wheels keep turning until iTween.Stop is called.
            iTween.RotateTo(GameObject.Find("tyre"+i),iTween.Hash("z",-1080f,"islocal",true,"speed",200f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
        }
        iTween.MoveTo(GameObject.Find("cloud1"), iTween.Hash("x", -58.4f, "y", 2.5f, "delay", 0.1f, "speed", 1f, "easetype",iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.MoveTo(GameObject.Find("cloud2"), iTween.Hash("x", -55.2f, "y", 2.5f, "delay", 3f, "speed", 1.1f, "easetype",iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.MoveTo(GameObject.Find("cloud3"), iTween.Hash("x", -62f, "y", 2.5f, "delay", 4f, "speed", 1.2f, "easetype",iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        
        
    }
    void shwBtns(){
        
        for (var i = 1;i<9;i++){
            iTween.Stop(GameObject.Find("tyre"+i));
        }
        iTween.MoveTo(GameObject.Find("home"),iTween.Hash("x",8.66f,"y",1.27f,"islocal",true,"delay",0.1f,"time",0.7f,"easetype",iTween.EaseType.easeInOutBack));
        // Only the replay tween chains onward, so Btns runs 0.4 s delay plus 0.7 s tween, 1.1 s
        // after shwBtns.
        iTween.MoveTo(GameObject.Find("replay"),iTween.Hash("x",8.66f,"y",0.21f,"islocal",true,"delay",0.4f,"time",0.7f,"easetype",iTween.EaseType.easeInOutBack,"oncomplete","Btns","oncompletetarget",gameObject));
        
        GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
        GameObject.Find("endtask").GetComponent<AudioSource>().Play();
    }
    void Btns(){
        // Continues the drive from local x 14.66 to 24.62, where stopCars halts the looping tyres.
        iTween.MoveTo(GameObject.Find("cars"), iTween.Hash("x", 24.62f, "y", 0f, "islocal", true, "speed", 2f, "easetype", iTween.EaseType.linear,"oncomplete","stopCars","oncompletetarget",gameObject));
        //make all tyres move with the cars.
        for (var i = 1;i<9;i++){
            iTween.RotateTo(GameObject.Find("tyre"+i),iTween.Hash("z",-1080f,"islocal",true,"speed",200f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
        }
    }
    void stopCars(){
        for (var i = 1;i<9;i++){
            iTween.Stop(GameObject.Find("tyre"+i));
        }
    }
    void home(){
        GameManager.Instance.seaReservesCheck=false;
        SceneManager.LoadScene(0);
    }
    void replay(){
        GameManager.Instance.seaReservesCheck=false;
        SceneManager.LoadScene(1);
    }
    void rate(){
        
    }
    void Update()
    {
        // Reasserted every frame, not just once in Start.
        Screen.orientation = ScreenOrientation.LandscapeLeft;

    }
}
