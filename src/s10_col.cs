/*
 * When the object named "ship" enters a trigger tagged "stones", it ends the run as a crash: it
 * destroys the stone, stops the ship and camera tweens, switches the sounds, locks the up/down
 * buttons and asks ShipSceneController on "s10" to pop up replay.
 */
using UnityEngine;

public class s10_col : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        // Copies of this script on objects not named "ship" ignore the hit.
        if (other.transform.tag == "stones" && this.gameObject.transform.name == "ship")
        {
            Debug.Log("end*******");
            UnityEngine.Object.Destroy(other.gameObject);
            iTween.Stop(this.gameObject);
            GameObject.Find("retro").GetComponent<AudioSource>().Play();
            GameObject.Find("shipsound").GetComponent<AudioSource>().Stop();
            GameObject.Find("levelfail").GetComponent<AudioSource>().Play();
            // Stopping the camera tween means its oncomplete (stopShip) never fires, so the win
            // sequence cannot follow a crash.
            iTween.Stop(GameObject.Find("Main Camera"));
            GameObject.Find("DownBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("UpBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("s10").GetComponent<ShipSceneController>().stopAll();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
