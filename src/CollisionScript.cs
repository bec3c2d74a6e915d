/*
 * Handles trigger hits on the marked targets across several building scenes. Each target reacts
 * only when its own name and the entering collider's name both match the step chosen by the
 * GameManager counters holeCol, nailCount, pipeCount and colCount. On a match it strips the
 * dragged tool's drag, scale and collider components, stops its iTween float, hides the step's
 * pointer sprite, snaps the tool into place, plays sounds and particles, and hands control back to
 * a scene controller. The pipe step chains iTween callbacks moveDown, camMove and counterCheck,
 * and the wrench step uses Invoke to reach stopWrench. OnTriggerStay drives the crusher over
 * holes, with a static holeCheck flag so its tweens start only once.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One script sits on many targets; the numbered GameObject names, compared against GameManager
/// counters, decide which target is live for the current step.
/// </summary>
public class CollisionScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// The blocks are separate ifs, and each needs both names to match, so a tool touching a target
    /// for another step does nothing. Unity raises this only for a pair where at least one side has
    /// a Rigidbody.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // Drill step: the collider entering is named "col", and only the target whose name is col
        // plus holeCol reacts; with holeCol 2, only "col2" does.
        if (other.transform.name == "col" && this.gameObject.transform.name == "col" + GameManager.Instance.holeCol)
        {
            // Removing the drag and scale components first keeps the player from moving the drill
            // while drillDown plays.
            Destroy(GameObject.Find("drill").GetComponent<s1_drag>());
            Destroy(GameObject.Find("driller").GetComponent<ScaleBtnEffect>());
            iTween.Stop(GameObject.Find("driller"));
            GameObject.Find("pointer" + GameManager.Instance.holeCol).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            // Snaps the drill to a fixed spot whose x is pushed further left as
            // NailSceneController.positionSet grows.
            GameObject.Find("drill").transform.localPosition = new Vector3(-8.17f - NailSceneController.positionSet, 1.56f);
            GameObject.Find("drills").GetComponent<ParticleSystem>().Play();
            // Random.Range with int arguments excludes the upper bound, so this plays one of
            // random1 to random8.
            GameObject.Find("random" + UnityEngine.Random.Range(1, 9)).GetComponent<AudioSource>().Play();//drilling audio(random)
            GameObject.Find("s1").GetComponent<NailSceneController>().drillDown();
        }

        // Nail step: the nail and its target share one number, so with nailCount 3 only nail3
        // entering col3 matches.
        if (other.transform.name == "nail" + GameManager.Instance.nailCount && this.gameObject.transform.name == "col" + GameManager.Instance.nailCount)
        {
            Destroy(GameObject.Find("nail" + GameManager.Instance.nailCount).GetComponent<s1_nail_drag>());
            Destroy(GameObject.Find("nail" + GameManager.Instance.nailCount).GetComponent<ScaleBtnEffect>());
            // Destroying the nail's BoxCollider keeps the placed nail from entering any trigger
            // again.
            Destroy(GameObject.Find("nail" + GameManager.Instance.nailCount).GetComponent<BoxCollider>());
            iTween.Stop(GameObject.Find("nail" + GameManager.Instance.nailCount));
            GameObject.Find("random" + UnityEngine.Random.Range(1, 9)).GetComponent<AudioSource>().Play();//nailFix audio(random)
            GameObject.Find("pointer" + GameManager.Instance.nailCount).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            // The placed nail's x follows NailSceneController.nailPosX, in the same way the
            // drill's x follows positionSet.
            GameObject.Find("nail" + GameManager.Instance.nailCount).transform.localPosition = new Vector3(-8.17f - NailSceneController.nailPosX, 1.5f);
            GameObject.Find("nailfix").GetComponent<AudioSource>().Play();
            // nailCount is left unchanged here, so the hammer block below looks for the same
            // number.
            GameObject.Find("s1").GetComponent<NailSceneController>().showHammer();
        }

        // Hammer step: its target is nailcol plus nailCount, not the col target the nail used, and
        // its pointer carries an underscore (pointer_3 for nailCount 3).
        if (other.transform.name == "hammerPick" && this.gameObject.transform.name == "nailcol" + GameManager.Instance.nailCount)
        {
            Debug.Log("hammering*******");
            Destroy(GameObject.Find("hammerPick").GetComponent<s1_drag>());
            Destroy(GameObject.Find("hammerPick").GetComponent<BoxCollider>());
            Destroy(GameObject.Find("hammerPick").GetComponent<ScaleBtnEffect>());
            // Both the hammer's and the target's colliders are destroyed so this hit cannot fire
            // twice.
            Destroy(GameObject.Find("nailcol" + GameManager.Instance.nailCount).GetComponent<BoxCollider>());
            iTween.Stop(GameObject.Find("hammerPick"));
            GameObject.Find("pointer_" + GameManager.Instance.nailCount).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            GameObject.Find("hammerPick").transform.localPosition = new Vector3(-9.22f - NailSceneController.hammerPosX, 1.5f);
            GameObject.Find("random" + UnityEngine.Random.Range(1, 9)).GetComponent<AudioSource>().Play();//hammer audio(random)

            // Checked first so a hammer sound that is still playing is not restarted from the
            // start.
            if (!GameObject.Find("hammersound").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("hammersound").GetComponent<AudioSource>().Play();//hammer sound
            }
            // hamerOut on the s1 NailSceneController takes over once the hammer is locked in
            // place.
            GameObject.Find("s1").GetComponent<NailSceneController>().hamerOut();
        }

        // Pipe step: only the pipe named by pipeCount counts, and every pipe uses the same pipeCol
        // target and pointer1.
        if (other.transform.name == "pipe" + GameManager.Instance.pipeCount && this.gameObject.transform.name == "pipeCol")
        {				//checking dragable object's name and collider's name

            Destroy(other.gameObject.GetComponent<s2_drag>());					//remove the drag function from dragable object(pipes) for down animation
            Destroy(other.gameObject.GetComponent<BoxCollider>());				//remove the dragable object(pipe) collider for down animation
            iTween.Stop(other.gameObject);										//stop the floating animation on dragable object(pipe)
            GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);	//hide target position (arrow)
            other.gameObject.transform.parent = GameObject.Find("pipes").transform;			//to put dragable object(pipe) into pipes game object 
            other.gameObject.transform.transform.localPosition = new Vector2(-0.04f, 1.28f);//set the pipe position for down animation

            GameObject.Find("random" + UnityEngine.Random.Range(1, 9)).GetComponent<AudioSource>().Play();//setup pipe audio(random)

            // Straightens the pipe to local z 0 in one second; its oncomplete calls moveDown here,
            // starting the moveDown, camMove, counterCheck chain, while the camera tween below
            // runs at the same time over four seconds.
            iTween.RotateTo(other.gameObject, iTween.Hash("z", 0f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "moveDown", "oncompletetarget", this.gameObject));//setup the pipe rotation
            iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("y", -1.25f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));//camera move down
        }

        // Wrench step: colCount picks the live target (col1 to col5) and the pointer that is
        // hidden further down.
        if (other.transform.name == "wrench" && this.gameObject.transform.name == "col" + GameManager.Instance.colCount)
        {
            Destroy(other.gameObject.GetComponent<s3_drag>());							//remove the drag function from wrench object
            Destroy(this.gameObject.GetComponent<BoxCollider>());						//remove this target box collider
            Destroy(this.gameObject.GetComponent<Rigidbody>());							//remove this rigidbody
            iTween.Stop(other.gameObject);												//stop the floating animation

            GameObject.Find("random" + UnityEngine.Random.Range(1, 9)).GetComponent<AudioSource>().Play();	//set wrench audio(random)


            // Each colCount from 1 to 5 has its own fixed wrench spot; any other value leaves the
            // wrench where it was dropped.
            if (GameManager.Instance.colCount == 1)
            {//character whereabouts(to rotate animation)
                other.gameObject.transform.transform.localPosition = new Vector2(1.85f, -0.96f);
            }
            if (GameManager.Instance.colCount == 2)
            {
                other.gameObject.transform.transform.localPosition = new Vector2(2.45f, -0.29f);
            }
            if (GameManager.Instance.colCount == 3)
            {
                other.gameObject.transform.transform.localPosition = new Vector2(2.04f, 1.38f);
            }
            if (GameManager.Instance.colCount == 4)
            {
                other.gameObject.transform.transform.localPosition = new Vector2(-0.06f, 1.46f);
            }
            if (GameManager.Instance.colCount == 5)
            {
                other.gameObject.transform.transform.localPosition = new Vector2(-2.33f, 0.94f);
            }

            // Rotate adds -30 degrees to the current angle, and the ping-pong RotateTo then swings
            // the wrench between that angle and z 0 every 0.2 seconds, looping with no end set
            // here.
            other.gameObject.transform.Rotate(new Vector3(0, 0, -30f));//wrench rotate to minus 30 degree position
            iTween.RotateTo(other.gameObject, iTween.Hash("z", 0f, "time", 0.2f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));//rotation as tightening wrench(minus or positive degree)
            GameObject.Find("wrenchsound").GetComponent<AudioSource>().Play();					//wrench rotation sound
            GameObject.Find("pointer" + GameManager.Instance.colCount).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            //hide target position (arrow)
            Invoke("stopWrench", 2);													//wrench disapeer and start cement animation after 2 seconds
        }

    }

    /// <summary>
    /// Runs on every physics step while crusheCol overlaps a target; the Animator is re-enabled
    /// each time, but the holeCheck flags let the dig tweens start only on the first step.
    /// </summary>
    void OnTriggerStay(Collider other)
    {                        //crusher powder position
        // cementTanker 1 digs bighole and the block for 3 below digs cementhole; both share
        // CraneSiteController.holeCheck.
        if (CraneSiteController.cementTanker == 1 && other.transform.name == "crusheCol" && this.gameObject.transform.name == "col")
        {       //when aiming and mark on target
            GameObject.Find("crusher").GetComponent<Animator>().enabled = true;//crushing animation start
            if (CraneSiteController.holeCheck)
            {
                // Resume restarts any paused tweens on the hole and camera before the new ScaleTo
                // and MoveTo are added.
                iTween.Resume(GameObject.Find("bighole"));
                iTween.Resume(GameObject.Find("Main Camera"));
                // Grows the hole's local y scale to 1 over four seconds while the camera moves
                // down to local y -1.25 over the same time.
                iTween.ScaleTo(GameObject.Find("bighole"), iTween.Hash("y", 1f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("y", -1.25f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
                if (!GameObject.Find("drills2").GetComponent<ParticleSystem>().isPlaying)
                {
                    GameObject.Find("drills2").GetComponent<ParticleSystem>().Play();
                }
                // With the flag cleared, staying on the target does not restart the tweens; it
                // must be true again before this block digs once more.
                CraneSiteController.holeCheck = false;
            }
        }


        if (CraneSiteController.cementTanker == 3 && other.transform.name == "crusheCol" && this.gameObject.transform.name == "col")
        {       //when aiming and mark on target
            GameObject.Find("crusher").GetComponent<Animator>().enabled = true;//crushing animation start
            if (CraneSiteController.holeCheck)
            {
                iTween.Resume(GameObject.Find("cementhole"));
                iTween.Resume(GameObject.Find("Main Camera"));
                iTween.ScaleTo(GameObject.Find("cementhole"), iTween.Hash("y", 1f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("y", -1.25f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
                CraneSiteController.holeCheck = false;
            }
        }

        // Drill-site holes: col1 and col2 share DrillSiteController.holeCheck and, unlike the
        // crane blocks above, do not check cementTanker.
        if (other.transform.name == "crusheCol")
        {
            print("a");
            if (this.gameObject.transform.name == "col1")
            {				//when aiming and mark on target
                GameObject.Find("crusher").GetComponent<Animator>().enabled = true;	//crushing animation start
                if (DrillSiteController.holeCheck)
                {
                    iTween.Resume(GameObject.Find("hole1"));
                    iTween.Resume(GameObject.Find("Main Camera"));
                    iTween.ScaleTo(GameObject.Find("hole1"), iTween.Hash("y", 1f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
                    iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("y", -1.25f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear));
                    if (!GameObject.Find("drills2").GetComponent<ParticleSystem>().isPlaying)
                    {						//crushing particles
                        GameObject.Find("drills2").GetComponent<ParticleSystem>().Play();
                    }
                    if (!GameObject.Find("drilling1").GetComponent<AudioSource>().isPlaying)
                    {						//diller drilling sound
                        GameObject.Find("drilling1").GetComponent<AudioSource>().Play();
                    }
                    DrillSiteController.holeCheck = false;
                }
            }
            if (this.gameObject.transform.name == "col2")
            {				//when aiming and mark on target
                GameObject.Find("crusher").GetComponent<Animator>().enabled = true;	//crushing animation start
                if (DrillSiteController.holeCheck)
                {
                    iTween.Resume(GameObject.Find("hole2"));
                    iTween.Resume(GameObject.Find("Main Camera"));
                    // hole2 takes five seconds and the camera goes deeper, to y -3.2, against four
                    // seconds and -1.25 for hole1.
                    iTween.ScaleTo(GameObject.Find("hole2"), iTween.Hash("y", 1f, "islocal", true, "time", 5f, "easetype", iTween.EaseType.linear));
                    iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("y", -3.2f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
                    if (!GameObject.Find("drills2").GetComponent<ParticleSystem>().isPlaying)
                    {						//crushing particles
                        GameObject.Find("drills2").GetComponent<ParticleSystem>().Play();
                    }
                    if (!GameObject.Find("drilling1").GetComponent<AudioSource>().isPlaying)
                    {						//diller drilling sound
                        GameObject.Find("drilling1").GetComponent<AudioSource>().Play();
                    }
                    DrillSiteController.holeCheck = false;
                }
            }
        }
    }

    /// <summary>
    /// Called by iTween when the pipe's rotation ends; the pipe to drop is found again by the
    /// current pipeCount.
    /// </summary>
    private void moveDown()
    {			  																	//after pipe position is down
        GameObject.Find("hit1").GetComponent<ParticleSystem>().Play();  											//dust particle near ground
        GameObject.Find("voice" + UnityEngine.Random.Range(1, 9)).GetComponent<AudioSource>().Play();  				//plumber voice audio(random)

        // The first pipe (pipeCount 1) drops to local y -6.38, later ones stop higher at -2.4;
        // both then call camMove.
        if (GameManager.Instance.pipeCount > 1)
        {    																	//check pipe count(it is increasing when a pipe fix complete)

            iTween.MoveTo(GameObject.Find("pipe" + GameManager.Instance.pipeCount), iTween.Hash("x", -0.04f, "y", -2.4f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "camMove", "oncompletetarget", this.gameObject));//when finish pipe move down to camMove method
        }
        else
        {
            iTween.MoveTo(GameObject.Find("pipe" + GameManager.Instance.pipeCount), iTween.Hash("x", -0.04f, "y", -6.38f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "camMove", "oncompletetarget", this.gameObject));
        }
    }

    /// <summary>
    /// Called when the pipe drop ends; moves the camera back up to local y 3.18 over four seconds,
    /// then calls counterCheck.
    /// </summary>
    private void camMove()
    {																			//camera look up method
        if (GameManager.Instance.pipeCount > 1)
        {
            iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("y", 3.18f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "counterCheck", "oncompletetarget", this.gameObject));
        }
        else
        {
            iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("y", 3.18f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "counterCheck", "oncompletetarget", this.gameObject));
        }
    }

    /// <summary>
    /// Last link of the pipe chain; hands control to dragPipes on the CraneSiteController of s2.
    /// </summary>
    private void counterCheck()
    {															//to check the number of wrong pipe and show other pipe
        GameObject.Find("s2").GetComponent<CraneSiteController>().dragPipes();
    }

    /// <summary>
    /// Run by Invoke two seconds after the wrench hit; calls wrenchPos on the s3
    /// RepairSceneController, then stops the wrench sound.
    /// </summary>
    private void stopWrench()
    {															//when wrench tighten completly
        GameObject.Find("s3").GetComponent<RepairSceneController>().wrenchPos();
        GameObject.Find("wrenchsound").GetComponent<AudioSource>().Stop();						//stop wrench sound
    }

    // Update is called once per frame
    void Update()
    {

    }
}
