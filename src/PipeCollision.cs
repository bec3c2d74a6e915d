/*
 * Handles trigger contacts for the pipe repair scene. When a dragged pipe enters the object named
 * shipCol, it locks the pipe in place, plays hit effects and hands control back to PipeRepairGame
 * on s12. The iron pipe goes to insertPipe, and the currently active numbered pipe goes to
 * pipeMoves. While crusheCol overlaps holeCol, the crusher animation runs, and each drill press
 * restarts the hole growth once. The active numbered pipe is chosen through
 * GameManager.Instance.pipeCount, which PipeDrag and PipeRepairGame also use.
 */
using UnityEngine;

public class PipeCollision : MonoBehaviour {

	void Start () {
		
	}

	void OnTriggerEnter(Collider other) {
		// Both branches need this object to be shipCol, and the other collider's name picks the
		// branch.
		if (other.transform.name == "ironpipe" && gameObject.transform.name == "shipCol") {
			Debug.Log ("end*******");
			// Removing PipeDrag means the pipe can no longer be picked up once it has been placed.
			Destroy (other.gameObject.GetComponent<PipeDrag> ());
			// Stops the pulsing scale loop, which PipeDrag only paused, before the pipe is pinned
			// at the fixed spot.
			iTween.Stop (other.gameObject);
			other.transform.localPosition = new Vector3 (-5.08f, 1.22f, -1f);
			other.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 14;
			other.gameObject.transform.GetChild (0).GetComponent<SpriteRenderer> ().sortingOrder = 32;
			GameObject.Find ("pointer1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			// Random.Range with int arguments excludes the maximum, so this plays one of random1
			// to random8.
			GameObject.Find ("random" + Random.Range (1, 9)).GetComponent<AudioSource> ().Play ();
			GameObject.Find ("hit2").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("hit2").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("s12").GetComponent<PipeRepairGame> ().insertPipe ();
		}

		// Only the pipe whose number equals pipeCount counts, so with pipeCount 2 only pipe2 is
		// accepted and other pipes pass through.
		if (other.transform.name == "pipe"+GameManager.Instance.pipeCount && gameObject.transform.name == "shipCol") {
			Debug.Log ("pipe fixed*******");
			Destroy (other.gameObject.GetComponent<PipeDrag> ());
			iTween.Stop (other.gameObject);
			other.transform.localPosition = new Vector3 (-5.08f, 1.22f, -1f);
			other.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 18;
			// The child is drawn above its parent here (22 over 18), while the iron pipe branch
			// uses 32 over 14.
			other.gameObject.transform.GetChild (0).GetComponent<SpriteRenderer> ().sortingOrder = 22;
			GameObject.Find ("pointer1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("random" + Random.Range (1, 9)).GetComponent<AudioSource> ().Play ();
			GameObject.Find ("hit2").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("hit2").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("s12").GetComponent<PipeRepairGame>().pipeMoves();	
		}
	}

	void OnTriggerStay (Collider other)
	{
		if (other.transform.name == "crusheCol" && gameObject.transform.name == "holeCol") {
			GameObject.Find ("crusher").GetComponent<Animator> ().enabled = true;
			// BtnDown sets holeCheck, and clearing it below means the hole tween and drilling
			// sound restart once per press, not on every physics step of the overlap.
			if (PipeRepairGame.holeCheck) {
				iTween.Resume (GameObject.Find("hole"));
				iTween.ScaleTo (GameObject.Find ("hole"), iTween.Hash ("y", 0.8f,"islocal",true,"speed",1.2f,"easetype",iTween.EaseType.linear));
				if (!GameObject.Find ("drilling1").GetComponent<AudioSource> ().isPlaying) {
					GameObject.Find ("drilling1").GetComponent<AudioSource> ().Play ();
				}
				PipeRepairGame.holeCheck=false;
			}
		}
	}

	void Update () {
		
	}
}
