/*
 * Makes its object pulse without end between its current scale and 1.1, ping-ponging.
 */
using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour
{
    void Start()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.5, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
    }
}
