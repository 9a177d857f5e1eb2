/*
 * Shows the stage-clear score panel. Panel_StageClear_Move's button raises bStageClearCalc, and
 * Update then slides this panel to its target. On arrival, a coroutine waits 0.3 s, freezes time
 * and only then fills the kill, soul and total score texts from Parameter. The texts are blanked
 * in Start so nothing shows before the panel lands. The button unfreezes time, moves the panel
 * back and loads the current level's stage-select scene.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class Panel_StageClearCalc_Move : MonoBehaviour {

	public static bool bStageClearCalc;

	public GameObject Panel_StageClearCalc;
	public GameObject Panel_StageClearCalc_Dest;

	public Text KillScore;
	public Text SoulScore;
	public Text TotalScore;


    private Vector3 startPos, destPos;

	private float speed = 4500f;

	void Start () {
		
		bStageClearCalc = false;

		startPos = Panel_StageClearCalc.transform.position;
		destPos = Panel_StageClearCalc_Dest.transform.position;

		KillScore.text = string.Empty;
		SoulScore.text = string.Empty;
		TotalScore.text = string.Empty;
	}

	void Update () {
		
		if( bStageClearCalc )
		{
			MovePanelStageClearCalc();
		}
	}

	void MovePanelStageClearCalc()
	{
		if( Panel_StageClearCalc.transform.position == destPos )
		{
			bStageClearCalc = false;
			StartCoroutine(StopGamePlaying());
		}
		else
		{
			// At 4500 units per second and 60 fps, each step is 75 units.
			float step = speed * Time.deltaTime;
			Panel_StageClearCalc.transform.position = Vector3.MoveTowards(Panel_StageClearCalc.transform.position, destPos, step);
		}
	}

	IEnumerator StopGamePlaying()
	{
		Debug.Log ("StopGamePlaying()");
		// This wait must begin before timeScale is zeroed, since WaitForSeconds counts scaled time
		// and would never finish once time is frozen.
		yield return new WaitForSeconds(0.3f);
		Time.timeScale = 0;

		// Scores are filled in only after the freeze, as they stand 0.3 s after the panel lands.
		KillScore.text = Parameter.TotalCurrentStageKill.ToString();
		SoulScore.text = Parameter.TotalCurrentStageSoul.ToString ();
		TotalScore.text = Parameter.CurrentScore.ToString ();
	}

	public void OnButtonClick_GotoStageSelect()
	{
		Debug.Log ("OnButtonClick_GotoStageSelectGray - goto '02_StageSelect_Gray' scene.");
		Time.timeScale = 1;

		ResetPanelPosition();

		// Falls back to 01_Main when CurrentLevel matches none of the six levels.
		if (Parameter.CurrentLevel == ConstParam.LEVEL_GRAY)
		{
			Application.LoadLevel("02_StageSelect_Gray");
		}
		else if (Parameter.CurrentLevel == ConstParam.LEVEL_YELLOW)
		{
			Application.LoadLevel("02_StageSelect_Yellow");
		}
		else if (Parameter.CurrentLevel == ConstParam.LEVEL_BLUE)
		{
			Application.LoadLevel("02_StageSelect_Blue");
		}
		else if (Parameter.CurrentLevel == ConstParam.LEVEL_GREEN)
		{
			Application.LoadLevel("02_StageSelect_Green");
		}
		else if (Parameter.CurrentLevel == ConstParam.LEVEL_RED)
		{
			Application.LoadLevel("02_StageSelect_Red");
		}
		else if (Parameter.CurrentLevel == ConstParam.LEVEL_BLACK)
		{
			Application.LoadLevel("02_StageSelect_Black");
		}
		else
		{
			Application.LoadLevel("01_Main");
		}
	}

	public void ResetPanelPosition()
	{
		Debug.Log ("ResetPanelPosition()");
		Panel_StageClearCalc.transform.position = startPos;
	}
}
