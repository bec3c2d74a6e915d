/*
 * Runs a scripted drilling scene as one chain of steps: a digger drives in, the down and left
 * controls bore the rod and then the crusher into the ground, ten pop-up buttons are tapped in
 * turn, a pump is switched on, a tanker valve is opened, and the camera zooms out twice before the
 * scene ends. Most steps start the next one through iTween's "oncomplete", which names a method of
 * this component by string, so renaming any of these methods breaks the chain. Each control is
 * gated by enabling or disabling its tk2dButton and BoxCollider, so only the current step's
 * control responds. Progress is held in btnNumber, camChecking and the static holeCheck, and a
 * rate-us counter is kept in PlayerPrefs between runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class DrillSiteController : MonoBehaviour {
	/// <summary>
	/// Static, so it is shared and readable without a reference; it is set true whenever the rod or
	/// crusher tween starts or resumes, and false when DownUp or LeftUp pauses them.
	/// </summary>
	public static bool holeCheck=true;//this will pause hole motion
	/// <summary>
	/// Number of the pop-up button that is currently live. It starts at 1 because Btns enables
	/// btn1, and tapBtn advances it before enabling the next, so it reaches 11 after the tenth tap.
	/// </summary>
	int btnNumber=1;
	
	/// <summary>
	/// Running offsets applied to the camera's orthographic size by CamZoomOut and CamZoomIn;
	/// camZoomOut is zeroed again before the second zoom-out, while camZoomIn is used only once.
	/// </summary>
	float camZoomOut=0,camZoomIn=0;
	/// <summary>
	/// Counts finished zoom-outs: the first (after the pump starts) leads into a zoom-in, the
	/// second (after the tanker leaves) ends the scene.
	/// </summary>
	int camChecking=0;//camera checking
	/// <summary>
	/// Multipliers for the spin in Update: with 5, a wheel turns 40 × 5 = 200 degrees per second.
	/// </summary>
	float wheel1_speed=5,wheel2_speed=5,wheel3_speed=5,wheel4_speed=5;
	/// <summary>
	/// Used directly rather than found by name; showRateUs and the rated branch of CamZoomOut
	/// dereference them, so they must be assigned.
	/// </summary>
	public GameObject rateUsBox, nextButton; 

	// Use this for initialization
	void Start () {
		Camera.main. aspect = 1.5F;		
		// Controls start locked; DownBtn unlocks only when the digger arrives (drillStops),
		// LeftBtn only when the rod is fully down (DownBtnCheck), and LeftBtn is also dimmed to
		// half alpha until then.
		GameObject.Find("DownBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("DownBtn").GetComponent<BoxCollider>().enabled=false;
		GameObject.Find("LeftBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("LeftBtn").GetComponent<BoxCollider>().enabled=false;
		GameObject.Find("LeftBtn").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0.5f);
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("on").GetComponent<tk2dButton>().enabled=false;

		GameObject.Find("2").transform.Rotate(new Vector3(0,0,0));
		// Each of these swings between its current angle and the target and back once per second,
		// without end, as idle machine motion.
		iTween.RotateTo(GameObject.Find("2"),iTween.Hash("z",-15.0f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		GameObject.Find("4").transform.Rotate(new Vector3(0,0,0));
		iTween.RotateTo(GameObject.Find("4"),iTween.Hash("z",-23.0f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		GameObject.Find("3").transform.Rotate(new Vector3(0,0,0));
		iTween.RotateTo(GameObject.Find("3"),iTween.Hash("z",17.4f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		
		// The digger's 3 second drive-in ends in drillStops, which is what unlocks the first
		// control.
		iTween.MoveTo(GameObject.Find("digger"),iTween.Hash("x",5.92f,"y",2.32f,"time",3.0f,"easetype",iTween.EaseType.linear,"oncomplete","drillStops","oncompletetarget",this.gameObject));
		//machine animation
		for(int i=1;i<3;i++)
		{
			// 1080 degrees every 2 seconds on a loop gives a steady 540 degrees per second while
			// the digger drives.
			iTween.RotateTo(GameObject.Find("tyre"+i),iTween.Hash("z",1080.0f,"time",2.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}
		for (int i=1;i<11;i++)
		{	
			
			// btn1 to btn10 form the pop-up sequence; they stay off until Btns and tapBtn enable
			// them one at a time.
			GameObject.Find("btn"+i).GetComponent<tk2dButton>().enabled=false;
		}
		iTween.MoveTo(GameObject.Find("cloud1"),iTween.Hash("x",-11.8f,"y",5.0f,"delay",0.1f,"speed",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.MoveTo(GameObject.Find("cloud2"),iTween.Hash("x",-16.5f,"y",5.0f,"delay",3.0f,"speed",1.1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.MoveTo(GameObject.Find("cloud3"),iTween.Hash("x",-13.8f,"y",5.0f,"delay",4.0f,"speed",1.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
	
		digRod();// rod will bounce
		// Carries the counter stored by showRateUs into GameManager so the next increment
		// continues from it; a missing key reads as 0.
		GameManager.Instance.currentaddnumber=PlayerPrefs.GetInt("rateUsCheck");

		// Example: a stored count of 3 is odd, so the crane sound plays; 4 leaves it silent.
		if (PlayerPrefs.GetInt("rateUsCheck")%2 != 0) {//play sound of machine only on rateUs task started
			GameObject.Find("cranesound").GetComponent<AudioSource>().Play();
		}
	}
	
	//Rod
	void digRod()
	{
		// digRod and backPos name each other as oncomplete, so the pipe bobs between two local
		// positions, one second each way, for the whole scene.
		iTween.MoveTo(GameObject.Find("pipe 1"),iTween.Hash("x",-2.66f,"y",0.06f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.linear,"oncomplete","backPos","oncompletetarget",this.gameObject));
	}
	
	void backPos()
	{	
		iTween.MoveTo(GameObject.Find("pipe 1"),iTween.Hash("x",-2.42f,"y",-0.25f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.linear,"oncomplete","digRod","oncompletetarget",this.gameObject));	
	}
	
	void drillStops()//stopping machine after displaying on screen
	{
		GameObject.Find("cranesound").GetComponent<AudioSource>().Stop();//Machine sound will be off here

		for(int i=1;i<3;i++)
		{
			iTween.Stop(GameObject.Find("tyre"+i));
		}
		GameObject.Find("DownBtn").GetComponent<tk2dButton>().enabled=true;	
		GameObject.Find("DownBtn").GetComponent<BoxCollider>().enabled=true;
		
	}
	/// <summary>
	/// Resume first lets rod and hole tweens paused by DownUp carry on; the 5 second descent to
	/// local y -1.42 ends in DownBtnCheck.
	/// </summary>
	void DownBtn()//Going down
	{
		holeCheck=true;
		iTween.Resume(GameObject.Find("extension rod"));
		iTween.Resume(GameObject.Find("hole1"));
		iTween.MoveTo(GameObject.Find("extension rod"),iTween.Hash("y",-1.42f,"islocal",true,"time",5.0f,"easetype",iTween.EaseType.linear,"oncomplete","DownBtnCheck","oncompletetarget",this.gameObject));
	
	}
	/// <summary>
	/// Counterpart of DownBtn: freezes the rod, hole and camera tweens in place and silences the
	/// drilling effects until DownBtn resumes them.
	/// </summary>
	void DownUp()
	{
		iTween.Pause(GameObject.Find("extension rod"));//rod will stop
		iTween.Pause(GameObject.Find("hole1"));
		iTween.Pause(GameObject.Find("Main Camera"));


		if(GameObject.Find("drills2").GetComponent<ParticleSystem>().isPlaying) {//Stop Drill effect
			GameObject.Find("drills2").GetComponent<ParticleSystem>().Stop();
		}
		if(GameObject.Find("drilling1").GetComponent<AudioSource>().isPlaying) {//Stop Drill sound
			GameObject.Find("drilling1").GetComponent<AudioSource>().Stop();
		}
		holeCheck=false;
		
	}
	/// <summary>
	/// Runs once the rod reaches the bottom: locks and dims the down control, unlocks the left
	/// control and readies col2 as a trigger.
	/// </summary>
	void DownBtnCheck()
	{
		GameObject.Find("DownBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("DownBtn").GetComponent<BoxCollider>().enabled=false;
		GameObject.Find("DownBtn").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0.5f);	
		GameObject.Find("crusher").GetComponent<Animator>().enabled=false;
		iTween.Stop(GameObject.Find("Main Camera"));
		GameObject.Find("LeftBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("LeftBtn").GetComponent<BoxCollider>().enabled=true;
		GameObject.Find("LeftBtn").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		GameObject.Find("col2").GetComponent<BoxCollider>().enabled=true;
		GameObject.Find("col2").GetComponent<BoxCollider>().isTrigger=true;
		GameObject.Find("rod2").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);

		if(GameObject.Find("drills2").GetComponent<ParticleSystem>().isPlaying) {
			GameObject.Find("drills2").GetComponent<ParticleSystem>().Stop();
		}
		if(GameObject.Find("drilling1").GetComponent<AudioSource>().isPlaying) {
			GameObject.Find("drilling1").GetComponent<AudioSource>().Stop();
		}
		
		GameObject.Find("cranesound").GetComponent<AudioSource>().Stop();
		// Integer Random.Range excludes its upper bound, so this picks hit1 to hit3 and voice1 to
		// voice8; each name must exist in the scene or Find returns null.
		GameObject.Find("hit"+Random.Range(1,4)).GetComponent<ParticleSystem>().Play();
		GameObject.Find("voice"+Random.Range(1,9)).GetComponent<AudioSource>().Play();
		// col1 loses its collider, rigidbody and CollisionScript for good, so nothing on col1 can
		// react after the descent.
		Destroy(GameObject.Find("col1").GetComponent<BoxCollider>());
		Destroy(GameObject.Find("col1").GetComponent<Rigidbody>());
		Destroy(GameObject.Find("col1").GetComponent<CollisionScript>());
		print("end1");
	}
	//LeftBtn
	void LeftBtn()//Left button tab
	{
		// The crusher tilts to -50.75 degrees in 1 second while, in parallel, it travels for 5
		// seconds to the bottom, where LeftBtnCheck runs.
		iTween.RotateTo(GameObject.Find("crusher"),iTween.Hash("z",-50.75f,"islocal",true,"time",1f,"easetype",iTween.EaseType.linear));//machine will rotate
		holeCheck=true;
		iTween.Resume(GameObject.Find("crusher"));
		iTween.Resume(GameObject.Find("hole2"));
		iTween.MoveTo(GameObject.Find("crusher"),iTween.Hash("x",-1.87f,"y",-5.71f,"islocal",true,"time",5.0f,"easetype",iTween.EaseType.linear,"oncomplete","LeftBtnCheck","oncompletetarget",this.gameObject));
		
		
		
	}
	/// <summary>
	/// Same pause as DownUp, applied to the crusher and hole2.
	/// </summary>
	void LeftUp()
	{
		iTween.Pause(GameObject.Find("crusher"));
		iTween.Pause(GameObject.Find("hole2"));
		iTween.Pause(GameObject.Find("Main Camera"));
		if(GameObject.Find("drills2").GetComponent<ParticleSystem>().isPlaying) {//stop drilling effect 
			GameObject.Find("drills2").GetComponent<ParticleSystem>().Stop();
		}
		if(GameObject.Find("drilling1").GetComponent<AudioSource>().isPlaying) {//stop drilling sound 

			GameObject.Find("drilling1").GetComponent<AudioSource>().Stop();
		}
		holeCheck=false;
	}
	/// <summary>
	/// Locks the left control and pulls the crusher back over 4 seconds; the chain then runs rePos,
	/// moveOut and diggerOut.
	/// </summary>
	void LeftBtnCheck()
	{
		
		GameObject.Find("LeftBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("LeftBtn").GetComponent<BoxCollider>().enabled=false;
		GameObject.Find("LeftBtn").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0.5f);
		
		iTween.Stop(GameObject.Find("Main Camera"));
		iTween.MoveTo(GameObject.Find("crusher"),iTween.Hash("x",0.0f,"y",-4.37f,"islocal",true,"time",4.0f,"easetype",iTween.EaseType.linear,"oncomplete","rePos","oncompletetarget",this.gameObject));

		
		if(GameObject.Find("drills2").GetComponent<ParticleSystem>().isPlaying) {
			GameObject.Find("drills2").GetComponent<ParticleSystem>().Stop();
		}
		if(GameObject.Find("drilling1").GetComponent<AudioSource>().isPlaying) {
			GameObject.Find("drilling1").GetComponent<AudioSource>().Stop();
		}
		
		GameObject.Find("cranesound").GetComponent<AudioSource>().Stop();
		GameObject.Find("hit"+Random.Range(1,4)).GetComponent<ParticleSystem>().Play();
		GameObject.Find("voice"+Random.Range(1,9)).GetComponent<AudioSource>().Play();
		
	}
	void rePos()
	{
		// Hides rod2 with zero alpha before the crusher turns level again.
		GameObject.Find("rod2").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
		iTween.RotateTo(GameObject.Find("crusher"),iTween.Hash("z",0.0f,"islocal",true,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","moveOut","oncompletetarget",this.gameObject));//machine will rotate
	}
	void moveOut()
	{
		// The rod starts 0.5 seconds after the camera and so finishes 0.5 seconds later; only the
		// camera tween carries the oncomplete, so diggerOut starts while the rod is still rising.
		iTween.MoveTo(GameObject.Find("extension rod"),iTween.Hash("y",4.69f,"islocal",true,"delay",0.5f,"time",3.0f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("Main Camera"),iTween.Hash("y",3.18f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear,"oncomplete","diggerOut","oncompletetarget",this.gameObject));
		//digger will move out
	}
	void diggerOut()
	{
		GameObject.Find("crusher").GetComponent<Animator>().enabled=false;
		//Stop Effects
		if(GameObject.Find("drills2").GetComponent<ParticleSystem>().isPlaying) {
			GameObject.Find("drills2").GetComponent<ParticleSystem>().Stop();
		}
		if(GameObject.Find("drilling1").GetComponent<AudioSource>().isPlaying) {
			GameObject.Find("drilling1").GetComponent<AudioSource>().Stop();
		}
		// The digger drives off to x 14 with the tyres turning the opposite way (-1080) from the
		// drive-in.
		iTween.MoveTo(GameObject.Find("digger"),iTween.Hash("x",14f,"y",2.32f,"time",3.0f,"easetype",iTween.EaseType.linear,"oncomplete","machineStops","oncompletetarget",this.gameObject));
		for(int i=1;i<3;i++)//Machine will running
		{
			iTween.RotateTo(GameObject.Find("tyre"+i),iTween.Hash("z",-1080.0f,"time",2.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}
		GameObject.Find("cranesound").GetComponent<AudioSource>().Play();//machine sound
	}
	void machineStops()
	{
		//machine sound will off
		GameObject.Find("cranesound").GetComponent<AudioSource>().Stop();
		GameObject.Find("hit"+Random.Range(1,4)).GetComponent<ParticleSystem>().Play();
		GameObject.Find("voice"+Random.Range(1,9)).GetComponent<AudioSource>().Play();
		for(int i=1;i<3;i++)
		{
			iTween.Stop(GameObject.Find("tyre"+i));
		}
		// Controller slides in, then shwPopUp drops the pop-up, then Btns lights btn1.
		iTween.MoveTo(GameObject.Find("controller"),iTween.Hash("x",6.4f,"y",-12f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutBack,"oncomplete","shwPopUp","oncompletetarget",this.gameObject));
		
		
	}
	void shwPopUp()
	{
		iTween.MoveTo(GameObject.Find("pop up"),iTween.Hash("x",4.78f,"y",3.02f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","Btns","oncompletetarget",this.gameObject));
		
	}
	void Btns()
	{
		GameObject.Find("btn1").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("btn1").AddComponent<ScaleBtnEffect>();
		// Only btn1 gets this pulsing scale tween; later buttons get only ScaleBtnEffect from
		// tapBtn.
		iTween.ScaleTo(GameObject.Find("btn1"),iTween.Hash("x",1.02f,"y",1.02f,"time",0.5f,"easetype",iTween.EaseType.easeOutSine,"looptype",iTween.LoopType.pingPong));
	}
	//btn tap------------------------------------------------------------
	void tapBtn(int num)
	{
		btnNumber++;
		Destroy(GameObject.Find("btn"+num).GetComponent<ScaleBtnEffect>());
		// Resets any scale left by the pulse, so the button rests at normal size.
		GameObject.Find("btn"+num).transform.localScale=new Vector3(1.0f,1.0f,1.0f);	
		iTween.Stop(GameObject.Find("btn"+num));
		if(btnNumber>10) {//All buttons tapped
			
			GameObject.Find("machine2").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
			GameObject.Find("btn"+num).GetComponent<tk2dButton>().enabled=false;
			print("finishd");				
			// Sliding the pop-up off screen leads to shwPump.
			iTween.MoveTo(GameObject.Find("pop up"),iTween.Hash("x",16.0f,"y",3.02f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","shwPump","oncompletetarget",this.gameObject));
			
		}else {//Buttons not tapped
			
			GameObject.Find("btn"+num).GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("btn"+btnNumber).GetComponent<tk2dButton>().enabled=true;
			GameObject.Find("btn"+btnNumber).AddComponent<ScaleBtnEffect>();
			GameObject.Find("btn"+btnNumber).GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		}
	}
	
	void shwPump()
	{
		GameObject.Find("hit"+Random.Range(1,4)).GetComponent<ParticleSystem>().Play();
		GameObject.Find("voice"+Random.Range(1,9)).GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("machine1"),iTween.Hash("x",1.0f,"y",1.0f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","shwBtn","oncompletetarget",this.gameObject));
		
	}
	
	void shwBtn()
	{
		GameObject.Find("on").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
	}
	/// <summary>
	/// Starts the first zoom-out; with camChecking still 0 it hands over to CamZoomIn.
	/// </summary>
	void onBtn()//On button tab
	{
		GameObject.Find("on").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
		GameObject.Find("steam1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit"+Random.Range(1,4)).GetComponent<ParticleSystem>().Play();
		GameObject.Find("voice"+Random.Range(1,9)).GetComponent<AudioSource>().Play();
		StartCoroutine(CamZoomOut());//Camera will Zoomed out on Machine
		
	}
	
	void shwTanker()
	{
		
		// Arrival calls showValve, which stops tire1 to tire5 and unlocks the valve.
		iTween.MoveTo(GameObject.Find("tanker"),iTween.Hash("x",-5.37f,"y",2.12f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear,"oncomplete","showValve","oncompletetarget",this.gameObject));//tank is moving towards machine
		for(int i=1;i<6;i++)
		{
			iTween.RotateTo(GameObject.Find("tire"+i),iTween.Hash("z",-1080.0f,"time",1.8f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
			
		}
	}
	
	void showValve()
	{
		for(int i=1;i<6;i++)
		{
			iTween.Stop(GameObject.Find("tire"+i));
		}
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled=true;//valve will appear in a moment
		
		GameObject.Find("pointer2").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
	}
	void tapValve()
	{
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled=false;
		
		GameObject.Find("pointer2").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
		
		iTween.RotateTo(GameObject.Find("valve"),iTween.Hash("z",1080.0f,"time",1.0f,"easetype",iTween.EaseType.linear,"oncomplete","pourOil","oncompletetarget",this.gameObject));
	}
	void pourOil()
	{
		
		GameObject.Find("water").GetComponent<AudioSource>().Play();
		GameObject.Find("oil").GetComponent<ParticleSystem>().Play();
		// Oil flows for 5 seconds, then stopFilling sends the tanker away.
		Invoke("stopFilling",5);
	}
	void stopFilling()
	{
		GameObject.Find("hit"+Random.Range(1,4)).GetComponent<ParticleSystem>().Play();
		GameObject.Find("voice"+Random.Range(1,9)).GetComponent<AudioSource>().Play();
		GameObject.Find("oil").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("water").GetComponent<AudioSource>().Stop();
		// The departure ends in camZoomsOut, the second and final zoom-out.
		iTween.MoveTo(GameObject.Find("tanker"),iTween.Hash("x",-13f,"y",2.12f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear,"oncomplete","camZoomsOut","oncompletetarget",this.gameObject));//tank is moving away from machine
		for(int i=1;i<6;i++)
		{
			iTween.RotateTo(GameObject.Find("tire"+i),iTween.Hash("z",1080.0f,"time",1.8f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}
		
	}
	
	void camZoomsOut()
	{
		StartCoroutine(CamZoomOut());
		// StartCoroutine returns at the coroutine's first yield, so this zeroes the offset before
		// the loop adds to it; left at about 3.1, the size would pass 6.3 on the first pass and
		// the zoom would be skipped.
		camZoomOut=0;
	}
	IEnumerator CamZoomOut()//Camera zoom out 
	{
		
		yield return new WaitForSeconds(0.01f);
		iTween.MoveTo(GameObject.Find("Main Camera"),iTween.Hash("x",0f,"y",0f,"time",6.2f,"easetype",iTween.EaseType.linear,"oncomplete","" ,"oncompletetarget",this.gameObject));
		// size = 3.2 + camZoomOut, so the loop ends once camZoomOut passes 3.1. Each pass adds one
		// frame's deltaTime but waits twice, so the growth runs slower than elapsed time.
		while (GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize <= 6.3f) 
		{
			
			yield return new WaitForSeconds(0.01f);
			camZoomOut+=1*Time.deltaTime;
			GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize=3.2f + camZoomOut;
			yield return new WaitForSeconds(0.001f);
		}	
		camChecking++;
		GameObject.Find("finalsteam").GetComponent<ParticleSystem>().Play();
		// First zoom-out gives 1 and goes to CamZoomIn; the second gives 2 and ends the scene.
		if (camChecking>1) 
		{
			GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
			GameObject.Find("endtask").GetComponent<AudioSource>().Play();
			iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("x",1.0f,"y",1.0f,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","" ,"oncompletetarget",this.gameObject));
			print("scene out");
			// "rated" reads 0 when never set, so the rate-us step runs until a non-zero value is
			// stored.
			if(PlayerPrefs.GetInt("rated")==0)
			{
				showRateUs ();
			}
			else
			{
				nextButton.GetComponent<tk2dButton>().enabled = true;
			}
		}
		else 
		{
			print("zoomed out");
			StartCoroutine(CamZoomIn());
		}
	}
	/// <summary>
	/// Mirrors CamZoomOut: size = 6.3 - camZoomIn, looping until it is 3.2 or less while the camera
	/// moves back over the machine.
	/// </summary>
	IEnumerator CamZoomIn()//Camera zoom In on Machine
	{
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find("Main Camera"),iTween.Hash("x",-4.8f,"y",3.18f,"time",6.2f,"easetype",iTween.EaseType.linear,"oncomplete","" ,"oncompletetarget",this.gameObject));
		while (GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize >3.2f) 
		{
			
			yield return new WaitForSeconds(0.01f);
			camZoomIn+=1*Time.deltaTime;
			GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize=6.3f - camZoomIn;
			yield return new WaitForSeconds(0.001f);
		}
		print("zoomed in");
		shwTanker();//Tank will appear on screen
		// Ends every coroutine on this component; the line after it still runs because no yield
		// follows.
		StopAllCoroutines();
		
		GameObject.Find("Main Camera").transform.localPosition=new Vector3(-4.81f,3.18f,-10);
	}
	void next() {
		
		// Loads by build index, so reordering scenes in the build settings changes which scene
		// follows.
		SceneManager.LoadScene(7);		
	}

	/// <summary>
	/// Counts each finished run. Example: stored 2 becomes 3, odd, so with a connection the rate
	/// box shows and next stays disabled; the following run stores 4 and enables next directly.
	/// Offline the count still advances, but the box is hidden and next is shown and enabled.
	/// </summary>
	void showRateUs()
	{
		//Increment number of added task
		GameManager.Instance.currentaddnumber++;
		//Save the added task number
		PlayerPrefs.SetInt("rateUsCheck",GameManager.Instance.currentaddnumber);
		//Check if there is internet connection or not
		if (Application.internetReachability == NetworkReachability.NotReachable) 
		{
			Debug.Log ("Error. Check internet connection!");
			rateUsBox.SetActive (false);
			nextButton.SetActive (true);
			nextButton.GetComponent<tk2dButton>().enabled  = true;
		}
		else
		{
			//If added task number is odd, show the "Rate Us" PopUp
			if (PlayerPrefs.GetInt ("rateUsCheck") % 2 != 0) 
			{
				
				print(GameManager.Instance.currentaddnumber);
				nextButton.GetComponent<tk2dButton>().enabled  = false;
				rateUsBox.SetActive (true);
			} 
			//else directly go to the next task
			else 
			{
				rateUsBox.SetActive (false);
				nextButton.GetComponent<tk2dButton>().enabled  = true;
			}
			Debug.Log ("Network is ok!");

		}
	}

	
	// Update is called once per frame
	void Update () {
		// Reapplied every frame; the wheel turns scale with deltaTime, so their speed does not
		// depend on frame rate, and "wheel" spins opposite to the others.
		Screen.orientation=ScreenOrientation.LandscapeLeft;
		GameObject.Find("small wheel").transform.Rotate(0,0,-40 * Time.deltaTime * wheel1_speed);
		
		GameObject.Find("6").transform.Rotate(0,0,-40 * Time.deltaTime * wheel2_speed);
		GameObject.Find("7").transform.Rotate(0,0,-40 * Time.deltaTime * wheel3_speed);
		GameObject.Find("wheel").transform.Rotate(0,0,40 * Time.deltaTime * wheel3_speed);
	}
	
}
