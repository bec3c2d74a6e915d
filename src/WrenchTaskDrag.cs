/*
 * Makes a sprite draggable with the mouse and applies rules by object. The wrench and "screws"
 * light their target pointer. A "parts" object shows a half-clear ghost named after it plus "a",
 * and locks in when dragged close to that ghost. Start caches position and sort order so that
 * OnMouseUp can return an object that was not placed. The three Action events let other components
 * react to press, drag and release.
 */
using UnityEngine;
using System;

/// <summary>
/// Unity sends OnMouse messages only to objects with a collider, so a BoxCollider is required.
/// </summary>
[RequireComponent(typeof(BoxCollider))]

public class WrenchTaskDrag : MonoBehaviour {

	private Vector3 screenPoint;
	/// <summary>
	/// The gap between the object and the press point, kept during the drag so the object does not
	/// jump its centre onto the cursor.
	/// </summary>
	private Vector3 offset;
	public Vector3 pos;
	public int sort_ord;
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;

	/// <summary>
	/// Locks first_object in place when it lies strictly within 1 unit of second_object on both x
	/// and y. For example, a part at (2.5, 0.2) over a ghost at (3, 0) passes all four checks. On
	/// success, the part loses its drag script and collider and is hidden. The ghost is shown fully
	/// opaque and scaled to 1, newParts counts the placement, and the scene is asked for the next
	/// part.
	/// </summary>
	void place_sprites(string first_object, string second_object){

		if (GameObject.Find(first_object).transform.position.x > GameObject.Find (second_object).transform.position.x - 1) {

			if (GameObject.Find(first_object).transform.position.y > GameObject.Find (second_object).transform.position.y - 1) {

				if (GameObject.Find(first_object).transform.position.x < GameObject.Find (second_object).transform.position.x + 1) {

					if (GameObject.Find(first_object).transform.position.y < GameObject.Find (second_object).transform.position.y + 1) {

						// Without its collider and drag script, the placed part gets no further
						// mouse messages and cannot be picked up again.
						Destroy (GameObject.Find (first_object).GetComponent<WrenchTaskDrag> ());
						Destroy (GameObject.Find (first_object).GetComponent<BoxCollider> ());
					
						GameObject.Find ("pointer").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
					
						GameObject.Find (second_object).transform.parent = GameObject.Find ("parts").transform;
						GameObject.Find (first_object).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
						GameObject.Find (second_object).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
						iTween.ScaleTo (GameObject.Find (second_object), iTween.Hash ("x", 1f, "y", 1f, "time", 0.7f, "easetype", iTween.EaseType.easeOutSine));
					
						WrenchTaskScene.newParts++;
				
						GameObject.Find ("random" + UnityEngine.Random.Range (1, 9)).GetComponent<AudioSource> ().Play ();

						GameObject.Find ("voice" + UnityEngine.Random.Range (1, 9)).GetComponent<AudioSource> ().Play ();
				
						GameObject.Find ("hit2").GetComponent<ParticleSystem> ().Play ();
				
						GameObject.Find ("s13").GetComponent<WrenchTaskScene> ().nextPartIn ();
					}
				}
			}
		}
	}

	/// <summary>
	/// Start runs after the component is added, so for objects given WrenchTaskDrag by the scene,
	/// pos is where the scene's tween left them.
	/// </summary>
	void Start(){
		pos = gameObject.transform.position;
		sort_ord = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
	}

	void OnMouseDown(){

		// offset is taken at press time so OnMouseDrag can add it to each new cursor position.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		if (gameObject.transform.name == "wrench") {

			GameObject.Find("downsound").GetComponent<AudioSource>().Play();
			// Pausing freezes the pulsing scale during the drag. Sort order 60 draws the object
			// above the rest of the scene.
			iTween.Pause(gameObject);
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
		
			// The pointer to light depends on the phase: screwCheck while the wrench loosens,
			// screwTight while it tightens.
			if(GameManager.Instance.wrenchCheck == true){
				GameObject.Find("pointer"+WrenchTaskScene.screwCheck).GetComponent<SpriteRenderer>().color= new Color(1,1,1,1);
			}else{
				GameObject.Find("pointer"+WrenchTaskScene.screwTight).GetComponent<SpriteRenderer>().color= new Color(1,1,1,1);
			}
		}

		if (gameObject.transform.tag == "parts") {
			iTween.Pause(gameObject);
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;

			string aa = gameObject.transform.name + "a";
			GameObject.Find (aa).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.5f);

			GameObject.Find ("downsound").GetComponent<AudioSource>().Play();
		}

		if (gameObject.transform.tag == "screws") {
			iTween.Pause(gameObject);
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
			GameObject.Find("pointer"+WrenchTaskScene.screwCount).GetComponent<SpriteRenderer>().color= new Color(1,1,1,1);

			GameObject.Find ("downsound").GetComponent<AudioSource>().Play();
		}

		if (ActionDownEvent != null){
			ActionDownEvent ();
		}	
	}

	void OnMouseDrag(){

		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// z is forced to 0 so the sprite stays on the scene's plane whatever depth
		// ScreenToWorldPoint returns.
		transform.position = new Vector3(curPosition.x,curPosition.y,0);

		if (gameObject.transform.tag == "parts") {

			// The placement test runs on every drag frame, so a part locks in as soon as it
			// reaches its ghost, without waiting for release.
			place_sprites (gameObject.transform.name,gameObject.transform.name+"a");
		}

		if (ActionMoveEvent != null){
			ActionMoveEvent ();
		}	
	}


	void OnMouseUp(){
		Cursor.visible = true;

		if (gameObject.transform.name == "wrench") {

			// Release undoes the press: the tween resumes, sort order and cached position come
			// back, and the pointer is hidden again.
			iTween.Resume(gameObject);
			gameObject.GetComponent<SpriteRenderer>().sortingOrder =  sort_ord;

			gameObject.transform.position = pos;

			if(GameManager.Instance.wrenchCheck == true){
				GameObject.Find("pointer"+WrenchTaskScene.screwCheck).GetComponent<SpriteRenderer>().color= new Color(1,1,1,0);
			}else{
				GameObject.Find("pointer"+WrenchTaskScene.screwTight).GetComponent<SpriteRenderer>().color= new Color(1,1,1,0);
			}
		}
		if (gameObject.transform.tag == "parts") {
			iTween.Resume(gameObject);
			gameObject.GetComponent<SpriteRenderer>().sortingOrder =  sort_ord;

			gameObject.transform.position = pos;

			// Hides the ghost again after a drop that failed to place the part.
			string aa = gameObject.transform.name + "a";
			GameObject.Find (aa).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}

		if (gameObject.transform.tag == "screws") {
			iTween.Resume(gameObject);
			gameObject.GetComponent<SpriteRenderer>().sortingOrder =  sort_ord;
			gameObject.transform.position = pos;
			GameObject.Find("pointer"+WrenchTaskScene.screwCount).GetComponent<SpriteRenderer>().color= new Color(1,1,1,0);
		}

		if (ActionUpEvent != null){
			ActionUpEvent ();
		}	
	}
}
