/*
 * Slides a pause panel from its starting position to a target once bGamePause is raised, then
 * freezes time one frame later. StageManager's back-key handler reads and writes both static
 * flags, and Start clears them. On arrival bBackKeyExit is set, so a second back press leaves the
 * scene. Resume unfreezes time and snaps the panel back to its start, ready for another slide.
 */
using UnityEngine;
using System.Collections;

public class Panel_GamePause_Move : MonoBehaviour {

	public static bool bGamePause;
	public static bool bBackKeyExit;

	public GameObject Panel_GamePause;
	public GameObject Panel_GamePause_Dest;

	private Vector3 startPos, destPos;

	private float speed = 4000f;

	void Start () {
		
		bGamePause = false;
		bBackKeyExit = false;

		startPos = Panel_GamePause.transform.position;
		destPos = Panel_GamePause_Dest.transform.position;
    }

    void Update()
    {
		if( bGamePause )
		{
			MovePanelGamePause();
		}
	}
	
	void MovePanelGamePause()
	{
		if( Panel_GamePause.transform.position == destPos )
		{
			bGamePause = false;
			bBackKeyExit = true;
			StartCoroutine(StopGamePlaying());
		}
		else
		{
			// At 4000 units per second and 60 fps, each step is about 67 units.
			float step = speed * Time.deltaTime;
			Panel_GamePause.transform.position = Vector3.MoveTowards(Panel_GamePause.transform.position, destPos, step);
		}
	}

	IEnumerator StopGamePlaying()
	{
		// Waits a single frame instead of a timed delay before freezing.
		yield return null;
		Time.timeScale = 0;
	}

	public void OnButtonClick_Resume()
	{
		Time.timeScale = 1;
		bBackKeyExit = false;

		// bGamePause is already false after arrival, so the panel stays here until the flag is
		// raised again.
		ResetPanelPosition (); 
	}

	public void OnButtonClick_Exit()
    {
		Time.timeScale = 1;
		bBackKeyExit = false;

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
		Panel_GamePause.transform.position = startPos;
	}
}
