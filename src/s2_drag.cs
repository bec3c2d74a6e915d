/*
 * Makes a sprite follow the mouse while keeping the point where it was grabbed, and raises down,
 * move and up events for any subscriber. Only the object named pipe plus
 * GameManager.Instance.pipeCount gets extra handling. Its tweens pause, it draws above other
 * sprites, pointer1 lights and a sound plays. On release it resumes, gets its sorting orders back
 * and returns to the position recorded in Start.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Unity only sends OnMouseDown, OnMouseDrag and OnMouseUp to objects with a collider.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class s2_drag : MonoBehaviour
{

    private Vector3 screenPoint;
    private Vector3 offset;

    public Vector3 pos;
    public int sort_ord;
    public int child_ord;

    void Start()
    {
        pos = gameObject.transform.position;
        sort_ord = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
        // Start needs a SpriteRenderer on this object and on its first child. Both sorting orders
        // are saved so OnMouseUp can restore them.
        child_ord = gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder;


    }


    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;


    void OnMouseDown()
    {
        // screenPoint is never set, so the depth passed here is 0. offset keeps the grab point
        // fixed under the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
       
        if(transform.name== "pipe"+GameManager.Instance.pipeCount){
            iTween.Pause(gameObject);
            // 60 lifts the pipe above other sprites and its first child goes one below it; the
            // original orders are put back from sort_ord and child_ord on release.
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 59;
            GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("downsound").GetComponent<AudioSource>().Play();
        }
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }



    }


    void OnMouseDrag()
    {
        // track mouse position.
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        // convert screen position to world position with offset changes.
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        // update game object's transform position.
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

    }


    void OnMouseUp()
    {
        Cursor.visible = true;
       
        if(transform.name== "pipe"+GameManager.Instance.pipeCount){
            iTween.Resume(gameObject);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = child_ord;
            // The pipe always snaps back to where it started, however far it was dragged.
            gameObject.transform.position = pos;
            GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }

    }


}
