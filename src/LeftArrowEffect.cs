/*
 * Slides its object 0.2 units right of its start and back, 0.5 s each way, forever, with z pinned
 * at 1.
 */
using UnityEngine;

public class LeftArrowEffect : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(gameObject.transform.position.x + 0.2f, gameObject.transform.position.y, 1f), "easeType", iTween.EaseType.easeOutSine, "time", 0.5f, "loopType", iTween.LoopType.pingPong));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
