/*
 * Runs the black level's stage-select scene. Start records panel positions, shows or hides the
 * clear marks and blocks on eight stage buttons from Parameter.ClearedStage, starts a 0.7 s blink
 * of the selected-stage icon, and plays a random looping track. Each frame, the stage and level
 * panels slide to their targets, and the back key returns to 01_Main. Picking a stage sets
 * Parameter.CurrentStage, slides a loading panel in through a coroutine, then loads that stage's
 * scene.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class StageSelectMgr_Black : MonoBehaviour {

	public GameObject Panel_StageSelect;
	
	public GameObject Panel_StageSelect_Dest;

	public GameObject Panel_StageMove;
	
	public GameObject Panel_StageMove_Dest;

	public GameObject Panel_Loading;
	
	public GameObject Panel_Loading_Dest;

	private Vector3 stage_select_panel;
	private Vector3 stage_select_panel_dest;
	private Vector3 stage_move_panel;
	private Vector3 stage_move_panel_dest;
	private Vector3 loading_panel;
	private Vector3 loading_panel_dest;

	/// <summary>
	/// Both start true so the panels slide in as soon as the scene opens; each flag clears itself
	/// on arrival.
	/// </summary>
	private bool bMoveStageSelectPanel = true;
	private bool bMoveStageMovePanel = true;
	private bool bMoveLoadingPanel;

	private float speed = ConstParam.SPEED_STAGE_BUTTON_PANEL;
	private float speed2 = ConstParam.SPEED_LEVEL_PANEL;

	private Image[] canvasImages;

	public GameObject SelectedStageIcon;
	private bool bIndicatorIconOnOff;

    public AdmobLoad admobLoad;
    public AudioClip[] ssBgm;
    
    void Start()
    {
		bMoveStageSelectPanel = true;
		bMoveStageMovePanel = true;
		
		stage_select_panel = Panel_StageSelect.transform.position;
		stage_select_panel_dest = Panel_StageSelect_Dest.transform.position;
		stage_move_panel = Panel_StageMove.transform.position;
		stage_move_panel_dest = Panel_StageMove_Dest.transform.position;
		
		StageButtonShowControl ();
		
		bMoveLoadingPanel = false;

		loading_panel = Panel_Loading.transform.position;
		loading_panel_dest = Panel_Loading_Dest.transform.position;

		bIndicatorIconOnOff = true;

		InvokeRepeating ("LevelIndicatorBlinking", 0.0f, 0.7f);

		if( Parameter.isSound )
		{
	        int random = Random.Range(0, 5);
	        Debug.Log("StageSelectMgr_Gray.cs : Play BGM, AudioClip index is " + random);
	        GetComponents<AudioSource>()[0].loop = true;
	        GetComponents<AudioSource>()[0].clip = ssBgm[random];
	        GetComponents<AudioSource>()[0].volume = 0.75f;
	        GetComponents<AudioSource>()[0].Play();
		}
    }

    private void StageButtonShowControl()
    {
		// Stage, pause and clear screens read this value to choose which select scene to return
		// to.
		Parameter.CurrentLevel = ConstParam.LEVEL_BLACK;

		GameObject canvasGO = GameObject.Find ("Canvas");
		canvasImages = canvasGO.GetComponentsInChildren<Image> ();

		int cleared_cnt = Parameter.ClearedStage;
		// exception check
		cleared_cnt -= 40;
		if (cleared_cnt > 8)		cleared_cnt = 8;
		
		Debug.Log ("cleared_cnt:" + cleared_cnt);

		if( canvasImages == null )
			Debug.Log ("canvasImages is null.");
        else
        {
			for (int i = 0; i < canvasImages.Length; i++)
			{
				// hide
				for (int m = (cleared_cnt); m < 8; m++)
				{
					// The fixed 0 prefix only forms names for single-digit numbers, which fits the
					// 1 to 8 range.
					string checkbox = "Image_ClearCheck_0" + (m+1);
					if (string.Compare(checkbox, canvasImages[i].name) == 0)
					{
						Debug.Log ("========== mached :" + m);
						canvasImages[i].enabled = false;
					}
				}
				// show
				for (int m = 0; m < (cleared_cnt+1); m++)
				{
					string blocks = "Image_Block_0" + (m+1) ;
					if (string.Compare(blocks, canvasImages[i].name) == 0)
					{
						canvasImages[i].enabled = false;
					}
				}
			}
        }
    }

	void Update ()
	{
		MoveObjects ();

		CheckAndroidBackKey ();
	}

	void OnDestroy()
    {
		admobLoad.HideBanner();
    }

	// move objects
	public void MoveObjects()
	{
		if( bMoveStageSelectPanel )
		{
			// speed and speed2 come from ConstParam, so the two panels can move at different
			// rates.
			float step = speed * Time.deltaTime;
			Panel_StageSelect.transform.position = Vector3.MoveTowards(Panel_StageSelect.transform.position, stage_select_panel_dest, step);

			if( Panel_StageSelect.transform.position == stage_select_panel_dest )
			{
				bMoveStageSelectPanel = false;
			}
		}

		if( bMoveStageMovePanel )
		{
			float step = speed2 * Time.deltaTime;
			Panel_StageMove.transform.position = Vector3.MoveTowards(Panel_StageMove.transform.position, stage_move_panel_dest, step);
			
			if( Panel_StageMove.transform.position == stage_move_panel_dest )
			{
				bMoveStageMovePanel = false;
			}
		}
	}

	IEnumerator MoveLoadingPanel( int goto_stagenum )
	{
		DM.e ("MoveLoadingPanel");

		// Moves one step per frame, yielding between steps, until the loading panel reaches its
		// target.
		while( bMoveLoadingPanel )
		{
			// The loading panel moves at 1.5 times the stage panel speed.
			float step = speed * 1.5f * Time.deltaTime;
			Panel_Loading.transform.position = Vector3.MoveTowards(Panel_Loading.transform.position, loading_panel_dest, step);
			
			if( Panel_Loading.transform.position == loading_panel_dest )
			{
				bMoveLoadingPanel = false;
				break;
			}

			yield return null;
		}

		// Pads the stage number to two digits: 5 loads 03_Stg_Black_05 and 12 loads
		// 03_Stg_Black_12.
		if( goto_stagenum < 10 )
			Application.LoadLevel("03_Stg_Black_0"+goto_stagenum);
		else
			Application.LoadLevel("03_Stg_Black_"+goto_stagenum);

		// Range(0, 9) yields 0 to 8, so values 0 to 5 show an interstitial, a chance of 6 in 9.
		if( Random.Range(0, 9) < 6)
		{
			admobLoad.ShowInterstitialAd();
		}

        yield return null; 
	}

	public void OnButtonClickTest()
	{
		Application.LoadLevel("TestStage");
	}

	public void OnButtonStageSelectButtons (int num)
	{
		Debug.Log ("OnButtonStateSelectButtons() / num:" + num);
		Parameter.PlayVibeStageSelectButton ();
		
		// Adds the same 40 offset that is subtracted from ClearedStage, so button 3 becomes stage
		// 43.
		Parameter.CurrentStage = num + 40;

		bMoveLoadingPanel = true;
		// Starting the coroutine by name passes num as its single int parameter.
		StartCoroutine("MoveLoadingPanel", num);
	}

	public void OnButtonStageMoveButtons(int num)
	{
		Debug.Log ("OnButtonStageMoveButtons() / num:" + num);
		Parameter.PlayVibeStageMoveButton ();

		// Numbers 1 to 5 load other levels' select scenes; 6 matches an empty branch and leaves
		// the scene unchanged.
		if (num == 1)
		{
			Application.LoadLevel("02_StageSelect_Gray");
		}
		else if (num == 2)
		{
			Application.LoadLevel("02_StageSelect_Yellow");
		}
		else if (num == 3)
		{
			Application.LoadLevel("02_StageSelect_Blue");
		}
		else if (num == 4)
		{
			Application.LoadLevel("02_StageSelect_Green");
		}
		else if (num == 5)
		{
			Application.LoadLevel("02_StageSelect_Red");
		}
		else if (num == 6)
		{
		}	
	}

	public void LevelIndicatorBlinking ()
    {
        // Toggles on each call, so with a 0.7 s repeat the icon alternates 0.7 s visible and 0.7 s
        // hidden.
        if (bIndicatorIconOnOff)
        {
            SelectedStageIcon.SetActive(true);
            bIndicatorIconOnOff = false;
        }
        else
        {
            SelectedStageIcon.SetActive(false);
            bIndicatorIconOnOff = true;
        }
    }

    public void CheckAndroidBackKey()
    {
        // Here the back key always goes to 01_Main, unlike stage screens, which return to a select
        // scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log ("Load : 01_Main.");
            Application.LoadLevel("01_Main");
        }
    }
}
