/*
 * Runs a two-stage repair minigame that is chained through iTween completion callbacks. Start pops
 * in sixteen parts, and the last tween calls dragParts, which makes part number partCount
 * draggable. When s3_drag drops that part on its slot it calls shwPart, whose reveal tween calls
 * dragParts again. After all sixteen, dragWrench arms colliders col1 to col5 one at a time, and
 * wrenchPos and particles close each round. Both counters live in GameManager.Instance and are
 * reset in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement; //<--- YOU SHOULD HAVE THIS LINE

public class RepairSceneController : MonoBehaviour
{
    int colCheck;
    void Start()
    {
        
        // Forces a 3:2 camera aspect whatever the device screen is.
        Camera.main.aspect = 1.5f/1f;
        GameManager.Instance.partCount = 0;
        GameManager.Instance.colCount = 0;
		colCheck = 0;
		 // Delays step by 0.2s, so part16 finishes at 3.8s. Only its tween carries the oncomplete,
		 // so dragging starts only after every part has appeared.
		 iTween.ScaleTo(GameObject.Find("part1"), iTween.Hash("x", 0.6f, "y", 0.6f, "delay", .1f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		 iTween.ScaleTo(GameObject.Find("part2"), iTween.Hash("x", 0.6f, "y", 0.6f, "delay", .3f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		 iTween.ScaleTo(GameObject.Find("part3"), iTween.Hash("x", 0.6f, "y", 0.6f, "delay", .5f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		 iTween.ScaleTo(GameObject.Find("part4"), iTween.Hash("x", 0.6f, "y", 0.6f, "delay", .7f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		 iTween.ScaleTo(GameObject.Find("part5"), iTween.Hash("x", 0.6f, "y", 0.6f, "delay", .9f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		 iTween.ScaleTo(GameObject.Find("part6"), iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 1.1f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		 iTween.ScaleTo(GameObject.Find("part7"), iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 1.3f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		 iTween.ScaleTo(GameObject.Find("part8"), iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 1.5f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		 iTween.ScaleTo(GameObject.Find("part9"), iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 1.7f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		 iTween.ScaleTo(GameObject.Find("part10"), iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 1.9f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		 iTween.ScaleTo(GameObject.Find("part11"), iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 2.1f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		 iTween.ScaleTo(GameObject.Find("part12"), iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 2.3f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		 iTween.ScaleTo(GameObject.Find("part13"), iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 2.5f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		 iTween.ScaleTo(GameObject.Find("part14"), iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 2.7f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		 iTween.ScaleTo(GameObject.Find("part15"), iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 2.9f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic));
		 iTween.ScaleTo(GameObject.Find("part16"), iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 3.1f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic,"oncomplete","dragParts","oncompletetarget" , gameObject));
    }
	/// <summary>
	/// From 0, the first call sets partCount to 1 and arms part1. The seventeenth call sets it to
	/// 17 and sends the wrench in, and the wrench's arrival calls dragWrench.
	/// </summary>
	public void dragParts(){
		GameManager.Instance.partCount++;
		if(GameManager.Instance.partCount>16){
		iTween.MoveTo(GameObject.Find("wrench"), iTween.Hash("x",-3.03f, "y",-0.93f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutElastic, "oncomplete", "dragWrench", "oncompletetarget" , gameObject));

		}
		else{
		// s3_drag only reacts to the object named part plus partCount, and the 0.6 to 0.7 pulse
		// marks that object.
		GameObject.Find("part"+GameManager.Instance.partCount).AddComponent<s3_drag>();

		iTween.ScaleTo(GameObject.Find("part"+GameManager.Instance.partCount), iTween.Hash("x", 0.7f, "y", 0.7f, "time", .5f, "easetype", iTween.EaseType.easeInOutSine,"looptype", iTween.LoopType.pingPong));
		}
	}
	/// <summary>
	/// partCount still names the part just placed, because dragParts only increments it when this
	/// 0.5s reveal completes.
	/// </summary>
	public void shwPart(){
	iTween.ScaleTo(GameObject.Find("part"+GameManager.Instance.partCount+"a"), iTween.Hash("x", 1f, "y", 1f, "time", .5f, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "dragParts", "oncompletetarget" , gameObject));
        // Slot 15 has a second sprite, part15a (1), which is made fully opaque alongside it.
        if(GameManager.Instance.partCount==15){
            GameObject.Find("part15a (1)").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }

	}


    /// <summary>
    /// Calls 1 to 5 arm col1..col5 as triggers and light the matching pointer. The sixth call sends
    /// the wrench off to x -6.27 and then shows the next button.
    /// </summary>
    void dragWrench()
    {
        GameManager.Instance.colCount++;
		if(GameManager.Instance.colCount>5){
		print("end scene");
		iTween.MoveTo(GameObject.Find("wrench"), iTween.Hash("x",-6.27f, "y",-0.93f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutElastic, "oncomplete", "shwnext", "oncompletetarget" , gameObject));
		}
		else{
        GameObject.Find("wrench").AddComponent<s3_drag>();
        GameObject.Find("col" + GameManager.Instance.colCount).GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("col" + GameManager.Instance.colCount).GetComponent<BoxCollider>().isTrigger = true;
        GameObject.Find("col" + GameManager.Instance.colCount).AddComponent<CollisionScript>();
        iTween.ScaleTo(GameObject.Find("wrench"), iTween.Hash("x", 1.02f, "y", .95f, "time", .5f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
        GameObject.Find("pointer" + GameManager.Instance.colCount).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		}

    }
	/// <summary>
	/// Stops the wrench's pulse, clears its rotation and returns it to the work position after
	/// 0.5s. particles then plays effects and calls dragWrench for the next collider.
	/// </summary>
	public void wrenchPos(){
	iTween.Stop(GameObject.Find("wrench"));
	GameObject.Find("wrench").transform.localRotation = Quaternion.Euler(0, 0, 0);
	iTween.MoveTo(GameObject.Find("wrench"), iTween.Hash("x",-3.03f, "y",-0.93f, "delay", 0.5f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutElastic, "oncomplete", "particles", "oncompletetarget" , gameObject));
	}
	void particles(){
	GameObject.Find("hit3").GetComponent<ParticleSystem>().Play();
	// Integer Random.Range excludes 9, so one of voice1 to voice8 plays.
	GameObject.Find("voice" + Random.Range(1,9)).GetComponent<AudioSource>().Play();
	dragWrench();

	}
	void shwnext(){

        iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("x", 0.7f, "y", .7f, "time", .7f, "easetype", iTween.EaseType.easeOutElastic ,"oncomplete", "" , "oncompletetarget" , gameObject));
        GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
        GameObject.Find("endtask").GetComponent<AudioSource>().Play();

    }

    void next()
    {
        SceneManager.LoadScene(5);
    }
	void Update(){
	// Reapplied every frame so the screen stays in landscape-left.
	Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

}
