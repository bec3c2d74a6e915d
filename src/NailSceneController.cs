/*
 * Runs a scene in which six holes are drilled, six nails are hammered into them, six wire objects
 * are shown and dragged, and a closing signal animation ends in a camera zoom-out and a win call.
 * Control moves mostly through iTween oncomplete callbacks, which call the named methods on this
 * object. Update polls three things to see when each drag-driven step has finished: hole scale,
 * nail height and the child count of "wires". Progress lives in GameManager.Instance.holeCol and
 * nailCount, which pick objects by name such as "hole3" or "col3", and in static x offsets that
 * step each target one column right. Items 1 to 4 are worked with the camera on the left and 5 to
 * 6 after it pans right; drillDown, showHammer, hamerOut, onBtn and next are not called in this
 * class.
 */
using System;
using System.Collections;
using UnityEngine;

public class NailSceneController : MonoBehaviour
{
	/// <summary>
	/// True from drillDown until Update sees the current hole reach full height; while it is set,
	/// Update keeps growing that hole.
	/// </summary>
	private bool drillCheck;

	/// <summary>
	/// Constant y offset added to the drill target in drillDown, so the drill's target y is 1.19 +
	/// 0.07 = 1.26.
	/// </summary>
	private static float drillPosY = 0.07f;

	/// <summary>
	/// Static, so it keeps its value across scene loads; Start resets it. It drops by 2.45 for each
	/// finished hole, which moves the drill target right: after two holes it is -4.9, so the target
	/// x is -8.17 + 4.9 = -3.27.
	/// </summary>
	public static float positionSet;

	private static float nailPosY = 0.1f;

	/// <summary>
	/// Offset for the nail target x in nailDown (-8.17 - nailPosX), lowered by 2.4491 for each
	/// finished nail. shwWaves resets it to 0 and showFreq reuses it to step the signal marker.
	/// </summary>
	public static float nailPosX;

	/// <summary>
	/// Static like positionSet, and reset in Start. It drops by 2.42 for each finished nail.
	/// </summary>
	public static float hammerPosX;
	
	/// <summary>
	/// Set by hamerOut and cleared by Update once the current nail's local y reaches 1.1 or less,
	/// so Update's finish branch runs once per nail.
	/// </summary>
	private bool nailPosYCheck;

	/// <summary>
	/// One-shot guard: the camera pan to wires 5 and 6 happens once, even though Update keeps
	/// seeing four children.
	/// </summary>
	private bool firtBatchWires;

	/// <summary>
	/// One-shot guard for enabling the switch when "wires" holds six children.
	/// </summary>
	private bool secBatchWires;

	/// <summary>
	/// Counts the finished showFreq passes. Passes run with values 0 through 5, so six passes play
	/// before the final stage.
	/// </summary>
	private int checkFreq;

	/// <summary>
	/// Swapped in showFreq's final step: landFreq is hidden and vanFreqCheck is shown.
	/// </summary>
	public GameObject landFreq;

	public GameObject vanFreqCheck;

	private bool camMove;

	private bool camZoomCheck;

	/// <summary>
	/// Running zoom offset added to 3.2 to get the camera's orthographic size in CamZoomOut.
	/// Nothing resets it, so it starts from the field default of 0.
	/// </summary>
	private float camZoomOut;

