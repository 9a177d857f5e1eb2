/*
 * Slides a game-over panel toward a target position once the static bGameOver flag is raised, then
 * freezes the game. Start records the target and clears both flags. On arrival bGameOver drops and
 * bBackKeyExit is set, so StageManager's back-key check can leave the scene. Both buttons set
 * Time.timeScale back to 1 before loading, because the scale is global and would otherwise stay
 * frozen in the next scene.
 */
using UnityEngine;
using System.Collections;

public class Panel_GameOver_Move : MonoBehaviour {

	public static bool bGameOver;
	public static bool bBackKeyExit;

	public GameObject Panel_GameOver;
	public GameObject Panel_GameOver_Dest;

	private Vector3 destPos;

	private float speed = 5000f;

	void Start () {
		
		bGameOver = false;
		bBackKeyExit = false;

        destPos = Panel_GameOver_Dest.transform.position;
    }
	
	void Update () {
		
		if( bGameOver )
		{
			MovePanelGameOver();
		}
	}

	void MovePanelGameOver()
	{
		// Equality holds once MoveTowards lands on the target, which happens when the remaining
		// distance fits within one step.
		if( Panel_GameOver.transform.position == destPos )
		{
			bGameOver = false;
			bBackKeyExit = true;
			StartCoroutine(StopGamePlaying());
		}
		else
		{
			// At 5000 units per second and 60 fps, each step is about 83 units.
			float step = speed * Time.deltaTime;
			Panel_GameOver.transform.position = Vector3.MoveTowards(Panel_GameOver.transform.position, destPos, step);
		}
	}

	IEnumerator StopGamePlaying()
	{
        // Waits 0.1 s of scaled time, which must pass before timeScale is zeroed or the wait would
        // never finish.
        yield return new WaitForSeconds(0.1f);
		Time.timeScale = 0;
	}

	public void OnButtonClick_ReplayThisStage()
	{
        Time.timeScale = 1;
		bBackKeyExit = false;

        Application.LoadLevel(Application.loadedLevel);
    }

	public void OnButtonClick_GotoStageSelect()
    {
		Time.timeScale = 1;
		bBackKeyExit = false;

		// Maps Parameter.CurrentLevel to its stage-select scene, falling back to 01_Main if no
		// level matches.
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
}
