/*
 * Runs a valve-turning scene. Start sets the view, shows the pointer and loops three clouds.
 * valveBtn spins the valve, and iTween's oncomplete message and Invoke then chain fillTank and
 * shwnext. shwnext stops the fill effects, grows the "next" object and sets seaReservesCheck. next
 * sets wrenchCheck and loads build index 7.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ValveTaskScene : MonoBehaviour {

	void Start () {

		Camera.main.aspect = 1.5f;

		GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		// Cleared on entry and set again only in shwnext, so it reads true only after the tank has
		// finished filling.
		GameManager.Instance.seaReservesCheck = false;

		iTween.MoveTo(GameObject.Find("cloud1"),iTween.Hash("x",-58.4f,"y",1.8f ,"delay",0.1f ,"speed",1f ,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));

		iTween.MoveTo(GameObject.Find("cloud2"),iTween.Hash("x",-55.2f,"y",1.8f ,"delay",3f ,"speed",1.1f ,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));

		iTween.MoveTo(GameObject.Find("cloud3"),iTween.Hash("x",-62f,"y",1.8f ,"delay",4f ,"speed",1.2f ,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));

	}

	void valveBtn(){
		GameObject.Find ("hit2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("hit2").GetComponent<AudioSource> ().Play ();
		// Disabling the button stops a second tap from restarting the spin and the fill chain
		// partway through.
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);

		// -1080 degrees on z is three full turns in 1.8 s, after which iTween sends fillTank to
		// this object.
		iTween.RotateTo(GameObject.Find("valve"),iTween.Hash("z",-1080f ,"time",1.8f ,"easetype", iTween.EaseType.linear,"oncomplete","fillTank","oncompletetarget",gameObject));
	}

	void fillTank(){
		GameObject.Find("water").GetComponent<AudioSource>().Play();
		GameObject.Find ("oil").GetComponent<ParticleSystem>().Play();

		// The water sound and oil particles run for 3 seconds before shwnext stops them.
		Invoke ("shwnext",3.0f);
	}

	void shwnext(){
	
		GameObject.Find("water").GetComponent<AudioSource>().Stop();
		GameObject.Find ("oil").GetComponent<ParticleSystem>().Stop();

		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("x",0.5f,"y",0.5f,"islocal",true ,"time",0.7f,"easetype", iTween.EaseType.easeOutElastic));

		GameManager.Instance.seaReservesCheck = true;

		GameObject.Find ("endtask").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("endtask").GetComponent<AudioSource> ().Play ();
	}

	void next(){
		GameManager.Instance.wrenchCheck = true;
		SceneManager.LoadScene (7);
	}

	void Update () {
		// Set every frame rather than once, so the screen stays in LandscapeLeft for as long as
		// the scene runs.
		Screen.orientation = ScreenOrientation.LandscapeLeft;

	}
}
