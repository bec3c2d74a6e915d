/*
 * Plays a single-valve version of the filling sequence: the tanker drives in, the valve unlocks
 * when the tanker parks, turning the valve starts the oil flow, and a fixed 4-second timer ends
 * the task and shows the next button. The steps are chained through iTween oncomplete and Invoke
 * callbacks named by string, so the method names must stay in sync with those strings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SingleValveScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Camera.main.aspect = 1.5f;
		// The valve stays locked until stopTanker runs at the end of the 3-second drive.
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("tanker"),iTween.Hash("x",0.23f,"y",-0.51f,"islocal",true,"time",3f,"easetype",iTween.EaseType.easeOutSine,"oncomplete","stopTanker","oncompletetarget",gameObject));
		// The loop bound 5 covers tire1 to tire4.
		for (int i = 1; i < 5; i++) {
			iTween.RotateTo (GameObject.Find ("tire"+i), iTween.Hash ("z", 1080f, "time", 3f, "easetype", iTween.EaseType.easeOutSine,"looptype",iTween.LoopType.loop));
		}
		GameObject.Find ("cranesound").GetComponent<AudioSource> ().Play ();
	}

	void stopTanker(){
		GameObject.Find ("cranesound").GetComponent<AudioSource> ().Stop ();
		for (int i = 1; i < 5; i++) {
			iTween.Stop (GameObject.Find ("tire" + i));
		}
		GameObject.Find ("pointer").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = true;
	}

	/// <summary>
	/// Hides the pointer and disables the valve before the 1.8-second spin, whose completion calls
	/// fillTank.
	/// </summary>
	void tapValve(){
		GameObject.Find ("pointer").GetComponent<SpriteRenderer> ().color = new Color(1,1,1,0);
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = false;
		iTween.RotateTo(GameObject.Find("valve"),iTween.Hash("z",-1080f,"time",1.8f,"easetype",iTween.EaseType.easeOutSine,"oncomplete","fillTank","oncompletetarget",gameObject));
	}

	void fillTank(){
		GameObject.Find ("water").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("oil").GetComponent<ParticleSystem> ().Play ();
		// The oil flows for a fixed 4 seconds, and then shwnext stops the water and oil.
		Invoke ("shwnext",4f);
	}
	void shwnext(){
		GameObject.Find ("water").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("hit2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("hit2").GetComponent<AudioSource> ().Play ();
		// Picks one of voice1 to voice8, because the upper bound of integer Range is exclusive.
		GameObject.Find ("voice"+Random.Range(1,9)).GetComponent<AudioSource>().Play();
		GameObject.Find ("oil").GetComponent<ParticleSystem> ().Stop ();
		iTween.ScaleTo (GameObject.Find("next"),iTween.Hash("x",0.8f,"y",0.8f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutBack));
		GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
		GameObject.Find("endtask").GetComponent<AudioSource>().Play();
	}

	void next(){
		// Loads build index 10 from the scene order in the build settings.
		SceneManager.LoadScene (10);
	}
	// Update is called once per frame
	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeRight;
	}
}
