/*
 * Ends the tanker driving game when this object touches another object tagged "cars"; one script
 * serves two objects and branches on its own name. On the tanker it freezes the tweens, stops the
 * sounds, disables the lane buttons and hands off to TankerCarScene.stopAll on object s6. On
 * carsCollider it only removes the car.
 */
using UnityEngine;

public class TankerCarCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other){
		if (other.transform.tag == "cars") {
			if (transform.name == "tanker") {
					Debug.Log ("end*******");
					Destroy (other.gameObject);
					iTween.Stop (gameObject);
					for (int i = 1; i < 6; i++) {
						iTween.Stop(GameObject.Find("tire"+i));
					}
					// Destroy is deferred to the end of the frame, so the car just hit is still
					// counted here. GetChild(j) requires each car to have at least two children.
					for(int i=0;i<GameObject.Find("cars").transform.childCount;i++){
						iTween.Stop (GameObject.Find("cars").transform.GetChild(i).gameObject);
						for (int j = 0; j < 2; j++) {
							iTween.Stop (GameObject.Find("cars").transform.GetChild(i).transform.GetChild(j).gameObject);
						}
					}
					GameObject.Find ("cranesound").GetComponent<AudioSource> ().Stop ();
					GameObject.Find ("traffic").GetComponent<AudioSource> ().Stop ();
					GameObject.Find ("carcrash").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("levelfail").GetComponent<AudioSource> ().Play ();
					iTween.Stop (GameObject.Find ("Main Camera"));
					GameObject.Find ("DownBtn").GetComponent<tk2dButton> ().enabled = false;
					GameObject.Find ("UpBtn").GetComponent<tk2dButton> ().enabled = false;
					GameObject.Find ("s6").GetComponent<TankerCarScene> ().stopAll ();
			}
			if (transform.name == "carsCollider") {
				Debug.Log ("car collision*******");
				Destroy (other.gameObject);
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
