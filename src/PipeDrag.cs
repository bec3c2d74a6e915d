/*
 * Lets the player drag a pipe with the mouse, and PipeRepairGame adds it to ironpipe and then to
 * each numbered pipe. Start records the pipe's starting position and sort orders. Mouse down
 * pauses the pipe's pulsing tween, raises it and shows pointer1. Dragging makes the pipe follow
 * the cursor, and mouse up puts it back where it started. A drop on the target is handled by
 * PipeCollision, which destroys this component. Each mouse handler then raises its matching event
 * for any subscribers, and OnMouse callbacks need the required collider.
 */
using UnityEngine;
using System;
[RequireComponent(typeof(BoxCollider))]
public class PipeDrag : MonoBehaviour {
	private Vector3 screenPoint;
	private Vector3 offset;
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	public Vector3 pos;
	public int sort_ord;
	public int child_ord;

	/// <summary>
	/// Start position and sort orders are saved so a drop outside the target can restore them.
	/// </summary>
	void Start() {
		pos = gameObject.transform.position;
		sort_ord = gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
		// GetChild(0) needs a first child that has a SpriteRenderer.
		child_ord = gameObject.transform.GetChild (0).GetComponent<SpriteRenderer> ().sortingOrder;
	}

	void OnMouseDown()
	{
		// The offset keeps the grab point under the cursor: a pipe at (2,1) clicked at (1.5,1)
		// gives offset (0.5,0), so the pipe does not jump to the cursor.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		if (gameObject.transform.name == "ironpipe") {
			// Pausing freezes the pingPong scale loop during the drag, and OnMouseUp resumes it.
			iTween.Pause (gameObject);
			gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 60;
			gameObject.transform.GetChild (0).GetComponent<SpriteRenderer> ().sortingOrder = 61;
			GameObject.Find ("pointer1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("downsound").GetComponent<AudioSource> ().Play ();
		}

		// Numbered pipes react only while their number equals pipeCount.
		if(gameObject.transform.name == "pipe"+GameManager.Instance.pipeCount)
		{
			iTween.Pause (gameObject);
			gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 60;
			// For numbered pipes the child (59) stays below its parent (60), while the iron pipe
			// puts its child above.
			gameObject.transform.GetChild (0).GetComponent<SpriteRenderer> ().sortingOrder = 59;
			GameObject.Find ("pointer1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("downsound").GetComponent<AudioSource> ().Play ();
		}
		if (ActionDownEvent != null) {
			ActionDownEvent ();
		}
	}
	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 mouseToWorldPos = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// z is pinned at -1, the same z that PipeCollision uses when it snaps a pipe.
		gameObject.transform.position = new Vector3 (mouseToWorldPos.x, mouseToWorldPos.y, -1);
		if (ActionMoveEvent != null) {
			ActionMoveEvent ();
		}
	}
	void OnMouseUp()
	{
		Cursor.visible = true;
		if (gameObject.transform.name == "ironpipe") {
			iTween.Resume (gameObject);
			gameObject.GetComponent<SpriteRenderer> ().sortingOrder = sort_ord;
			gameObject.transform.GetChild (0).GetComponent<SpriteRenderer> ().sortingOrder = child_ord;
			// A release anywhere returns the pipe to the position saved in Start.
			gameObject.transform.position = pos;
			GameObject.Find ("pointer1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}

		if(gameObject.transform.name == "pipe"+GameManager.Instance.pipeCount)
		{
			iTween.Resume (gameObject);
			gameObject.GetComponent<SpriteRenderer> ().sortingOrder = sort_ord;
			gameObject.transform.GetChild (0).GetComponent<SpriteRenderer> ().sortingOrder = child_ord;
			gameObject.transform.position = pos;
			GameObject.Find ("pointer1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}
		// The events fire for any object, whatever its name.
		if (ActionUpEvent != null) {
			ActionUpEvent ();
		}
	}
}
