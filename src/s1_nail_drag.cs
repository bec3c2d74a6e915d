/*
 * Offers the same drag mechanism for nails and wires. A nail gets its special handling only while
 * its name equals "nail" plus GameManager.Instance.nailCount. An object tagged "wires" shows a
 * target sprite named with an "a" suffix while held. On every drag frame, place_sprites checks
 * whether the wire sits near that target; on a hit it locks the wire in, and otherwise release
 * snaps the wire back and hides the target.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class s1_nail_drag : MonoBehaviour
{
    private Vector3 screenPoint;

    private Vector3 offset;

    public Vector3 pos;

    public int sort_ord;

    public event Action ActionDownEvent;

    public event Action ActionMoveEvent;

    public event Action ActionUpEvent;

    /// <summary>
    /// Matches when the gap is strictly under 0.5 on both axes. Example: with the target at (1.0,
    /// 3.4), a wire at (1.2, 3.0) gives dx 0.2 and dy -0.4, which matches; a target at (1.0, 3.5)
    /// gives dy -0.5, which does not. Every Find is a fresh search by name, so these names must be
    /// unique in the scene.
    /// </summary>
    private void place_sprites(string first_object, string second_object)
    {
        if (GameObject.Find(first_object).transform.position.x > GameObject.Find(second_object).transform.position.x - 0.5f && GameObject.Find(first_object).transform.position.y > GameObject.Find(second_object).transform.position.y - 0.5f && (GameObject.Find(first_object).transform.position.x < GameObject.Find(second_object).transform.position.x + 0.5f && GameObject.Find(first_object).transform.position.y < GameObject.Find(second_object).transform.position.y + 0.5f))
        {
            // With the drag script and collider removed, OnMouseUp no longer runs for this wire.
            // The wire is not snapped back, and the shown target stays visible instead of being
            // hidden on release.
            UnityEngine.Object.Destroy(GameObject.Find(first_object).GetComponent<s1_nail_drag>());
            UnityEngine.Object.Destroy(GameObject.Find(first_object).GetComponent<BoxCollider>());
            GameObject.Find(second_object).transform.parent = GameObject.Find("wires").transform;
            GameObject.Find(second_object).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find(first_object).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
            iTween.ScaleTo(GameObject.Find(second_object), iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
            // The integer Range excludes its upper bound, so one of "random1" to "random8" plays.
            GameObject.Find("random" + UnityEngine.Random.Range(1, 9)).GetComponent<AudioSource>().Play();
            GameObject.Find("hit1").GetComponent<ParticleSystem>().Play();
        }
    }

    private void Start()
    {
        this.pos = base.gameObject.transform.position;
        // Unlike s1_drag, this reads the object's own sorting order, so each nail or wire restores
        // its own order.
        this.sort_ord = base.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
    }

    private void OnMouseDown()
    {
        this.offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z));
        // Nails other than the current one skip this block but can still be dragged, and they get
        // no pointer and no snap-back.
        if (base.gameObject.transform.name == "nail" + GameManager.Instance.nailCount)
        {
            iTween.Pause(base.gameObject);
            base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
            GameObject.Find("pointer" + GameManager.Instance.nailCount).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("downsound").GetComponent<AudioSource>().Play();
        }
        if (base.gameObject.transform.tag == "wires")
        {
            iTween.Pause(base.gameObject);
            // Wires are raised to 65, above the 60 used for nails.
            base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 65;
            string name = base.gameObject.transform.name + "a";
            GameObject.Find(name).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("downsound").GetComponent<AudioSource>().Play();
        }
        if (this.ActionDownEvent == null)
            return;
        this.ActionDownEvent();
    }

    private void OnMouseDrag()
    {
        Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z);
        Vector3 target = Camera.main.ScreenToWorldPoint(position) + this.offset;
        base.gameObject.transform.position = new Vector3(target.x, target.y, 0.0f);
        if (base.gameObject.transform.tag == "wires")
            this.place_sprites(base.gameObject.transform.name, base.gameObject.transform.name + "a");
        if (this.ActionMoveEvent == null)
            return;
        this.ActionMoveEvent();
    }

    private void OnMouseUp()
    {
        Cursor.visible = true;
        if (base.gameObject.transform.name == "nail" + GameManager.Instance.nailCount)
        {
            iTween.Resume(base.gameObject);
            base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = this.sort_ord;
            // The current nail always returns to its start, since only wires can lock in through
            // place_sprites.
            base.gameObject.transform.position = this.pos;
            GameObject.Find("pointer" + GameManager.Instance.nailCount).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        }
        if (base.gameObject.transform.tag == "wires")
        {
            iTween.Resume(base.gameObject);
            base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = this.sort_ord;
            base.gameObject.transform.position = this.pos;
            string name = base.gameObject.transform.name + "a";
            GameObject.Find(name).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.0f);
        }
        if (this.ActionUpEvent == null)
            return;
        this.ActionUpEvent();
    }
}
