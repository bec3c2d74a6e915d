/*
 * Runs a three-valve oil-filling sequence through chained iTween completion callbacks: the tanker
 * drives in, the camera pans, and each valve unlocks only after the previous step's animation or
 * timer finishes. The callbacks are named by string ("stopTanker", "shwBtns", "fillTank",
 * "shwValve2", "lastValve"), so renaming one of these methods breaks the chain. Scene objects are
 * looked up with GameObject.Find on every use, so their names in the scene must match exactly.
 * Valve 1 drives a coroutine that grows the oil sprite, valve 2 uses a fixed 4-second timer, and
 * valve 3 ends the scene and notifies the Android activity.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class OilFillingScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Forces a 3:2 aspect so the fixed tween coordinates below frame the same regardless of
		// screen shape.
		Camera.main.aspect = 1.5f;
		// Valves stay locked until the tanker has parked; i runs from 1 to 3, matching valve1 to
		// valve3.
		for (int i = 1; i < 4; i++) {
			GameObject.Find ("valve"+i).GetComponent<tk2dButton> ().enabled = false;
		}
		// When the 3-second drive ends, iTween calls stopTanker on this object; the tire spins
		// below use the same duration.
		iTween.MoveTo (GameObject.Find ("tanker"),iTween.Hash("x",-5.19f,"y",0f,"islocal",true,"time",3f,"easetype",iTween.EaseType.easeOutSine,"oncomplete","stopTanker","oncompletetarget",gameObject));
		for (int i = 1; i < 4; i++) {
			iTween.RotateTo (GameObject.Find ("tire"+i), iTween.Hash ("z", -1080f, "time", 3f, "easetype", iTween.EaseType.easeOutSine,"looptype",iTween.LoopType.loop));
		}
		// Height 0 empties the tank; tankFilling later grows y in steps of 5 while the width stays
		// 413.
		GameObject.Find ("crude_oil").GetComponent<tk2dTiledSprite> ().dimensions = new Vector2 (413, 0);
		GameObject.Find ("cranesound").GetComponent<AudioSource> ().Play ();
	}
	/// <summary>
	/// Completion callback of the tanker drive. The tire tweens loop, so they must be stopped
	/// explicitly here.
	/// </summary>
	void stopTanker(){
		GameObject.Find ("cranesound").GetComponent<AudioSource> ().Stop ();
		for (int i = 1; i < 4; i++) {
			iTween.Stop (GameObject.Find ("tire" + i));
		}
		// Only when this 2-second camera pan finishes does shwBtns unlock the first valve.
		iTween.MoveTo (GameObject.Find ("Main Camera"),iTween.Hash("x",-0.26f,"y",0f,"islocal",true,"time",2f,"easetype",iTween.EaseType.easeOutSine,"oncomplete","shwBtns","oncompletetarget",gameObject));
	}
	void shwBtns(){
		GameObject.Find ("pointer1").GetComponent<SpriteRenderer> ().color = new Color(1,1,1,1);
		GameObject.Find ("valve1").GetComponent<tk2dButton> ().enabled = true;
	}
	/// <summary>
	/// Shared handler for all three valves; num (1 to 3) builds the names valve{num} and
	/// pointer{num}. Nothing in this class re-enables a valve after this, so each valve runs its
	/// sequence once.
	/// </summary>
	void valveBtn(int num){
		GameObject.Find ("valve"+num).GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("pointer"+num).GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
		// num is forwarded through oncompleteparams so fillTank knows which valve finished
		// turning.
		iTween.RotateTo(GameObject.Find("valve"+num),iTween.Hash("z",-1080f,"time",1.8f,"easetype",iTween.EaseType.easeOutSine,"oncomplete","fillTank","oncompleteparams",num,"oncompletetarget",gameObject));
	}
	/// <summary>
	/// Called by iTween after a valve spin. The water sound starts for every valve; after valve 2
	/// it keeps playing until fillTank(3) stops it.
	/// </summary>
	void fillTank(int num){
		GameObject.Find ("water").GetComponent<AudioSource> ().Play ();
		// For valve 1 the tank level is animated by tankFilling, which also schedules the step
		// that unlocks valve 2.
		if (num == 1) {
			StartCoroutine (tankFilling());
			GameObject.Find ("oil").GetComponent<ParticleSystem> ().Play ();
		}
		if (num == 2) {
			GameObject.Find ("oil2").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("light").GetComponent<Animator> ().enabled = true;
			// Valve 3 unlocks after a fixed 4 seconds instead of a tween callback; lastValve also
			// stops the oil2 particles started above.
			Invoke ("lastValve", 4f);
			GameObject.Find ("hit2").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("hit2").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("steam").GetComponent<AudioSource> ().Play ();
			// Integer Random.Range excludes its upper bound, so this picks one of voice1 to
			// voice8.
			GameObject.Find ("voice" + Random.Range (1, 9)).GetComponent<AudioSource> ().Play ();
			// Tilting the cap 12 degrees and ping-ponging it back to 0 every 0.2 seconds makes it
			// rock continuously.
			GameObject.Find ("smoke cap").transform.Rotate (new Vector3 (0, 0, 12));
			iTween.RotateTo (GameObject.Find ("smoke cap"), iTween.Hash ("z", 0f, "time", 0.2f, "easeType", iTween.EaseType.easeOutSine, "looptype", iTween.LoopType.pingPong));
			GameObject.Find ("Steam").GetComponent<ParticleSystem> ().Play ();
		}
		if (num == 3) {
			print ("scene end");
			// Calls ShowWin on the current Unity Android activity; the using blocks dispose the
			// Java references once the call returns.
			using (AndroidJavaClass UniClass = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" )) {
				using (AndroidJavaObject currentActivity = UniClass.GetStatic<AndroidJavaObject>( "currentActivity" )) {
					currentActivity.Call( "ShowWin" );
				}
			}

			GameObject.Find ("water").GetComponent<AudioSource> ().Stop ();
			iTween.ScaleTo (GameObject.Find("next"),iTween.Hash("x",0.8f,"y",0.8f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutBack));
			GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
			GameObject.Find("endtask").GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// Each 0.05-second tick adds 5 to the sprite height, so starting from 0 it takes 109 ticks
	/// (about 5.5 seconds) to reach 545 and pass 544. It then stops the water and oil, plays the
	/// hit effects, and pans the camera, whose completion unlocks valve 2.
	/// </summary>
	IEnumerator tankFilling(){
		yield return new WaitForSeconds (0.1f);
		while(GameObject.Find ("crude_oil").GetComponent<tk2dTiledSprite> ().dimensions.y < 544) {
			GameObject.Find ("crude_oil").GetComponent<tk2dTiledSprite> ().dimensions = new Vector2 (413, GameObject.Find ("crude_oil").GetComponent<tk2dTiledSprite> ().dimensions.y+5);
			yield return new WaitForSeconds (0.05f);
		}
		print ("end");
		GameObject.Find ("water").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("oil").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("hit1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("hit1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("voice" + Random.Range (1, 9)).GetComponent<AudioSource> ().Play ();
		// Pans the camera to x 4.8 over 2 seconds; shwValve2 then shows pointer2 and enables
		// valve2.
		iTween.MoveTo (GameObject.Find ("Main Camera"),iTween.Hash("x",4.8f,"y",0f,"islocal",true,"time",2f,"easetype",iTween.EaseType.easeOutSine,"oncomplete","shwValve2","oncompletetarget",this.gameObject));
	}

	void shwValve2(){
		GameObject.Find ("pointer2").GetComponent<SpriteRenderer> ().color = new Color(1,1,1,1);
		GameObject.Find ("valve2").GetComponent<tk2dButton> ().enabled = true;
	}
	IEnumerator lightOn(){
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("light").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
		yield return new WaitForSeconds (0.3f);
		GameObject.Find ("light").GetComponent<SpriteRenderer> ().color = new Color(1,1,1,1);
		yield return new WaitForSeconds (0.1f);
		StartCoroutine (lightOn());
	}
	/// <summary>
	/// Reached 4 seconds after fillTank(2) through Invoke.
	/// </summary>
	void lastValve(){
		GameObject.Find ("pointer3").GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		GameObject.Find ("valve3").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("oil2").GetComponent<ParticleSystem> ().Stop ();

	}
	/// <summary>
	/// Loads build index 9, so it depends on the scene order in the build settings.
	/// </summary>
	void next(){
		SceneManager.LoadScene (9);
	}
	// Update is called once per frame
	void Update () {
		// Reapplied every frame, locking the display to landscape-right.
		Screen.orientation = ScreenOrientation.LandscapeRight;
	}
}
