/*
 * Detects drops in the repair scene. When a dragged wrench or screw enters this trigger and both
 * names carry the index WrenchTaskScene is waiting for, it takes away the player's drag and stops
 * the object's tween. It then snaps the object onto one of three fixed spots, hides that spot's
 * pointer and tells the "s13" scene object to go on.
 */
using UnityEngine;

public class WrenchTaskCollider : MonoBehaviour {

	void Start () {
		
	}

	void OnTriggerEnter(Collider other) {

		if (other.transform.name == "wrench") {

			// While wrenchCheck is true, the wrench is loosening and must hit "part"+screwCheck.
			// Once the scene clears the flag, the target becomes "col"+screwTight.
			if(GameManager.Instance.wrenchCheck ==true){

				if(gameObject.transform.name == "part"+WrenchTaskScene.screwCheck){
					Debug.Log ("pipe fixed*******");
					// Removing the drag script ends player control, so the snapped position stays.
					// Stopping iTween ends the wrench's pulsing scale loop.
					Destroy(other.gameObject.GetComponent<WrenchTaskDrag>());
					iTween.Stop(other.gameObject);

					other.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 18;
					if(GameObject.Find("wrenchsound").GetComponent<AudioSource>().isPlaying==false)
						GameObject.Find("wrenchsound").GetComponent<AudioSource>().Play();

					// Indices 1 to 3 map to three fixed local positions. For example, screwCheck 2
					// puts the wrench at (1.6, 1.14). Any other index leaves it where it was
					// dropped.
					if(WrenchTaskScene.screwCheck == 1){
						other.transform.localPosition = new Vector3(-2.87f,1.13f);
					}

					if(WrenchTaskScene.screwCheck == 2){
						other.transform.localPosition = new Vector3(1.6f,1.14f);
					}

					if(WrenchTaskScene.screwCheck == 3){
						other.transform.localPosition = new Vector3(0.02f,-0.17f);
					}
					GameObject.Find("pointer"+WrenchTaskScene.screwCheck).GetComponent<SpriteRenderer>().color= new Color(1,1,1,0);
					GameObject.Find("s13").GetComponent<WrenchTaskScene>().wrenchRotate();
				}

			}else{

				if(gameObject.transform.name == "col"+WrenchTaskScene.screwTight){
					Debug.Log ("screw tight*******");
					Destroy(other.gameObject.GetComponent<WrenchTaskDrag>());
					iTween.Stop(other.gameObject);

					other.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 18;
					if(GameObject.Find("wrenchsound").GetComponent<AudioSource>().isPlaying==false)
						GameObject.Find("wrenchsound").GetComponent<AudioSource>().Play();

					if(WrenchTaskScene.screwTight == 1){
						other.transform.localPosition = new Vector3(-2.87f,1.13f);
					}

					if(WrenchTaskScene.screwTight == 2){
						other.transform.localPosition = new Vector3(1.6f,1.14f);
					}

					if(WrenchTaskScene.screwTight == 3){
						other.transform.localPosition = new Vector3(0.02f,-0.17f);
					}
					GameObject.Find("pointer"+WrenchTaskScene.screwTight).GetComponent<SpriteRenderer>().color= new Color(1,1,1,0);
					GameObject.Find("s13").GetComponent<WrenchTaskScene>().screwsFixing();
				}
			}
		}

		// Screw phase: a screw "part_N" counts only when it lands in "colN" and N equals
		// screwCount. For example, screwCount 1 matches "part_1" in "col1".
		if (other.transform.name == "part_"+WrenchTaskScene.screwCount) {
			if(gameObject.transform.name == "col"+WrenchTaskScene.screwCount){
				Debug.Log ("screw fixed*******");
				Destroy(other.gameObject.GetComponent<WrenchTaskDrag>());
				iTween.Stop(other.gameObject);

				other.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 18;
				// With int arguments, Random.Range(1,9) excludes 9, so one of random1 to random8
				// plays.
				GameObject.Find("random"+Random.Range(1,9)).GetComponent<AudioSource>().Play();

				if(WrenchTaskScene.screwCount == 1){
					other.transform.localPosition = new Vector3(-2.87f,1.13f);
				}

				if(WrenchTaskScene.screwCount == 2){
					other.transform.localPosition = new Vector3(1.6f,1.14f);
				}

				if(WrenchTaskScene.screwCount == 3){
					other.transform.localPosition = new Vector3(0.02f,-0.17f);
				}
				GameObject.Find("pointer"+WrenchTaskScene.screwCount).GetComponent<SpriteRenderer>().color= new Color(1,1,1,0);
				GameObject.Find("s13").GetComponent<WrenchTaskScene>().screwFixed();
			}
		}
	}

	void Update () {
	}
}
