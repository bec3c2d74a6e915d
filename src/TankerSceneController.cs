/*
 * Plays a tanker-filling scene. The tanker drives in over 3s with its tires spinning, then
 * showValve stops the tires, lights pointer1 and enables the valve. The first tap pours oil until
 * stopFilling drives the tanker out and back, and the second tap reveals txt and then the next
 * button. btnTap is the stage counter that tapValve and pourOil branch on.
 */
using UnityEngine;
using UnityEngine.SceneManagement; //<--- YOU SHOULD HAVE THIS LINE


public class TankerSceneController : MonoBehaviour
{

    private int btnTap;
    private float wheel1_speed;
    private float wheel2_speed;
    private float wheel3_speed;
    private float wheel4_speed;
    void Start()
    {
		
        Camera.main.aspect = 1.5f/1f;
        wheel1_speed=5;
        wheel2_speed=5;
        wheel3_speed=5;
        wheel4_speed=5;
        // Valve input stays switched off until showValve turns it back on after the tanker
        // arrives.
        GameObject.Find("valve").GetComponent<tk2dButton>().enabled = false;
        btnTap = 0;
		GameObject.Find("2").transform.Rotate(new Vector3(0, 0, 0));
        iTween.RotateTo(GameObject.Find("2"), iTween.Hash("z", -15f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameObject.Find("4").transform.Rotate(new Vector3(0, 0, 0));
         iTween.RotateTo(GameObject.Find("4"), iTween.Hash("z", -23f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		 GameObject.Find("3").transform.Rotate(new Vector3(0, 0, 0));
		 iTween.RotateTo(GameObject.Find("3"), iTween.Hash("z", 17.4f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        digRod();
        iTween.MoveTo(GameObject.Find("tanker"), iTween.Hash("x", -5.37f, "y", 2.12f, "islocal", true, "time", 3f, "easetype", iTween.EaseType.linear, "oncomplete", "showValve", "oncompletetarget" , gameObject));
        for(int i=1;i<6;i++){
        	// Each tire turns -1080 degrees (three turns) every 1.8s, looping, while the tanker
        	// moves.
        	iTween.RotateTo(GameObject.Find("tire"+i), iTween.Hash("z", -1080f, "time", 1.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        }
        iTween.MoveTo(GameObject.Find("cloud1"), iTween.Hash("x",-11.8f, "y",4f, "delay", .1f,"speed", 1f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.MoveTo(GameObject.Find("cloud2"), iTween.Hash("x",-16.5f, "y",4f, "delay", 3f,"speed", 1f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.MoveTo(GameObject.Find("cloud3"), iTween.Hash("x",-13.8f, "y",4f, "delay", 4f,"speed", 1f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));

    }
    /// <summary>
    /// digRod and backPos call each other on completion, moving pipe 1 between two local positions
    /// every second for as long as the scene runs.
    /// </summary>
    void digRod(){

        iTween.MoveTo(GameObject.Find("pipe 1"), iTween.Hash("x",-2.66f, "y",0.06f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "backPos", "oncompletetarget" , gameObject));

    }
    void backPos(){

        iTween.MoveTo(GameObject.Find("pipe 1"), iTween.Hash("x",-2.4f, "y",-0.25f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "digRod", "oncompletetarget" , gameObject));

    }





    void showValve()
    {
        for(int i=1;i<6;i++){
        iTween.Stop(GameObject.Find("tire"+i));
        }
        GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        GameObject.Find("valve").GetComponent<tk2dButton>().enabled = true;
    }
    /// <summary>
    /// The button is disabled on every tap and only showValve re-enables it, so each arrival of the
    /// tanker allows one tap. After the second tap nothing calls showValve again.
    /// </summary>
    void tapValve()
    {
		btnTap++;
        GameObject.Find("valve").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);


        if (btnTap == 1)
        {
            iTween.RotateTo(GameObject.Find("valve"), iTween.Hash("z", 1080f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "pourOil", "oncompletetarget" , gameObject));
            // This is scheduled from the tap, not from pourOil. The valve spin takes 1s, so oil
            // flows for about 4s before stopFilling runs.
            Invoke("stopFilling",5f);
        }
        if (btnTap == 2)
        {
            iTween.RotateTo(GameObject.Find("valve"), iTween.Hash("z", 1080f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "pourOil", "oncompletetarget" , gameObject));
        }
    }
    /// <summary>
    /// Runs after the valve spin. When btnTap is 1 it starts the oil and the water sound; when
    /// btnTap is 2 it scales in txt, whose completion shows the next button.
    /// </summary>
    void pourOil()
    {
		GameObject.Find("hit2").GetComponent<ParticleSystem>().Play();
        if (btnTap == 1)
        {
            GameObject.Find("oil").GetComponent<ParticleSystem>().Play();
            GameObject.Find("water").GetComponent<AudioSource>().Play();
        }
        if (btnTap == 2)
        {
            iTween.ScaleTo(GameObject.Find("txt"), iTween.Hash("x", 1f, "y", 1f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutElastic, "oncomplete", "shwNext", "oncompletetarget" , gameObject));
        } 
        
    }
    /// <summary>
    /// Ends the first fill and drives the tanker off to x -13 with its tires reversed. tankerRenter
    /// then brings it back.
    /// </summary>
    void stopFilling()
    {
        GameObject.Find("oil").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("hit3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("voice" + Random.Range(1,9)).GetComponent<AudioSource>().Play();
        GameObject.Find("water").GetComponent<AudioSource>().Stop();
        iTween.MoveTo(GameObject.Find("tanker"), iTween.Hash("x", -13f, "y", 2.12f, "islocal", true, "time", 3f, "easetype", iTween.EaseType.linear, "oncomplete", "tankerRenter", "oncompletetarget" , gameObject));
        for(int i=1;i<6;i++){
        iTween.RotateTo(GameObject.Find("tire"+i), iTween.Hash("z", 1080f, "time", 1.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        }

    }

    /// <summary>
    /// Returns the tanker to x -5.37 with the forward tire spin. Its completion calls showValve,
    /// which re-arms the valve for the second tap.
    /// </summary>
    void tankerRenter()
    {
        iTween.MoveTo(GameObject.Find("tanker"), iTween.Hash("x", -5.37f, "y", 2.12f, "islocal", true, "time", 3f, "easetype", iTween.EaseType.linear, "oncomplete", "showValve", "oncompletetarget" , gameObject));
        for(int i=1;i<6;i++){
        iTween.RotateTo(GameObject.Find("tire"+i), iTween.Hash("z", -1080f, "time", 1.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        }

    }
    void shwNext()
    {
        iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("x", 0.8f, "y", 0.8f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "", "oncompletetarget", gameObject));
    }
    void next()
    {
        SceneManager.LoadScene(6);
    }
    void Update(){
    Screen.orientation = ScreenOrientation.LandscapeLeft;
    // At speed 5 each wheel turns 40 * 5 = 200 degrees per second, scaled by Time.deltaTime so the
    // rate doesn't depend on frame rate. The object named wheel spins the opposite way to the
    // others.
    GameObject.Find("small wheel").transform.Rotate(0, 0, -40 * Time.deltaTime * wheel1_speed);
    GameObject.Find("6").transform.Rotate(0, 0, -40 * Time.deltaTime * wheel2_speed);
	GameObject.Find("7").transform.Rotate(0, 0, -40 * Time.deltaTime * wheel3_speed);
    GameObject.Find("wheel").transform.Rotate(0, 0, 40 * Time.deltaTime * wheel3_speed);
    
    }

}
