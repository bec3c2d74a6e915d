/*
 * Runs the lane-switching drive: the tanker rolls in, the lane controls slide up, and the tanker
 * is parented to the camera so a 20-second camera pan carries it past streams of spawned cars
 * until factoryArea ends the run. Two self-restarting coroutines spawn cars in two lanes, naming
 * them "carN" and "car_N" from static counters so other methods can find them by name. The Up and
 * Down buttons move the tanker between two fixed heights and toggle the collider of the newest
 * "car_" car. A crash reported by TankerCarCollider leads to stopAll, and the end of the pan leads
 * to factoryArea; both stop all coroutines and destroy the "cars" parent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class TankerCarScene : MonoBehaviour {

	/// <summary>
	/// Prefabs for the two streams: car1 and car2 head for the lane ending at y -2.55, and car3 and
	/// car4 for the lane ending at y -1.71.
	/// </summary>
	public GameObject car1,car2,car3,car4;
	/// <summary>
	/// Most recent instance spawned from each prefab; every spawned car is also parented under
	/// "cars".
	/// </summary>
	GameObject tempCar1,tempCar2,tempCar3,tempCar4;
	/// <summary>
	/// Static, so these counts are not reset when tapReplay reloads the scene and the names keep
	/// rising. For example, after car_3 in one run, the first upper-lane car of the next run is
	/// car_4.
	/// </summary>
	public static int car1Count,car2Count;


	void Start(){
		Camera.main.aspect = 1.5f;
		// The road art depends on a flag in the shared GameManager; both road tiles get the same
		// sprite from Resources.
		if (GameManager.Instance.seaReservesCheck) {
			GameObject.Find ("road").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("road2");
			GameObject.Find ("road2").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("road2");
		} else {
			GameObject.Find ("road").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("s7/road");
			GameObject.Find ("road2").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("s7/road");
		}
		// The lane buttons stay disabled until shwControllers.
		GameObject.Find ("DownBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("UpBtn").GetComponent<tk2dButton> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("tanker"),iTween.Hash("x",-33.9f,"y",-1.18f,"islocal",true,"time",5f,"easetype",iTween.EaseType.easeOutSine,"oncomplete","stopTanker","oncompletetarget",gameObject));
		for (int i = 1; i < 6; i++) {
			iTween.RotateTo (GameObject.Find ("tire" + i), iTween.Hash ("z", -1080f, "time", 1.8f, "easetype", iTween.EaseType.easeOutSine,"looptype",iTween.LoopType.loop));
		}
		iTween.ScaleTo (GameObject.Find("next"),iTween.Hash("x",0.7f,"y",0.7f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutBack));
		GameObject.Find ("cranesound").GetComponent<AudioSource> ().Play ();
		// Speed-based looping tweens drift the clouds, and the delays stagger their start.
		iTween.MoveTo (GameObject.Find ("cloud1"), iTween.Hash ("x", -50f , "y",4f, "delay",0.1f,"speed",1f,"easetype",iTween.EaseType.easeOutSine,"looptype",iTween.LoopType.loop));
		iTween.MoveTo (GameObject.Find ("cloud2"), iTween.Hash ("x", -46.8f , "y",4f, "delay",3f,"speed",1f,"easetype",iTween.EaseType.easeOutSine,"looptype",iTween.LoopType.loop));
		iTween.MoveTo (GameObject.Find ("cloud3"), iTween.Hash ("x", -53.6f , "y",4f, "delay",4f,"speed",1f,"easetype",iTween.EaseType.easeOutSine,"looptype",iTween.LoopType.loop));
		// Both spawn loops start right away and run concurrently.
		StartCoroutine (Car1 ());
		StartCoroutine (Car2 ());
	}

	/// <summary>
	/// Completion callback of the 5-second drive-in; the spring tween raises the controller panel
	/// and then calls shwControllers.
	/// </summary>
	void stopTanker(){
		for (int i = 1; i < 6; i++) {
			iTween.Stop (GameObject.Find ("tire" + i));
		}
		iTween.MoveTo (GameObject.Find ("controller"),iTween.Hash("x",0f,"y",-3.15f,"islocal",true,"time",1f,"easetype",iTween.EaseType.spring,"oncomplete","shwControllers","oncompletetarget",gameObject));
 	}

	void shwControllers(){
		// Parenting the tanker to the camera makes it ride along with the 20-second pan, so the
		// lane positions in DownBtn and UpBtn are camera-local.
		GameObject.Find ("tanker").transform.parent = GameObject.Find ("Main Camera").transform;
		GameObject.Find ("DownBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("UpBtn").GetComponent<tk2dButton> ().enabled = true;
		iTween.MoveTo (GameObject.Find ("Main Camera"),iTween.Hash("x",28.8f,"y",0f,"islocal",true,"time",20f,"easetype",iTween.EaseType.easeOutSine,"oncomplete","factoryArea","oncompletetarget",gameObject));
		// The tires were stopped in stopTanker and restart here for the scroll.
		for (int i = 1; i < 6; i++) {
			iTween.RotateTo (GameObject.Find ("tire" + i), iTween.Hash ("z", -1080f, "time", 1.8f, "easetype", iTween.EaseType.easeOutSine,"looptype",iTween.LoopType.loop));
		}
	}

	/// <summary>
	/// Moves the tanker to the lower lane (local y -2.18) and disables the collider of the newest
	/// upper-lane car, found by the name car_ plus car2Count. The null check covers a car that has
	/// already been destroyed.
	/// </summary>
	void DownBtn(){
		GameObject.Find ("tanker").transform.localPosition = new Vector3 (-4.7f, -2.18f, 1);
		if (car2Count > 0 && GameObject.Find ("car_"+car2Count) != null) {
			GameObject.Find ("car_"+car2Count).GetComponent<BoxCollider>().enabled = false;
		}
	}

	/// <summary>
	/// Returns the tanker to the upper lane (local y -1.18) and re-enables that same car's
	/// collider.
	/// </summary>
	void UpBtn(){
		GameObject.Find ("tanker").transform.localPosition = new Vector3 (-4.7f,-1.18f, 1);
		if (car2Count > 0 && GameObject.Find ("car_"+car2Count) != null) {
			GameObject.Find ("car_"+car2Count).GetComponent<BoxCollider>().enabled = true;
		}
	}

	/// <summary>
	/// Spawns the lower-lane stream. One run spawns a car at 0.5 s, starts a new run at 8.5 s,
	/// spawns a second car at 23.5 s and starts another run at 41.5 s. Because each run starts two
	/// more runs, several runs overlap until StopAllCoroutines.
	/// </summary>
	public IEnumerator Car1(){
		yield return new WaitForSeconds (0.5f);
		// x and y come from the prefab's own localPosition, and z is forced to -5.
		tempCar1 = Instantiate (car1, new Vector3(car1.transform.localPosition.x,car1.transform.localPosition.y,-5), Quaternion.identity);
		car1Count++;
	    tempCar1.name = "car" + car1Count;
		// The new car is found again by the name just assigned and glides to x -53.7 over 15
		// seconds.
		iTween.MoveTo (GameObject.Find ("car" + car1Count),iTween.Hash("x",-53.7f,"y",-2.55f,"islocal",true,"time",15f,"easetype",iTween.EaseType.easeOutSine));
		for (int i = 0; i < 2; i++) {
			// Children 0 and 1 each spin in a loop.
			iTween.RotateTo (GameObject.Find ("car" + car1Count).transform.GetChild (i).gameObject, iTween.Hash ("z", 1080f, "time", 1.5f, "easetype", iTween.EaseType.easeOutSine,"looptype",iTween.LoopType.loop));
		}
		GameObject.Find ("car" + car1Count).transform.parent = GameObject.Find ("cars").transform;
		yield return new WaitForSeconds (8f);
		StartCoroutine (Car1());
		yield return new WaitForSeconds (15f);
		tempCar2 = Instantiate (car2, new Vector3(car2.transform.localPosition.x,car2.transform.localPosition.y,-5), Quaternion.identity);
		car1Count++;
		tempCar2.name = "car" + car1Count;
		iTween.MoveTo (GameObject.Find ("car" + car1Count),iTween.Hash("x",-53.7f,"y",-2.55f,"islocal",true,"time",15f,"easetype",iTween.EaseType.easeOutSine));
		for (int i = 0; i < 2; i++) {
			iTween.RotateTo (GameObject.Find ("car" + car1Count).transform.GetChild (i).gameObject, iTween.Hash ("z", 1080f, "time", 1.5f, "easetype", iTween.EaseType.easeOutSine,"looptype",iTween.LoopType.loop));
		}
		GameObject.Find ("car" + car1Count).transform.parent = GameObject.Find ("cars").transform;
		yield return new WaitForSeconds (18f);
		StartCoroutine (Car1());

	}
	/// <summary>
	/// Spawns the upper-lane stream, with runs interleaving. The first run names its car3 spawn
	/// car_1 at 15 s, starts a new run at 18 s, and names its car4 spawn car_2 at 26 s. The run
	/// started at 18 s then spawns car_3 at 33 s.
	/// </summary>
	public IEnumerator Car2(){
		yield return new WaitForSeconds (15f);
		tempCar3 = Instantiate (car3, new Vector3(car3.transform.localPosition.x,car3.transform.localPosition.y,-5), Quaternion.identity);
		car2Count++;
		tempCar3.name = "car_" + car2Count;
		iTween.MoveTo (GameObject.Find ("car_" + car2Count),iTween.Hash("x",-50.7f,"y",-1.71f,"islocal",true,"time",15f,"easetype",iTween.EaseType.easeOutSine));
		for (int i = 0; i < 2; i++) {
			iTween.RotateTo (GameObject.Find ("car_" + car2Count).transform.GetChild (i).gameObject, iTween.Hash ("z", 1080f, "time", 1.5f, "easetype", iTween.EaseType.easeOutSine,"looptype",iTween.LoopType.loop));
		}
		GameObject.Find ("car_" + car2Count).transform.parent = GameObject.Find ("cars").transform;
		yield return new WaitForSeconds (3f);
		StartCoroutine (Car2());
		yield return new WaitForSeconds (8f);
		print ("d");
		tempCar4 = Instantiate (car4, new Vector3(car4.transform.localPosition.x,car4.transform.localPosition.y,-5), Quaternion.identity);
		car2Count++;
		tempCar4.name = "car_" + car2Count;
		iTween.MoveTo (GameObject.Find ("car_" + car2Count),iTween.Hash("x",-50.7f,"y",-1.71f,"islocal",true,"time",15f,"easetype",iTween.EaseType.easeOutSine));
		for (int i = 0; i < 2; i++) {
			iTween.RotateTo (GameObject.Find ("car_" + car2Count).transform.GetChild (i).gameObject, iTween.Hash ("z", 1080f, "time", 1.5f, "easetype", iTween.EaseType.easeOutSine,"looptype",iTween.LoopType.loop));
		}
		GameObject.Find ("car_" + car2Count).transform.parent = GameObject.Find ("cars").transform;
		yield return new WaitForSeconds (10f);
		StartCoroutine (Car2());
	}

	/// <summary>
	/// Called when the camera pan ends: halts both spawn loops, removes the remaining cars, freezes
	/// the tanker and disables the controls, then lowers the controller and calls shwnext.
	/// </summary>
	void factoryArea(){
		StopAllCoroutines ();
		Destroy (tempCar1);
		Destroy (tempCar2);
		// Destroying the "cars" parent also destroys every car parented under it.
		Destroy (GameObject.Find ("cars"));
		iTween.Stop (GameObject.Find ("tanker"));
		for (int i = 1; i < 6; i++) {
			iTween.Stop (GameObject.Find ("tire" + i));
		}
		GameObject.Find ("DownBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("UpBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("cranesound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("traffic").GetComponent<AudioSource> ().Stop ();
		iTween.MoveTo (GameObject.Find ("controller"),iTween.Hash("x",0f,"y",-5.02f,"islocal",true,"time",1f,"easetype",iTween.EaseType.spring,"oncomplete","shwnext","oncompletetarget",gameObject));
	}

	/// <summary>
	/// Failure path, called by TankerCarCollider when the tanker hits a car; it shows the replay
	/// button instead of next.
	/// </summary>
	public void stopAll(){
		StopAllCoroutines ();
		Destroy (GameObject.Find ("cars"));
		GameObject.Find ("DownBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("UpBtn").GetComponent<tk2dButton> ().enabled = false;
		iTween.ScaleTo (GameObject.Find("replay"),iTween.Hash("x",1f,"y",1f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutBack));
	}
	void shwnext(){
		iTween.ScaleTo (GameObject.Find("next"),iTween.Hash("x",0.8f,"y",0.8f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutBack));
		GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
		GameObject.Find("endtask").GetComponent<AudioSource>().Play();
	}
	void tapReplay(){
		// Reloads build index 7; the static car counters keep their values.
		SceneManager.LoadScene(7);
	}

	void next(){
		// Loads build index 8.
		SceneManager.LoadScene(8);
	}

	void Update ()
	{
		// Reapplied every frame to keep the display in landscape-right.
		Screen.orientation = ScreenOrientation.LandscapeRight;
	}
}
