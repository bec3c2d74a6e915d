/*
 * Holds the game's shared progress and selection state in one lazily created object: the chosen
 * vehicle, colour, tyre and decorations, where the decorations sit, and which washing steps (dirt,
 * tyres, soap, shower, towel, shine, cracks) are done. Screens read and write the public fields
 * directly, and the state lasts for the life of the process because the instance sits in a static
 * field.
 */
using UnityEngine;

public class GameManager  {

	//Bool for Dot Carrot
	public bool isCarrotEnabled;
	public int currentaddnumber;
	public Texture2D texture;
	public string link;
	public string boolyesno;
	#region SingleTon

	private static GameManager instance;
	/// <summary>
	/// The private constructor leaves Instance as the only way to get an object, so all callers
	/// share one set of fields.
	/// </summary>
	private GameManager () 
	{

	}
	public static GameManager Instance {
		get {

			if (instance == null) {
					instance = new GameManager ();
			}

			return instance;
		}
	}

	#endregion
	#region Variables of Game

	public Vector3 v_LastPosition = Vector3.zero;
	public Vector3 v_CurrentPosition = Vector3.zero;
	public int i_TruckNo = 1;
	public int i_TruckColorNo = 3;

	public int i_SelectedCar = 1;
	public int i_SelectedColor = 1;
	public int i_SelectedTyre = 1;
	public bool b_FirstTimeGame = false;
		public bool b_IsFirstTime = false;
	public bool b_ratingDialogShown = false;
	public bool b_OneDirtDone;
	public bool b_TwoDirtDone;
	public bool b_ThreeDirtDone;
	public bool b_FourDirtDone;
	public bool b_FiveDirtDone;
	public bool b_SixDirtDone;
	public bool b_DirstCompleted = false;

	public bool b_SecondTyreDone;
	public bool b_ThirdTyreDone;
	public bool b_FirstTyreDone;
	public bool b_AllTyreDone;

	public bool b_SoapFirstPos = false;
	public bool b_SoapCompleted;
	public bool b_SoapUpdateStopper = false;

	public bool b_WaterShowerDone = false;
	public bool b_WaterShowerFirst = false;
	public bool b_WaterCompleted = false;

	public bool b_TowelDone = false;
	public bool b_TowelCompleted;

	public bool b_ShinerDone;
	public bool b_ShinerCompleted;

	public bool b_CrackFirstDone = false;
	public bool b_CrackSecondDone = false;
	public bool b_AllCrackDone = false;

	/// <summary>
	/// Set while the exit dialog is shown and cleared when it is dismissed, so other code can tell
	/// whether the panel is up.
	/// </summary>
	public bool b_ExitDialogEnable = false;
	public bool b_BtnEnabled;
	public float f_SoapDummyValue = 0.0f;
	public float f_ShowerDummyValue = 0.0f;

	public int i_SelectedSticker = 0;
	public int i_SelectedAddon = 0;
	public int i_SelectedLight = 0;
	public int i_SelectedSmiley = 0;
	public int i_SelectedBg = 0;

	public float f_StickerX  = 0.0f;
	public float f_StickerY  = 0.0f;
	public float f_SmileyX = 0.0f;
	public float f_SmileyY = 0.0f;
	public float f_AddonX = 0.0f;
	public float f_AddonY = 0.0f;

	
	#endregion Variables of Game End

	#region Screen Handling Variables

	public string s_DialogObjectName = string.Empty;

	#endregion Screen Handling End 






	public bool cranesCheck=true;
    public GameObject HandObject;
	public int holeCol;
	public int nailCount;
	public int pipeCount;
	public int partCount;
	public int colCount;
	public bool wrenchCheck;
	public bool seaReservesCheck;

}
