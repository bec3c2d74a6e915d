/*
 * Runs the scene as a chain of iTween animations, and each "oncomplete" names the next method to
 * call on this object. The ship arrives, the iron pipe appears and becomes draggable, and
 * PipeCollision's call to insertPipe brings in the controller and enables Btn. BtnDown and BtnUp
 * drive the drill rod and camera, and holeCheck is shared with PipeCollision. When the rod reaches
 * the bottom, stopDigging, camPos and stopCrusher run in turn, and dragPipes then activates pipe1
 * and pipe2 one at a time through GameManager.Instance.pipeCount. After pipe2, CamZoomOut ends the
 * scene. Objects are found by name, so renaming any scene object breaks the chain.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;


public class PipeRepairGame : MonoBehaviour {


	/// <summary>
	/// The flag is static so PipeCollision can read it without a reference, and it stays true from
	/// a press until drilling actually starts.
	/// </summary>
	public static bool holeCheck;
	/// <summary>
	/// Holds the zoom added to the base orthographic size of 3.2 in CamZoomOut.
	/// </summary>
	float camZoomOut;

	void Start () {
		Camera.main.aspect=1.5f;
		// Btn stays disabled until shwBtn runs, so drilling cannot start before the controller has
		// landed.
		GameObject.Find ("Btn").GetComponent<tk2dButton> ().enabled=false;
		// Starting at 0 means the first dragPipes call makes it 1, so pipe1 is active first.
		GameManager.Instance.pipeCount = 0;

		// iTween calls the method named by "oncomplete" on "oncompletetarget", and every later
		// step is chained the same way.
		iTween.MoveTo (GameObject.Find ("ship"), iTween.Hash ("x", -4.9f, "y", 2.6f, "islocal", true, "speed", 2f, "easetype", iTween.EaseType.linear
			, "oncomplete", "shwPipe", "oncompletetarget", gameObject));


		iTween.MoveTo (GameObject.Find ("cloud1"), iTween.Hash ("x", -58.4f, "y", 1.8f,"delay",0.1f, "speed", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.MoveTo (GameObject.Find ("cloud2"), iTween.Hash ("x", -55.2f, "y", 1.8f,"delay",3f, "speed", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.MoveTo (GameObject.Find ("cloud3"), iTween.Hash ("x", -62f, "y", 1.8f,"delay",4f, "speed", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
	}

	void shwPipe()
	{
		GameObject.Find("shipsound").GetComponent<AudioSource>().Stop();
		iTween.ScaleTo (GameObject.Find ("ironpipe"), iTween.Hash ("x", 0.5f, "y", 0.5f,"islocal",true,
			"time", .7f, "easetype", iTween.EaseType.easeOutElastic
			,"oncomplete", "dragPipe", "oncompletetarget", gameObject));
	}

	void dragPipe()
	{
		// The drag is added only after the scale-in finishes, so the pipe cannot be grabbed while
		// it is appearing.
		GameObject.Find ("ironpipe").AddComponent<PipeDrag> ();
		// PingPong pulses the scale between 0.5 and 0.45, and PipeDrag pauses this loop while
		// PipeCollision stops it.
		iTween.ScaleTo (GameObject.Find ("ironpipe"), iTween.Hash ("x", 0.45f, "y", 0.45f,"islocal",true,
			"time", .7f, "easetype", iTween.EaseType.easeOutElastic,"looptype",iTween.LoopType.pingPong));
	}

	public void insertPipe()
	{
		// PipeCollision calls this after snapping the iron pipe to y 1.22, and it slides to y
		// -4.48 over 2 s after a 0.5 s delay while stretching.
		iTween.MoveTo (GameObject.Find ("ironpipe"), iTween.Hash ("x", -5.08f, "y", -4.48f,"islocal",true,"delay",.5f,"time",2f,"easetype",iTween.EaseType.linear
			,"oncomplete", "shwController", "oncompletetarget", gameObject));
		iTween.ScaleTo (GameObject.Find ("ironpipe"), iTween.Hash ("x", 0.8f, "y", 1f, "islocal", true,"delay",.5f, "time", 2f, "easetype", iTween.EaseType.linear));
	}

	void shwController()
	{
		// Pins the end position with z 0, replacing the -1 set at the snap.
		GameObject.Find ("ironpipe").transform.localPosition = new Vector3 (-5.08f, -4.48f, 0);
		iTween.MoveTo (GameObject.Find ("controller"), iTween.Hash ("x", -.17f, "y", -3.29f,"islocal",true,
			"time",1f,"easetype",iTween.EaseType.easeOutBounce
			,"oncomplete", "shwBtn", "oncompletetarget", gameObject));
			}

	void shwBtn()
	{
		
		GameObject.Find ("Btn").GetComponent<tk2dButton> ().enabled = true;
	}


	void BtnDown ()
	{
		holeCheck = true;
		// Resume before MoveTo undoes an earlier BtnUp pause, and a speed-based MoveTo from the
		// current spot lets repeated presses still reach y -4.45.
		iTween.Resume (GameObject.Find ("extension rod"));
		iTween.MoveTo (GameObject.Find ("extension rod"), iTween.Hash ("x", -.18f, "y", -4.45f,"islocal",true,"speed",1f,"easetype",iTween.EaseType.linear
			,"oncomplete","stopDigging","oncompletetarget",gameObject));
		iTween.Resume (GameObject.Find ("Main Camera"));
		iTween.MoveTo (GameObject.Find ("Main Camera"), iTween.Hash ("y", -2.18f,"islocal",true,"speed",1f,"easetype",iTween.EaseType.linear
			,"oncomplete",string.Empty,"oncompletetarget",gameObject));
	}


	void BtnUp ()
	{
		// Releasing the button pauses the rod, the camera and the hole together, so progress
		// happens only while the button is held.
		if (GameObject.Find ("drilling1").GetComponent<AudioSource> ().isPlaying) {
			GameObject.Find ("drilling1").GetComponent<AudioSource> ().Stop ();
		}
		iTween.Pause (GameObject.Find ("extension rod"));
		iTween.Pause (GameObject.Find ("Main Camera"));
		iTween.Pause (GameObject.Find ("hole"));
		holeCheck = false;
	}

	/// <summary>
	/// Runs when the rod reaches y -4.45, and it disables Btn and clears holeCheck so later presses
	/// and overlaps do nothing.
	/// </summary>
	void stopDigging()
	{
		if (GameObject.Find ("drilling1").GetComponent<AudioSource> ().isPlaying) {
			GameObject.Find ("drilling1").GetComponent<AudioSource> ().Stop ();
		}
		// Plays one of voice1 to voice8.
		GameObject.Find ("voice"+Random.Range(1,9)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("hit2").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("hit2").GetComponent<ParticleSystem> ().Play ();
		iTween.MoveTo (GameObject.Find ("controller"), iTween.Hash ("x", -3.22f, "y", -3.29f,"islocal",true,"time",1f
			,"easetype",iTween.EaseType.easeInOutElastic
			,"oncomplete","camPos","oncompletetarget",gameObject));
		GameObject.Find ("Btn").GetComponent<tk2dButton> ().enabled = false;
		holeCheck = false;
	}

	void camPos()
	{
		iTween.Resume (GameObject.Find ("extension rod"));
		// Raises the rod to y 4.38, and reaching the top calls stopCrusher.
		iTween.MoveTo (GameObject.Find ("extension rod"), iTween.Hash ("x", -.18f, "y", 4.38f,"islocal",true,"speed",1.2f,"easetype",iTween.EaseType.linear
			,"oncomplete","stopCrusher","oncompletetarget",gameObject));
		iTween.Resume (GameObject.Find ("Main Camera"));
		iTween.MoveTo (GameObject.Find ("Main Camera"), iTween.Hash ("x", -4.77f, "y",3.15f,"islocal",true,"speed",1f,"easetype",iTween.EaseType.linear));
		// From here on the controller moves with s12.
		GameObject.Find ("controller").transform.parent = GameObject.Find ("s12").transform;
	}

	void stopCrusher()
	{
		// Switches off the crusher animation that PipeCollision enabled.
		GameObject.Find ("crusher").GetComponent<Animator>().enabled=false;
		iTween.ScaleTo (GameObject.Find ("pipe1"), iTween.Hash ("x", 0.5f, "y", 0.5f,"islocal",true,"delay",.1f,
			"time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		// Only pipe2's tween, which ends later because of its 0.3 s delay, calls dragPipes, so
		// dragPipes runs once after both pipes appear.
		iTween.ScaleTo (GameObject.Find ("pipe2"), iTween.Hash ("x", 0.5f, "y", 0.5f,"islocal",true,"delay",.3f,
			"time", .7f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "dragPipes", "oncompletetarget", gameObject));
	}

	void dragPipes()
	{
		// Traced through: 0 becomes 1 for pipe1, placing pipe1 leads back here and makes it 2, and
		// placing pipe2 makes it 3, which ends the scene.
		GameManager.Instance.pipeCount++;
		if(GameManager.Instance.pipeCount>2)
		{
			print ("finished");
			StartCoroutine (CamZoomOut ());
			return;
		}
		// From here on PipeDrag and PipeCollision accept only this pipe's name.
		GameObject.Find ("pipe"+GameManager.Instance.pipeCount).AddComponent<PipeDrag> ();
		iTween.ScaleTo (GameObject.Find ("pipe"+GameManager.Instance.pipeCount), iTween.Hash ("x", 0.45f, "y", 0.45f,"islocal",true,
			"time", .7f, "easetype", iTween.EaseType.easeOutElastic,"looptype",iTween.LoopType.pingPong));	
	}

	public void pipeMoves()
	{
		
		// pipe1 sinks to y -6.49, and pipe2 stops above it at y -2.53.
		if(GameManager.Instance.pipeCount>1)
		{
			iTween.MoveTo (GameObject.Find ("pipe"+GameManager.Instance.pipeCount), iTween.Hash ("x", -5.08f, "y", -2.53f,"islocal",true,"time",4f,"easetype",iTween.EaseType.linear
				,"oncomplete", "dragPipesAgain", "oncompletetarget", gameObject));
			iTween.ScaleTo (GameObject.Find ("pipe"+GameManager.Instance.pipeCount), iTween.Hash ("x", 1f, "y", 1f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear));
		}
		else
		{
			iTween.MoveTo (GameObject.Find ("pipe"+GameManager.Instance.pipeCount), iTween.Hash ("x", -5.08f, "y", -6.49f,"islocal",true,"time",4f,"easetype",iTween.EaseType.linear
				,"oncomplete", "dragPipesAgain", "oncompletetarget", gameObject));
			iTween.ScaleTo (GameObject.Find ("pipe"+GameManager.Instance.pipeCount), iTween.Hash ("x", 1f, "y", 1f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear));
		}
	}

	void dragPipesAgain()
	{
		if(GameManager.Instance.pipeCount>1)
		{
			// Pins the same end position as the tween, with z 0.
			GameObject.Find ("pipe"+GameManager.Instance.pipeCount).transform.localPosition =new Vector3(-5.08f, -2.53f, 0);
		}
		else
		{
			GameObject.Find ("pipe"+GameManager.Instance.pipeCount).transform.localPosition = new Vector3 (-5.08f, -6.49f, 0);
		}
		// Moves on to the next pipe or to the end of the scene.
		dragPipes();
	}


	IEnumerator CamZoomOut ()
	{
		yield return new WaitForSeconds (.01f);
		iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("x", 0f,"y",0f,"time",6.2f,"easetype", iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",this.gameObject));

		// The size is 3.2 plus camZoomOut, which grows by one frame's deltaTime each pass, so the
		// loop stops once camZoomOut passes 3.0.
		while (GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize <= 6.2f) {
			yield return new WaitForSeconds (.01f);
			camZoomOut += 1f * Time.deltaTime;
			GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 3.2f + camZoomOut;
			yield return new WaitForSeconds (.001f);
		}
		print ("scene end");
		print ("调用插屏");
		// This calls ShowWin on the current Android activity through UnityPlayer, and the using
		// blocks release the Java references.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("ShowWin");
			}    
		}
		// Scales up the next object.
		iTween.ScaleTo (GameObject.Find ("next"), iTween.Hash ("x", 0.8f, "y", 0.8f, "islocal", true,
			"time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		GameObject.Find ("endtask").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("endtask").GetComponent<AudioSource>().Play();
	}

	void next()
	{
		// Loads the scene at build index 14.
		SceneManager.LoadScene (14);
	}

	void Update () {
		// Forces landscape orientation on every frame.
		Screen.orientation=ScreenOrientation.Landscape;
	}
}