	/// <summary>
	/// Resets the shared counters and static offsets before anything reads them, because statics
	/// keep their values across scene loads. The drill's drop-in tween ends in dragDrill, which
	/// readies the first hole.
	/// </summary>
	private void Start()
	{
		Camera.main.aspect = 1.5f;
		GameManager.Instance.holeCol = 0;
		GameManager.Instance.nailCount = 0;
		NailSceneController.positionSet = 0f;
		NailSceneController.nailPosX = 0f;
		NailSceneController.hammerPosX = 0f;
		this.drillCheck = false;
		this.firtBatchWires = false;
		this.secBatchWires = false;
		this.checkFreq = 0;
		iTween.MoveTo(GameObject.Find("drill"), iTween.Hash(new object[]
		{
			"x",
			-8.71f,
			"y",
			1.56f,
			"time",
			1f,
			"easetype",
			iTween.EaseType.easeOutBounce,
			"oncomplete",
			"dragDrill",
			"oncompletetarget",
			base.gameObject
		}));
		// The switch stays disabled through drilling and nailing; Update turns it on only when
		// "wires" holds six children.
		GameObject.Find("on").GetComponent<tk2dButton>().enabled = false;
		// The three clouds loop toward their x targets at speed 1 with staggered delays,
		// independent of the task sequence.
		iTween.MoveTo(GameObject.Find("cloud1"), iTween.Hash(new object[]
		{
			"x",
			-11.8f,
			"y",
			4,
			"delay",
			0.1f,
			"speed",
			1,
			"easetype",
			iTween.EaseType.linear,
			"looptype",
			iTween.LoopType.loop
		}));
		iTween.MoveTo(GameObject.Find("cloud2"), iTween.Hash(new object[]
		{
			"x",
			-16.5f,
			"y",
			4,
			"delay",
			3,
			"speed",
			1,
			"easetype",
			iTween.EaseType.linear,
			"looptype",
			iTween.LoopType.loop
		}));
		iTween.MoveTo(GameObject.Find("cloud3"), iTween.Hash(new object[]
		{
			"x",
			-13.8f,
			"y",
			4,
			"delay",
			4,
			"speed",
			1,
			"easetype",
			iTween.EaseType.linear,
			"looptype",
			iTween.LoopType.loop
		}));
	}

