/*
 * Slides a quit-confirmation panel onto the screen when the back key is pressed and handles its
 * three answers: quitting the application, or sliding the panel back off to the side. While the
 * panel is shown, the shared game state marks it as open and the Play and privacy buttons are
 * disabled.
 */
using UnityEngine;

public class ExitDialog : MonoBehaviour {

	public static bool exitcheck;

	void Start () {

				exitcheck = true;

	}

	void Update () {
		
		
				if(exitcheck && Input.GetKey (KeyCode.Escape))
			    {
					iTween.MoveTo (this.gameObject,iTween.Hash (
					"position",new Vector3(0f,0f,0f),
					"easeType", iTween.EaseType.easeOutQuad,
						"time", .3f,
					"oncomplete", string.Empty,
					"oncompletetarget", this.gameObject
					));
						
					GameManager.Instance.b_ExitDialogEnable = true;
					GameObject.Find("Play").GetComponent<tk2dButton>().enabled = false;
				    GameObject.Find ("privacybtn").GetComponent<tk2dButton> ().enabled = false;


				}
	}

	void BtnYes()
	{
		Application.Quit ();
	}

	void BtnNo()
	{
		GameManager.Instance.b_ExitDialogEnable = false;
		// Sends the panel back to x = 10 in 0.3 seconds and re-enables the two buttons that Update
		// disabled.
		iTween.MoveTo (this.gameObject,iTween.Hash (
			"position",new Vector3(10f,0f,0f),
			"easeType", iTween.EaseType.easeOutQuad,
			"time", .3f,
			"oncomplete", string.Empty,
			"oncompletetarget", this.gameObject
		));
				GameObject.Find("Play").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find ("privacybtn").GetComponent<tk2dButton> ().enabled = true;

	}
	void BtnRate()
	{
		GameManager.Instance.b_ExitDialogEnable = false;
		iTween.MoveTo (this.gameObject,iTween.Hash (
			"position",new Vector3(10f,0f,0f),
			"easeType", iTween.EaseType.easeOutQuad,
			"time", .3f,
			"oncomplete", string.Empty,
			"oncompletetarget", this.gameObject
		));
				GameObject.Find("Play").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find ("privacybtn").GetComponent<tk2dButton> ().enabled = true;
	}

}
