/*
 * Lets the player drag this object with a held pointer and snaps it back to its start position on
 * release. For objects named "drill" or "hammerPick", pressing pauses the idle tween and
 * ScaleBtnEffect, raises a sorting order and shows a pointer sprite picked by a GameManager index;
 * releasing undoes these. Three events let other code react to press, move and release after this
 * built-in handling.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class s1_drag : MonoBehaviour
{
    /// <summary>
    /// Nothing here assigns this field, so its z stays zero, and that z is the depth passed to
    /// ScreenToWorldPoint.
    /// </summary>
    private Vector3 screenPoint;

    /// <summary>
    /// This is the gap between the object and the pointer at press time. Adding it back while
    /// dragging stops the object from jumping to the cursor.
    /// </summary>
    private Vector3 offset;

    /// <summary>
    /// Start overwrites this with the start position, so any value set in the inspector is lost;
    /// release restores the object to it.
    /// </summary>
    public Vector3 pos;

    /// <summary>
    /// This is read from "driller", not from this object, and release gives it back to "driller".
    /// </summary>
    public int sort_ord;

    public event Action ActionDownEvent;

    public event Action ActionMoveEvent;

    public event Action ActionUpEvent;

    private void Start()
    {
        this.pos = base.gameObject.transform.position;
        this.sort_ord = GameObject.Find("driller").GetComponent<SpriteRenderer>().sortingOrder;
    }

    private void OnMouseDown()
    {
        this.offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z));
        if (base.gameObject.transform.name == "drill")
        {
            iTween.Pause(GameObject.Find("driller"));
            GameObject.Find("driller").GetComponent<ScaleBtnEffect>().enabled = false;
            GameObject.Find("driller").GetComponent<SpriteRenderer>().sortingOrder = 60;
            // The name is built from holeCol, so holeCol 2 gives "pointer2"; the hammer branch
            // uses "pointer_" plus nailCount. Both indices are read again on release, so if they
            // change in between, a different pointer gets hidden.
            GameObject.Find("pointer" + GameManager.Instance.holeCol).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("downsound").GetComponent<AudioSource>().Play();
        }
        if (base.gameObject.transform.name == "hammerPick")
        {
            iTween.Pause(GameObject.Find("hammerPick"));
            GameObject.Find("hammerPick").GetComponent<ScaleBtnEffect>().enabled = false;
            GameObject.Find("hammer").GetComponent<SpriteRenderer>().sortingOrder = 60;
            GameObject.Find("pointer_" + GameManager.Instance.nailCount).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (this.ActionDownEvent != null)
            this.ActionDownEvent();
    }

    private void OnMouseDrag()
    {
        Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z);
        Vector3 target = Camera.main.ScreenToWorldPoint(position) + this.offset;
        // z is forced to 0 so the dragged object stays on the 2D plane.
        base.gameObject.transform.position = new Vector3(target.x, target.y, 0.0f);
        if (this.ActionMoveEvent != null)
            this.ActionMoveEvent();
    }

    private void OnMouseUp()
    {
        Cursor.visible = true;
        if (base.gameObject.transform.name == "drill")
        {
            iTween.Resume(GameObject.Find("driller"));
            GameObject.Find("driller").GetComponent<ScaleBtnEffect>().enabled = true;
            GameObject.Find("driller").GetComponent<SpriteRenderer>().sortingOrder = this.sort_ord;
            // The drill is always returned to its start, so a drop never leaves it where it was
            // released.
            base.gameObject.transform.position = this.pos;
            GameObject.Find("pointer" + GameManager.Instance.holeCol).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        }
        if (base.gameObject.transform.name == "hammerPick")
        {
            iTween.Resume(GameObject.Find("hammerPick"));
            GameObject.Find("hammerPick").GetComponent<ScaleBtnEffect>().enabled = true;
            base.gameObject.transform.position = this.pos;
            GameObject.Find("pointer_" + GameManager.Instance.nailCount).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        }
        if (this.ActionUpEvent != null)
            this.ActionUpEvent();
    }
}
