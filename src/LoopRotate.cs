/*
 * Spins its object linearly to z = -1080, three full turns that take 24 s at 45 degrees per
 * second, then restarts from the starting angle forever.
 */
using UnityEngine;

public class LoopRotate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        gameObject.transform.Rotate(new Vector3(0, 0, 0)); 

        iTween.RotateTo(gameObject, iTween.Hash("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 45f, "easeType", iTween.EaseType.linear));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
