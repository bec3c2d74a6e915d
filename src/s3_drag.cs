/*
 * Lets the current part or the wrench be dragged with the mouse and, for parts, detects placement
 * on the matching slot. While part plus partCount is dragged, its slot (the same name plus a)
 * shows at half opacity and each drag step checks the distance through place_sprites. A match
 * removes the part's drag and collider, shows the slot, and calls RepairSceneController.shwPart on
 * s3. Releasing without a match returns the object to its Start position.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(BoxCollider))]
public class s3_drag : MonoBehaviour
{

    private Vector3 screenPoint;
    private Vector3 offset;

    public Vector3 pos;
    public int sort_ord;

    void Start()
    {
        pos = gameObject.transform.position;
        sort_ord = gameObject.GetComponent<SpriteRenderer>().sortingOrder;


    }


    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    /// <summary>
    /// Matches when first_object lies strictly within 1.4 units of second_object on both x and y.
    /// With the slot at (2, 1), a part at (3.3, 0.5) matches, but one at (3.4, 1) does not, since
    /// 3.4 is not less than 2 + 1.4.
    /// </summary>
    void place_sprites(string first_object, string second_object)
    {
        if (GameObject.Find(first_object).transform.position.x > GameObject.Find(second_object).transform.position.x - 1.4f){            
			if (GameObject.Find(first_object).transform.position.y > GameObject.Find(second_object).transform.position.y - 1.4f){
                if (GameObject.Find(first_object).transform.position.x < GameObject.Find(second_object).transform.position.x + 1.4f){
					if (GameObject.Find(first_object).transform.position.y < GameObject.Find(second_object).transform.position.y + 1.4f){
						// With its s3_drag and collider destroyed, the part stops getting mouse
						// events. It is therefore not snapped back on release and stays hidden
						// where it was dropped.
						Destroy(GameObject.Find(first_object).GetComponent<s3_drag>());
						Destroy(GameObject.Find(first_object).GetComponent<BoxCollider>());
						Destroy(GameObject.Find(second_object).GetComponent<ScaleBtnEffect>());
						iTween.Stop(GameObject.Find(second_object));
						GameObject.Find(second_object).transform.localRotation = Quaternion.Euler(0, 0, 0);
						GameObject.Find(first_object).GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
						GameObject.Find(second_object).GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
						GameObject.Find(second_object).transform.parent = GameObject.Find("parts").transform;
						// UnityEngine.Random is spelled out because System is also imported and
						// has its own Random. Integer Range excludes 9, giving random1..random8
						// and voice1..voice8.
						GameObject.Find("random" + UnityEngine.Random.Range(1, 9)).GetComponent<AudioSource>().Play();
                        GameObject.Find("voice" + UnityEngine.Random.Range(1, 9)).GetComponent<AudioSource>().Play();
						GameObject.Find("s3").GetComponent<RepairSceneController>().shwPart();

					}
				}
			}
		}
		 
    }


    void OnMouseDown()
    {


        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if(transform.name== "part" + GameManager.Instance.partCount)
        {
            iTween.Pause(gameObject);    
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
            string name = transform.name+"a";
            // Half opacity previews the target slot while the part is held; OnMouseUp sets it back
            // to 0.
            GameObject.Find(name).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
            GameObject.Find("downsound").GetComponent<AudioSource>().Play();
        }
        // The wrench is matched by name only, not by a counter, and never runs place_sprites while
        // dragged.
        if(transform.name== "wrench")
        {
            iTween.Pause(gameObject);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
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
		
		if(transform.name== "part" + GameManager.Instance.partCount)
        {
			place_sprites(transform.name,transform.name+"a");
		}

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

    }


    void OnMouseUp()
    {
        Cursor.visible = true;
        if(transform.name== "part" + GameManager.Instance.partCount)
        {
            iTween.Resume(gameObject);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
            gameObject.transform.position = pos;
            
            string name = transform.name+"a";
            GameObject.Find(name).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
        if(transform.name== "wrench")
        {
            iTween.Resume(gameObject);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
            gameObject.transform.position = pos;
        }
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }

    }


}
