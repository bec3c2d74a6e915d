/*
 * Starts or stops the AudioSource on a named object only when its state differs, so a request to
 * play a sound that is already playing does not restart it.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    static SoundController inst;

    private SoundController()
    {
    }

    /// <summary>
    /// Creates the single instance on first access and returns that same instance afterward.
    /// </summary>
    static public SoundController Inst
    {
        get
        {
            if (ReferenceEquals(inst, null))
            {
                inst = new SoundController();
            }

            return inst;
        }
    }

    public void SoundPlaying(string SName)
    {
        if (!GameObject.Find(SName).GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find(SName).GetComponent<AudioSource>().Play();
        }
    }

    public void SoundStop(string SName)
    {
        if (GameObject.Find(SName).GetComponent<AudioSource>().isPlaying) 
        {
            GameObject.Find(SName).GetComponent<AudioSource>().Stop();
        }
    }

}