	/// <summary>
	/// Raises holeCol before using it, so the first call from Start works on hole 1. Above 4, the
	/// remaining holes are on the right: the camera pans there and moveDrill takes over. Otherwise
	/// the drill becomes draggable and "col"+n is set up as a trigger with a CollisionScript.
	/// </summary>
	private void dragDrill()
	{
		GameManager.Instance.holeCol++;
		if (GameManager.Instance.holeCol > 4)
		{
			iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash(new object[]
			{
				"x",
				4.8f,
				"y",
				3.2f,
				"time",
				1.5f,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"moveDrill",
				"oncompletetarget",
				base.gameObject
			}));
			// Moves the hit2 particle effect to the right half, where the next hits happen.
			GameObject.Find("hit2").transform.localPosition = new Vector2(4.48f, 2.66f);
		}
		else
		{
			GameObject.Find("drill").AddComponent<s1_drag>();
			GameObject.Find("driller").transform.localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("driller").AddComponent<ScaleBtnEffect>();
			GameObject.Find("col" + GameManager.Instance.holeCol).AddComponent<CollisionScript>();
			GameObject.Find("col" + GameManager.Instance.holeCol).GetComponent<BoxCollider>().isTrigger = true;
		}
	}

	/// <summary>
	/// Starts drilling the current hole. The bit ping-pongs in local y while the drill slides over
	/// 3 s, after a 0.5 s delay, to x = -8.17 - positionSet: -8.17 for hole 1, and 4.08 for hole 6
	/// after five steps of -2.45. Setting drillCheck hands the rest to Update, which grows the hole
	/// and ends the step.
	/// </summary>
	public void drillDown()
	{
		iTween.Resume(GameObject.Find("driller"));
		// Re-centres the bit so the ping-pong starts from local zero.
		GameObject.Find("driller").transform.localPosition = new Vector3(0f, 0f, 0f);
		iTween.MoveTo(GameObject.Find("driller"), iTween.Hash(new object[]
		{
			"y",
			0.1f,
			"islocal",
			true,
			"speed",
			2,
			"easetype",
			iTween.EaseType.linear,
			"looptype",
			iTween.LoopType.pingPong
		}));
		iTween.MoveTo(GameObject.Find("drill"), iTween.Hash(new object[]
		{
			"x",
			-8.17f - NailSceneController.positionSet,
			"y",
			1.19f + NailSceneController.drillPosY,
			"delay",
			0.5f,
			"time",
			3,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			string.Empty,
			"oncompletetarget",
			base.gameObject
		}));
		this.drillCheck = true;
		GameObject.Find("drilling").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Runs after the camera pans right. It brings the drill to its right-side rest at (0.74,
	/// 1.56), then dragAgian readies hole 5.
	/// </summary>
	private void moveDrill()
	{
		iTween.MoveTo(GameObject.Find("drill"), iTween.Hash(new object[]
		{
			"x",
			0.74f,
			"y",
			1.56f,
			"time",
			1f,
			"easetype",
			iTween.EaseType.easeOutBack,
			"oncomplete",
			"dragAgian",
			"oncompletetarget",
			base.gameObject
		}));
	}

	/// <summary>
	/// Same setup as dragDrill's else branch, but it leaves holeCol alone. It serves holes 5 and 6;
	/// Update raises holeCol itself between them.
	/// </summary>
	private void dragAgian()
	{
		GameObject.Find("drill").AddComponent<s1_drag>();
		GameObject.Find("driller").transform.localScale = new Vector3(1f, 1f, 1f);
		GameObject.Find("driller").AddComponent<ScaleBtnEffect>();
		GameObject.Find("col" + GameManager.Instance.holeCol).AddComponent<CollisionScript>();
		GameObject.Find("col" + GameManager.Instance.holeCol).GetComponent<BoxCollider>().isTrigger = true;
	}

	/// <summary>
	/// Runs after the sixth hole. Pans back to the left half and starts the nail stage through
	/// shwNail.
	/// </summary>
	private void camRePos()
	{
		iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash(new object[]
		{
			"x",
			-4.8f,
			"y",
			3.2f,
			"time",
			1.5f,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"shwNail",
			"oncompletetarget",
			base.gameObject
		}));
	}

	/// <summary>
	/// Raises nailCount before use, so calls from camRePos and shwNextNail give nails 1 through 6.
	/// Nails 1 to 4 drop in on the left. A count above 4 pans the camera right and hands over to
	/// moveNail; for nail 6 the camera is already there.
	/// </summary>
	private void shwNail()
	{
		GameManager.Instance.nailCount++;
		if (GameManager.Instance.nailCount > 4)
		{
			iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash(new object[]
			{
				"x",
				4.8f,
				"y",
				3.2f,
				"time",
				1.5f,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"moveNail",
				"oncompletetarget",
				base.gameObject
			}));
			GameObject.Find("hit2").transform.localPosition = new Vector2(4.48f, 2.66f);
		}
		else
		{
			// Each left-side nail lands at the same pick-up spot, (-4.91, 3.34), before it is
			// dragged.
			iTween.MoveTo(GameObject.Find("nail" + GameManager.Instance.nailCount), iTween.Hash(new object[]
			{
				"x",
				-4.91f,
				"y",
				3.34f,
				"time",
				1f,
				"easetype",
				iTween.EaseType.easeOutBounce,
				"oncomplete",
				"dragNail",
				"oncompletetarget",
				base.gameObject
			}));
		}
	}

	/// <summary>
	/// Makes nail n draggable and sets up "col"+n, the same object used for hole n. Update disabled
	/// that collider when the hole finished, so it must be enabled again here.
	/// </summary>
	private void dragNail()
	{
		GameObject.Find("nail" + GameManager.Instance.nailCount).AddComponent<s1_nail_drag>();
		GameObject.Find("nail" + GameManager.Instance.nailCount).AddComponent<ScaleBtnEffect>();
		GameObject.Find("col" + GameManager.Instance.nailCount).AddComponent<CollisionScript>();
		GameObject.Find("col" + GameManager.Instance.nailCount).GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("col" + GameManager.Instance.nailCount).GetComponent<BoxCollider>().isTrigger = true;
	}

	/// <summary>
	/// Brings the hammer to the side of the current nail, x 2.64 once nailCount exceeds 4 and -5.76
	/// otherwise. dragHammer then sets it up.
	/// </summary>
	public void showHammer()
	{
		if (GameManager.Instance.nailCount > 4)
		{
			iTween.MoveTo(GameObject.Find("hammerPick"), iTween.Hash(new object[]
			{
				"x",
				2.64f,
				"y",
				3.07f,
				"time",
				1f,
				"easetype",
				iTween.EaseType.easeOutBounce,
				"oncomplete",
				"dragHammer",
				"oncompletetarget",
				base.gameObject
			}));
		}
		else
		{
			iTween.MoveTo(GameObject.Find("hammerPick"), iTween.Hash(new object[]
			{
				"x",
				-5.76f,
				"y",
				3.07f,
				"time",
				1f,
				"easetype",
				iTween.EaseType.easeOutBounce,
				"oncomplete",
				"dragHammer",
				"oncompletetarget",
				base.gameObject
			}));
		}
	}

	/// <summary>
	/// Makes the hammer draggable and sets up "nailcol"+n as the hit trigger for the current nail;
	/// its collider is enabled and made a trigger.
	/// </summary>
	private void dragHammer()
	{
		GameObject.Find("hammerPick").AddComponent<s1_drag>();
		GameObject.Find("hammerPick").transform.localScale = new Vector3(1f, 1f, 1f);
		GameObject.Find("hammerPick").AddComponent<ScaleBtnEffect>();
		GameObject.Find("nailcol" + GameManager.Instance.nailCount).AddComponent<CollisionScript>();
		GameObject.Find("hammerPick").GetComponent<BoxCollider>().center = new Vector3(0.65f, 0.37f, 1f);
		GameObject.Find("nailcol" + GameManager.Instance.nailCount).GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("nailcol" + GameManager.Instance.nailCount).GetComponent<BoxCollider>().isTrigger = true;
	}

	/// <summary>
	/// Starts pounding. The hammer head is tipped 30 degrees and ping-pongs back to 0 every 0.2 s.
	/// nailPosYCheck turns on Update's depth test, and nailDown starts the step loop.
	/// </summary>
	public void hamerOut()
	{
		GameObject.Find("hammer").transform.Rotate(new Vector3(0f, 0f, 30f));
		iTween.RotateTo(GameObject.Find("hammer"), iTween.Hash(new object[]
		{
			"z",
			0,
			"time",
			0.2f,
			"easeType",
			iTween.EaseType.linear,
			"looptype",
			iTween.LoopType.pingPong
		}));
		this.nailPosYCheck = true;
		this.nailDown();
	}

	/// <summary>
	/// Each call moves the nail and the hammer 0.1 lower than their current local y over 1 s and
	/// slides them to the current column. Because the sink is relative, the loop runs until Update
	/// stops it. For the second nail, the nail x is -8.17 + 2.4491 = -5.7209 and the hammer x is
	/// -9.22 + 2.42 = -6.80.
	/// </summary>
	private void nailDown()
	{
		iTween.MoveTo(GameObject.Find("nail" + GameManager.Instance.nailCount), iTween.Hash(new object[]
		{
			"x",
			-8.17f - nailPosX,
			"y",
			GameObject.Find("nail" + GameManager.Instance.nailCount).transform.localPosition.y - 0.1f,
			"islocal",
			true,
			"time",
			1,
			"easetype",
			iTween.EaseType.linear
		}));
		// Only this tween carries the callback, so each step schedules exactly one further
		// nailDown; both tweens take 1 s and stay in step.
		iTween.MoveTo(GameObject.Find("hammerPick"), iTween.Hash(new object[]
		{
			"x",
			-9.22f - NailSceneController.hammerPosX,
			"y",
			GameObject.Find("hammerPick").transform.localPosition.y - 0.1f,
			"islocal",
			true,
			"time",
			1,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"nailDown",
			"oncompletetarget",
			base.gameObject
		}));
		NailSceneController.nailPosY += 0.1f;
	}

	/// <summary>
	/// Callback after the hammer leaves a finished nail: brings in the next nail and plays the hit
	/// effects. Random.Range with ints excludes the upper bound, so one of voice1 to voice8 plays.
	/// </summary>
	private void shwNextNail()
	{
		this.shwNail();
		GameObject.Find("hit2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("voice" + UnityEngine.Random.Range(1, 9)).GetComponent<AudioSource>().Play();
		GameObject.Find("hammersound").GetComponent<AudioSource>().Stop();
	}

	/// <summary>
	/// Right-side pick-up for nails 5 and 6. It re-enables the col collider that Update disabled
	/// after the matching hole, then drops the nail at (3.08, 3.07).
	/// </summary>
	private void moveNail()
	{
		GameObject.Find("col" + GameManager.Instance.nailCount).GetComponent<BoxCollider>().enabled = true;
		iTween.MoveTo(GameObject.Find("nail" + GameManager.Instance.nailCount), iTween.Hash(new object[]
		{
			"x",
			3.08f,
			"y",
			3.07f,
			"time",
			1f,
			"easetype",
			iTween.EaseType.easeOutBounce,
			"oncomplete",
			"dragNailAgain",
			"oncompletetarget",
			base.gameObject
		}));
	}

	/// <summary>
	/// Like dragNail, but it skips enabling the collider because moveNail did that just before.
	/// </summary>
	private void dragNailAgain()
	{
		GameObject.Find("nail" + GameManager.Instance.nailCount).AddComponent<s1_nail_drag>();
		GameObject.Find("nail" + GameManager.Instance.nailCount).AddComponent<ScaleBtnEffect>();
		GameObject.Find("col" + GameManager.Instance.nailCount).AddComponent<CollisionScript>();
		GameObject.Find("col" + GameManager.Instance.nailCount).GetComponent<BoxCollider>().isTrigger = true;
	}

	/// <summary>
	/// Reached after the sixth nail. Stops any tweens left on hammerPick and the hammer sound, then
	/// pans left; showWires follows.
	/// </summary>
	private void camPosAfterNails()
	{
		iTween.Stop(GameObject.Find("hammerPick"));
		iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash(new object[]
		{
			"x",
			-4.8f,
			"y",
			3.2f,
			"time",
			1.5f,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"showWires",
			"oncompletetarget",
			base.gameObject
		}));
		GameObject.Find("hammersound").GetComponent<AudioSource>().Stop();
	}

	/// <summary>
	/// Pops wires 1 to 4 in with delays 0.3 s apart. Only the last one, which ends about 1.7 s in,
	/// calls dragWires, so dragging starts after all four have appeared.
	/// </summary>
	private void showWires()
	{
		iTween.ScaleTo(GameObject.Find("wire1"), iTween.Hash(new object[]
		{
			"x",
			1f,
			"y",
			1f,
			"delay",
			0.1f,
			"time",
			0.7f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(GameObject.Find("wire2"), iTween.Hash(new object[]
		{
			"x",
			1f,
			"y",
			1f,
			"delay",
			0.4f,
			"time",
			0.7f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(GameObject.Find("wire3"), iTween.Hash(new object[]
		{
			"x",
			1f,
			"y",
			1f,
			"delay",
			0.7f,
			"time",
			0.7f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(GameObject.Find("wire4"), iTween.Hash(new object[]
		{
			"x",
			1f,
			"y",
			1f,
			"delay",
			1f,
			"time",
			0.7f,
			"easetype",
			iTween.EaseType.easeOutElastic,
			"oncomplete",
			"dragWires",
			"oncompletetarget",
			base.gameObject
		}));
	}

	/// <summary>
	/// Makes wires 1 to 4 draggable and starts a looping ping-pong squash toward a scale of (1.05,
	/// 0.95).
	/// </summary>
	private void dragWires()
	{
		for (int i = 1; i < 5; i++)
		{
			GameObject.Find("wire" + i).AddComponent<s1_nail_drag>();
			iTween.ScaleTo(GameObject.Find("wire" + i), iTween.Hash(new object[]
			{
				"x",
				1.05f,
				"y",
				0.95f,
				"time",
				0.5f,
				"easetype",
				iTween.EaseType.easeInOutSine,
				"loopType",
				iTween.LoopType.pingPong
			}));
		}
	}

	/// <summary>
	/// Started by Update once "wires" holds four children. Shows wire5 and wire6, and the later
	/// one's completion starts dragWiresAgain.
	/// </summary>
	private void wiresRemaining()
	{
		iTween.ScaleTo(GameObject.Find("wire5"), iTween.Hash(new object[]
		{
			"x",
			1f,
			"y",
			1f,
			"delay",
			0.1f,
			"time",
			0.7f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(GameObject.Find("wire6"), iTween.Hash(new object[]
		{
			"x",
			1f,
			"y",
			1f,
			"delay",
			0.4f,
			"time",
			0.7f,
			"easetype",
			iTween.EaseType.easeOutElastic,
			"oncomplete",
			"dragWiresAgain",
			"oncompletetarget",
			base.gameObject
		}));
	}

	/// <summary>
	/// Same as dragWires, for wires 5 and 6.
	/// </summary>
	private void dragWiresAgain()
	{
		for (int i = 5; i < 7; i++)
		{
			GameObject.Find("wire" + i).AddComponent<s1_nail_drag>();
			iTween.ScaleTo(GameObject.Find("wire" + i), iTween.Hash(new object[]
			{
				"x",
				1.05f,
				"y",
				0.95f,
				"time",
				0.5f,
				"easetype",
				iTween.EaseType.easeInOutSine,
				"loopType",
				iTween.LoopType.pingPong
			}));
		}
	}

	/// <summary>
	/// Disables the switch, hides "arrw" by setting its alpha to zero, and slides the switch to its
	/// local on position; camPos follows.
	/// </summary>
	private void onBtn()
	{
		GameObject.Find("on").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("arrw").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		iTween.MoveTo(GameObject.Find("on"), iTween.Hash(new object[]
		{
			"x",
			-2.02f,
			"y",
			-0.43f,
			"islocal",
			true,
			"time",
			1f,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"camPos",
			"oncompletetarget",
			base.gameObject
		}));
	}

	/// <summary>
	/// Pans left after 0.5 s, then shwWaves runs.
	/// </summary>
	private void camPos()
	{
		iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash(new object[]
		{
			"x",
			-4.8f,
			"y",
			3.2f,
			"delay",
			0.5f,
			"time",
			1.5f,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"shwWaves",
			"oncompletetarget",
			base.gameObject
		}));
	}

	/// <summary>
	/// Starts a pan right in local space at speed 1, so its length depends on distance rather than
	/// a fixed time. nailPosX is reset because showFreq reuses it to step the signal marker from
	/// the first column.
	/// </summary>
	private void shwWaves()
	{
		iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash(new object[]
		{
			"x",
			4.8f,
			"y",
			3.2f,
			"islocal",
			true,
			"speed",
			1,
			"easetype",
			iTween.EaseType.linear
		}));
		nailPosX = 0f;
		base.StartCoroutine(this.showFreq());
	}

	/// <summary>
	/// One pass flashes sprites "1" to "5" in turn, each visible during the next wait; the waits
	/// grow from 0.1 to 0.6 s, about 2.1 s per pass. After the pass it either moves "signal" one
	/// column right and starts a new pass, or, once checkFreq exceeds 4, starts the final
	/// coroutines.
	/// </summary>
	private IEnumerator showFreq()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.6f);
		GameObject.Find("5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		print("end");
		if (this.checkFreq > 4)
		{
			print("check finish");
			this.landFreq.SetActive(false);
			this.vanFreqCheck.SetActive(true);
			// These three run in parallel. vanFreq hands off to the looping fluctuation,
			// signalFinal loops itself, and CamZoomOut ends the scene.
			base.StartCoroutine(this.vanFreq());
			base.StartCoroutine(this.signalFinal());
			base.StartCoroutine(this.CamZoomOut());
		}
		else
		{
			this.checkFreq++;
			// Uses the same 2.4491 step as the nails: after the first pass the marker goes to x
			// -5.7209, and after the fifth nailPosX is -12.2455, putting the marker at 4.0755.
			NailSceneController.nailPosX -= 2.4491f;
			GameObject.Find("signal").transform.localPosition = new Vector3(-8.17f - NailSceneController.nailPosX, 1.5f);
			base.StartCoroutine(this.showFreq());
		}
		yield break;
	}

	/// <summary>
	/// Shows sprites "1" to "5" one after another, leaving all of them visible, then starts
	/// fluctuation; the last step sets sprite 5 again.
	/// </summary>
	private IEnumerator vanFreq()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.6f);
		GameObject.Find("5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		print("end2");
		this.camMove = true;
		this.camZoomCheck = true;
		base.StartCoroutine(this.fluctuation());
		yield break;
	}

	/// <summary>
	/// Endless flicker: hide 5, hide 4, show 4, show 5, then a new instance starts after 0.5 s,
	/// about 1.5 s per cycle. It stops only when this object's coroutines stop, for example when
	/// the scene unloads.
	/// </summary>
	private IEnumerator fluctuation()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.5f);
		base.StartCoroutine(this.fluctuation());
		yield break;
	}

	/// <summary>
	/// Moves the camera to (0, 0) over 6.2 s while widening its orthographic size. When that passes
	/// 6.3, it calls the Android win hook and plays the end effects.
	/// </summary>
	private IEnumerator CamZoomOut()
	{
		yield return new WaitForSeconds(0.01f);
		iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			6.2f,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			string.Empty,
			"oncompletetarget",
			base.gameObject
		}));
		// Each iteration spans two waits but adds only one frame's deltaTime, so when each wait
		// lasts about a frame the size grows by roughly 0.5 per second. It must exceed 3.2 + 3.1,
		// which takes about 6.2 s, in line with the camera move.
		while (GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize <= 6.3f)
		{
			yield return new WaitForSeconds(0.01f);
			this.camZoomOut += 1f * Time.deltaTime;
			GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 3.2f + this.camZoomOut;
			yield return new WaitForSeconds(0.001f);
		}
		print("scene end");
		// Calls the Java method ShowWin on the current Android activity through Unity's JNI
		// bridge; the using blocks release the Java references.
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				androidJavaObject.Call("ShowWin", new object[0]);
			}
		}
		// The end particles and sound play, and the "next" object scales in.
		GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
		GameObject.Find("endtask").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("next"), iTween.Hash(new object[]
		{
			"x",
			1f,
			"y",
			1f,
			"time",
			0.7f,
			"easetype",
			iTween.EaseType.easeOutElastic,
			"oncomplete",
			string.Empty,
			"oncompletetarget",
			base.gameObject
		}));
		yield break;
	}

	/// <summary>
	/// Shows wave1 to wave5 one at a time with the same 0.1 to 0.6 s waits, then restarts itself,
	/// so the waves loop until the scene ends.
	/// </summary>
	private IEnumerator signalFinal()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("wave1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("wave1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("wave2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("wave2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("wave3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("wave3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("wave4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("wave4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("wave5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.6f);
		GameObject.Find("wave5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		base.StartCoroutine(this.signalFinal());
		yield break;
	}

	private void next()
	{
		// Loads the scene at build index 3.
		UnityEngine.SceneManagement.SceneManager.LoadScene(3);
	}

	/// <summary>
	/// Polls three stages each frame: drilling, nailing and the wire count; the screen orientation
	/// is forced to landscape-left every frame.
	/// </summary>
	private void Update()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if (this.drillCheck)
		{
			// Hole n counts as drilled once its y scale reaches 1. Its tweens stop, the col
			// collider is disabled, and its CollisionScript is removed.
			if (GameObject.Find("hole" + GameManager.Instance.holeCol).transform.localScale.y >= 1f && this.drillCheck)
			{
				iTween.Stop(GameObject.Find("hole" + GameManager.Instance.holeCol));
				iTween.Stop(GameObject.Find("driller"));
				GameObject.Find("col" + GameManager.Instance.holeCol).GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("col" + GameManager.Instance.holeCol).GetComponent<BoxCollider>().isTrigger = false;
				UnityEngine.Object.Destroy(GameObject.Find("col" + GameManager.Instance.holeCol).GetComponent<CollisionScript>());
				// Picks the next step by holeCol. At 1 to 4, the drill returns left and dragDrill
				// raises the count. At 5, the drill stays right and the count is raised here,
				// since dragAgian does not. At 6, the drill lifts away and camRePos starts the
				// nails.
				if (GameManager.Instance.holeCol > 4)
				{
					if (GameManager.Instance.holeCol > 5)
					{
						iTween.MoveTo(GameObject.Find("drill"), iTween.Hash(new object[]
						{
							"x",
							-7.61,
							"y",
							7.67f,
							"time",
							1,
							"easetype",
							iTween.EaseType.easeInOutElastic,
							"oncomplete",
							"camRePos",
							"oncompletetarget",
							base.gameObject
						}));
						NailSceneController.positionSet -= 2.45f;
						print("end diging");
						GameObject.Find("drilling").GetComponent<AudioSource>().Stop();
						GameObject.Find("drills").GetComponent<ParticleSystem>().Stop();
						GameObject.Find("hit2").GetComponent<ParticleSystem>().Play();
						GameObject.Find("voice" + UnityEngine.Random.Range(1, 9)).GetComponent<AudioSource>().Play();
					}
					else
					{
						iTween.MoveTo(GameObject.Find("drill"), iTween.Hash(new object[]
						{
							"x",
							0.74f,
							"y",
							1.56f,
							"time",
							1,
							"easetype",
							iTween.EaseType.easeOutBounce,
							"oncomplete",
							"dragAgian",
							"oncompletetarget",
							base.gameObject
						}));
						NailSceneController.positionSet -= 2.45f;
						GameManager.Instance.holeCol++;
						GameObject.Find("drilling").GetComponent<AudioSource>().Stop();
						GameObject.Find("drills").GetComponent<ParticleSystem>().Stop();
						GameObject.Find("hit2").GetComponent<ParticleSystem>().Play();
						GameObject.Find("voice" + UnityEngine.Random.Range(1, 9)).GetComponent<AudioSource>().Play();
					}
				}
				else
				{
					iTween.MoveTo(GameObject.Find("drill"), iTween.Hash(new object[]
					{
						"x",
						-8.71f,
						"y",
						1.56f,
						"time",
						0.7f,
						"easetype",
						iTween.EaseType.easeInOutElastic,
						"oncomplete",
						"dragDrill",
						"oncompletetarget",
						base.gameObject
					}));
					NailSceneController.positionSet -= 2.45f;
					GameObject.Find("drilling").GetComponent<AudioSource>().Stop();
					GameObject.Find("drills").GetComponent<ParticleSystem>().Stop();
					GameObject.Find("hit2").GetComponent<ParticleSystem>().Play();
					GameObject.Find("voice" + UnityEngine.Random.Range(1, 9)).GetComponent<AudioSource>().Play();
				}
				this.drillCheck = false;
			}
			else
			{
				// While the hole is unfinished, a new ScaleTo toward the current y + 1 over 2 s is
				// issued every frame until the check above passes.
				iTween.ScaleTo(GameObject.Find("hole" + GameManager.Instance.holeCol), iTween.Hash(new object[]
				{
					"y",
					GameObject.Find("hole" + GameManager.Instance.holeCol).transform.localScale.y + 1f,
					"time",
					2,
					"easetype",
					iTween.EaseType.linear
				}));
			}
		}
		// Nail n counts as driven once its local y is 1.1 or less. For the sixth nail, the hammer
		// leaves and camPosAfterNails follows. Otherwise the col object loses its collider,
		// Rigidbody and CollisionScript, the offsets step one column, and shwNextNail brings the
		// next nail.
		if (this.nailPosYCheck && GameObject.Find("nail" + GameManager.Instance.nailCount).transform.localPosition.y <= 1.1f && this.nailPosYCheck)
		{
			if (GameManager.Instance.nailCount > 5)
			{
				print("dead end2");
				iTween.Stop(GameObject.Find("hammer"));
				iTween.Stop(GameObject.Find("nail" + GameManager.Instance.nailCount));
				iTween.MoveTo(GameObject.Find("hammerPick"), iTween.Hash(new object[]
				{
					"x",
					-12.18f,
					"y",
					2.25f,
					"time",
					1f,
					"easetype",
					iTween.EaseType.easeInOutElastic,
					"oncomplete",
					"camPosAfterNails",
					"oncompletetarget",
					base.gameObject
				}));
				this.nailPosYCheck = false;
			}
			else
			{
				UnityEngine.Object.Destroy(GameObject.Find("col" + GameManager.Instance.nailCount).GetComponent<BoxCollider>());
				UnityEngine.Object.Destroy(GameObject.Find("col" + GameManager.Instance.nailCount).GetComponent<Rigidbody>());
				UnityEngine.Object.Destroy(GameObject.Find("col" + GameManager.Instance.nailCount).GetComponent<CollisionScript>());
				GameObject.Find("hit2").transform.localPosition = new Vector2(-4.96f, 2.66f);
				iTween.Stop(GameObject.Find("hammer"));
				iTween.Stop(GameObject.Find("nail" + GameManager.Instance.nailCount));
				iTween.MoveTo(GameObject.Find("hammerPick"), iTween.Hash(new object[]
				{
					"x",
					-12.18f,
					"y",
					2.25f,
					"time",
					1f,
					"easetype",
					iTween.EaseType.easeInOutElastic,
					"oncomplete",
					"shwNextNail",
					"oncompletetarget",
					base.gameObject
				}));
				this.nailPosYCheck = false;
				// The hammer and nail steps differ (2.42 vs 2.4491), so the hammer shifts 0.0291
				// left of the nail per column: 0.1455 after five nails.
				NailSceneController.hammerPosX -= 2.42f;
				NailSceneController.nailPosX -= 2.4491f;
			}
		}
		// Matches exact child counts of "wires". At 4 the camera pans right to show wires 5 and 6;
		// at 6 the switch and its arrow turn on.
		if (GameObject.Find("wires").transform.childCount == 4 && !this.firtBatchWires)
		{
			iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash(new object[]
			{
				"x",
				4.8f,
				"y",
				3.2f,
				"delay",
				0.5f,
				"time",
				1.5f,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"wiresRemaining",
				"oncompletetarget",
				base.gameObject
			}));
			// Moves hit1 to the right half for the remaining wires.
			GameObject.Find("hit1").transform.localPosition = new Vector2(4.48f, 2.66f);
			this.firtBatchWires = true;
			return;
		}
		else
		{
			if (GameObject.Find("wires").transform.childCount == 6 && !this.secBatchWires)
			{
				GameObject.Find("on").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("arrw").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
				this.secBatchWires = true;
				return;
			}
		}
	}
}
