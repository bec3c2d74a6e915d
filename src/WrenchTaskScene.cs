/*
 * Drives a four-phase repair. Each step is started by an iTween oncomplete or Invoke message back
 * to this object. First the wrench loosens part1 to part3, then tapParts sends part4 to part8
 * away. Next, part11 to part55 are dragged onto their ghosts and part_1 to part_3 into col1 to
 * col3. Last, the wrench tightens again before "next" appears. WrenchTaskDrag and
 * WrenchTaskCollider report progress through the public methods and the static counters, and
 * GameManager's wrenchCheck tells them which wrench phase is running.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WrenchTaskScene : MonoBehaviour {
	
	/// <summary>
	/// Static, so the counters outlive this object; Start resets them, and newParts, on each load.
	/// </summary>
	public static int screwCheck;
	/// <summary>
	/// Screw index for the drag-in phase: 1 to 3 while screws remain, and 4 once they are done.
	/// </summary>
	public static int screwCount;
	/// <summary>
	/// Index of the col trigger the wrench must reach in the tightening phase.
	/// </summary>
	public static int screwTight;

	/// <summary>
	/// Starts at 3 because firstPart increments it before use, so the first call enables part4.
	/// </summary>
	int nextBtn = 3;
	/// <summary>
	/// Used twice in a string to name the next part, so 1 gives "part11". It reaches 6 after five
	/// placements.
	/// </summary>
	public static int newParts = 1;

	void Start () {

		Camera.main.aspect = 1.5f;
		screwCheck = 0;
		screwCount = 0;
		screwTight = 0;
		newParts = 1;

		// part4 to part8 stay untappable until firstPart enables them one at a time.
		for (int i = 4; i < 9; i++) {
		GameObject.Find("part"+i).GetComponent<tk2dButton>().enabled = false;
		}

		iTween.MoveTo(GameObject.Find("wrench"),iTween.Hash("x",2.71f ,"y",-0.33f ,"islocal",true ,"time",1f ,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","dragWrench","oncompletetarget",gameObject));
		GameManager.Instance.wrenchCheck = true;
		GameObject.Find("Canvas").GetComponent<ShowImage>().showimage();
	}

	/// <summary>
	/// Advances to the next loosening target. After the third, screwCheck is 4, and the wrench
	/// leaves before firstPart starts. Otherwise a new drag script is added, since the collider
	/// destroyed the last one, and the wrench pulses between scales 0.8 and 0.75. The matching
	/// part's trigger is then enabled.
	/// </summary>
	void dragWrench(){
		screwCheck++;

		if (screwCheck>3) {
			iTween.MoveTo(GameObject.Find("wrench"),iTween.Hash("x",6.13f ,"y",-0.33f ,"islocal",true ,"time",1f ,"easetype", iTween.EaseType.easeInOutElastic,"oncomplete","firstPart","oncompletetarget",gameObject));
		}else{
		GameObject.Find("wrench").AddComponent<WrenchTaskDrag>();
		GameObject.Find("wrench").transform.localScale = new Vector3(0.8f,0.8f,1f);
		iTween.ScaleTo(GameObject.Find("wrench"),iTween.Hash("x",0.75f,"y",0.75f,"islocal",true ,"time",0.7f,"easetype", iTween.EaseType.easeOutElastic, "looptype", iTween.LoopType.pingPong));
		GameObject.Find("part"+screwCheck).GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("part"+screwCheck).GetComponent<BoxCollider>().isTrigger = true;
		}
	}

	public void wrenchRotate(){
		GameObject.Find("wrench").transform.Rotate(new Vector3(0,0,-20));
		// After a -20 degree kick, the wrench ping-pongs back to 0 every 0.15 s until wrenchStops
		// ends it 2 seconds later.
		iTween.RotateTo(GameObject.Find("wrench"),iTween.Hash("z",0f ,"time",0.15f ,"easeType",iTween.EaseType.linear, "looptype",iTween.LoopType.pingPong));
		Invoke("wrenchStops",2f);
	}

	void wrenchStops(){
		if(GameObject.Find("wrenchsound").GetComponent<AudioSource>().isPlaying==true)
			GameObject.Find("wrenchsound").GetComponent<AudioSource>().Stop();  

		iTween.Stop(GameObject.Find("wrench"));
		// The rotation is reset after the tween stops, so the wrench goes home upright.
		GameObject.Find("wrench").transform.localRotation = Quaternion.Euler(0, 0, 0);
		iTween.MoveTo(GameObject.Find("wrench"),iTween.Hash("x",2.71f ,"y",-0.33f ,"islocal",true ,"time",1f ,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","wrenchPos","oncompletetarget",gameObject));
	}

	void wrenchPos(){
		GameObject.Find("voice"+Random.Range(1,9)).GetComponent<AudioSource>().Play();

		// The loosened part drops to (-2.87, -4.33), and taskComp then re-arms the wrench for the
		// next one.
		iTween.MoveTo(GameObject.Find("part"+screwCheck),iTween.Hash("x",-2.87f ,"y",-4.33f ,"islocal",true ,"time",0.7f ,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","taskComp","oncompletetarget",gameObject));
	}

	void taskComp(){
		
		GameObject.Find ("hit3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("hit3").GetComponent<AudioSource> ().Play ();
		GameObject.Find("voice"+Random.Range(1,9)).GetComponent<AudioSource>().Play();

		dragWrench();
	}

	/// <summary>
	/// Reached first from dragWrench and then from each tapParts move. When nextBtn passes 8, all
	/// five parts are off, and part11 is brought in to start the drag phase.
	/// </summary>
	void firstPart(){
		nextBtn++;
		if (nextBtn>8) {
			print ("parts removed");
			iTween.MoveTo(GameObject.Find("part11"),iTween.Hash("x",2.99f ,"y",-1.16f ,"islocal",true ,"time",0.7f ,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","dragNewParts","oncompletetarget",gameObject));

		}else{

			GameObject.Find("part"+nextBtn).GetComponent<tk2dButton>().enabled = true;
			iTween.ScaleTo(GameObject.Find("part"+nextBtn),iTween.Hash("x",1.05f,"y",1.05f ,"time",0.7f ,"easetype", iTween.EaseType.easeOutSine, "loopType", iTween.LoopType.pingPong));
		}
	}

	/// <summary>
	/// Stopping the tween and resetting the scale end the pulse before the part slides away. When
	/// the move ends, firstPart offers the next part.
	/// </summary>
	void tapParts(int num){
		GameObject.Find ("hit2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("hit2").GetComponent<AudioSource> ().Play ();
		GameObject.Find("part"+num).GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("part"+num).transform.localScale = new Vector3(1,1,1);
		iTween.Stop(GameObject.Find("part"+num));
		GameObject.Find("part"+num).GetComponent<SpriteRenderer>().sortingOrder = 15;
		iTween.MoveTo(GameObject.Find("part"+num),iTween.Hash("x",-0.25f ,"y",-5.83f ,"islocal",true ,"time",0.7f ,"easetype", iTween.EaseType.easeOutBack,"oncomplete","firstPart","oncompletetarget",gameObject));
	}

	public void dragNewParts(){
		// The concatenation works on strings: "part" + 2 + 2 gives "part22", not a sum.
		GameObject.Find ("part"+newParts+newParts).AddComponent<WrenchTaskDrag>();
		GameObject.Find ("pointer").GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
	}


	public void nextPartIn(){
		
		// Once part55 is placed, newParts stays at 6, so every later call, including those from
		// screwFixed, takes this branch and advances screwCount.
		if(newParts >5)
		{
			print ("fixed");
			screwCount++;
			if (screwCount>3) {
				print ("screw fixed");
				// Clearing wrenchCheck switches the drag and collider scripts to the tightening
				// targets before the wrench returns.
				GameManager.Instance.wrenchCheck = false;
				iTween.MoveTo(GameObject.Find("wrench"),iTween.Hash("x",2.71f ,"y",-0.33f ,"islocal",true ,"time",1f ,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","dragWrenchAgain","oncompletetarget",gameObject));
			}else{
				
			iTween.MoveTo(GameObject.Find("part_"+screwCount),iTween.Hash("x",3.45f ,"y",-0.85f ,"islocal",true ,"time",0.7f ,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","dragScrews","oncompletetarget",gameObject));
			}
		}else{
			iTween.MoveTo(GameObject.Find("part"+newParts+newParts),iTween.Hash("x",2.99f ,"y",-1.16f ,"islocal",true ,"time",0.7f ,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","dragNewParts","oncompletetarget",gameObject));

		}

	}

	void dragScrews(){
		GameObject.Find("part_"+screwCount).AddComponent<WrenchTaskDrag>();
		// The colN trigger is enabled only when its screw is offered, so an early screw cannot
		// fill a later slot.
		GameObject.Find("col"+screwCount).GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("col"+screwCount).GetComponent<BoxCollider>().isTrigger = true;
	}

	public void screwFixed(){
		nextPartIn();
	}

	/// <summary>
	/// Mirrors dragWrench for tightening. After the third screw, screwTight is 4 and the scene
	/// ends. Otherwise the wrench is re-armed without enabling a trigger, because col1 to col3 were
	/// already enabled by dragScrews.
	/// </summary>
	void dragWrenchAgain(){
		screwTight++;
		if (screwTight>3) {
			print ("scene end");
			// Uses JNI to call ShowWin on the current Android activity. The using blocks free both
			// Java references.
			using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject nup = up.GetStatic<AndroidJavaObject>("currentActivity")) {
					nup.Call("ShowWin");
				}
			}

			iTween.MoveTo(GameObject.Find("wrench"),iTween.Hash("x",6.13f ,"y",-0.33f ,"islocal",true ,"time",1f ,"easetype", iTween.EaseType.easeInOutElastic,"oncomplete","shwnext","oncompletetarget",gameObject));
		}else{
			GameObject.Find("wrench").AddComponent<WrenchTaskDrag>();
			GameObject.Find("wrench").transform.localScale = new Vector3(0.8f,0.8f,1f);
			iTween.ScaleTo(GameObject.Find("wrench"),iTween.Hash("x",0.75f,"y",0.75f,"islocal",true ,"time",0.7f,"easetype", iTween.EaseType.easeOutElastic, "looptype", iTween.LoopType.pingPong));
		}
	}

	public void screwsFixing(){

		GameObject.Find("wrench").transform.Rotate(new Vector3(0,0,-20));
		iTween.RotateTo(GameObject.Find("wrench"),iTween.Hash("z",0f ,"time",0.15f ,"easeType",iTween.EaseType.linear, "looptype",iTween.LoopType.pingPong));
		// Same wiggle as wrenchRotate, but it ends in wrenchStopsA, which leads back to
		// dragWrenchAgain.
		Invoke("wrenchStopsA",2f);
	}

	void wrenchStopsA(){
		if(GameObject.Find("wrenchsound").GetComponent<AudioSource>().isPlaying==true)
			GameObject.Find("wrenchsound").GetComponent<AudioSource>().Stop();

		iTween.Stop(GameObject.Find("wrench"));
		GameObject.Find("wrench").transform.localRotation = Quaternion.Euler(0, 0, 0);
		iTween.MoveTo(GameObject.Find("wrench"),iTween.Hash("x",2.71f ,"y",-0.33f ,"islocal",true ,"time",1f ,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","wrenchRePos","oncompletetarget",gameObject));
	}

	void wrenchRePos(){
		GameObject.Find ("hit3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("hit3").GetComponent<AudioSource> ().Play ();
		// Moves again to the same home spot with elastic easing, and only then re-arms the wrench.
		iTween.MoveTo(GameObject.Find("wrench"),iTween.Hash("x",2.71f ,"y",-0.33f ,"islocal",true ,"time",1f ,"easetype", iTween.EaseType.easeInOutElastic,"oncomplete","dragWrenchAgain","oncompletetarget",gameObject));
	}

	void shwnext(){
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("x",0.8f,"y",0.8f,"islocal",true ,"time",0.7f,"easetype", iTween.EaseType.easeOutElastic));
		GameObject.Find ("endtask").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("endtask").GetComponent<AudioSource> ().Play ();
	}

	void next(){
		// Loads build index 15.
		SceneManager.LoadScene (15);
	}

	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;

	}
}
