/*
 * Holds public fields f_Munites, f_Miliseconds and f_Seconds, the last starting at 50.
 */
using UnityEngine;

public class TimeHandler : MonoBehaviour
{
   
    public float f_Munites;
    public float f_Miliseconds;
    public float f_Seconds = 50;

    void Start()
    {

    }

    void Update()
    {
    }
}
