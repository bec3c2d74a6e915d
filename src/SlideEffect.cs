/*
 * Rotates its object toward an angle on one axis with iTween after a half-second delay, then
 * removes this component once the rotation time has passed. The static flag is cleared when the
 * coroutine begins. It is set again by rotateDone, which iTween targets as its completion
 * callback, so other code can poll it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SlideEffect : MonoBehaviour {

    float angle;
    float time;
    float speed;
    string axis;

    public SlideEffect(float angle, float time, float speed,string axis)
    {
        this.angle = angle;
        this.time = time;
        this.axis = axis;
        this.speed = speed;
    }

    public static bool isSlideEffectDone = true;
    // Use this for initialization
    void Start () {
        
    }
	
	IEnumerator slideEffect(float angle, float time,float speed,string axis)
    {
        

        isSlideEffectDone = false;
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(gameObject, iTween.Hash(axis, angle, "time", time, "speed", speed, "onComplete", "rotateDone", "onCompleteTarget", gameObject));
        
        yield return new WaitForSeconds(time);
        Destroy(gameObject.GetComponent<SlideEffect>());
        yield break;
    }

    public static void rotateDone()
    {
        isSlideEffectDone = true;
    }

    ~SlideEffect()
    {
        angle = 0;
        speed = 0;
        time = 0;
        axis = null;
    }

    void Update () {
        
    }
}
