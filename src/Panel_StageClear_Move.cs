/*
 * Slides the stage-clear panel to its target when bStageClear is raised and freezes time 0.3 s
 * after it lands. Its button unfreezes time, raises Panel_StageClearCalc_Move.bStageClearCalc so
 * the score panel starts sliding in, and returns this panel to its start, chaining the two panels.
 */
using UnityEngine;
using System.Collections;

public class Panel_StageClear_Move : MonoBehaviour {

	public static bool bStageClear;

	public GameObject Panel_StageClear;
	public GameObject Panel_StageClear_Dest;

	private Vector3 startPos, destPos;

	private float speed = 4000f;

	void Start () {

		Debug.Log ("Start #1 - bStageClear:" + bStageClear);
		bStageClear = false;

		startPos = Panel_StageClear.transform.position;
		destPos = Panel_StageClear_Dest.transform.position;
	}

	void Update () {

		if( bStageClear )
        {
			Debug.Log ("call = MovePanelStageClear");
			MovePanelStageClear();
		}
	}
	
	void MovePanelStageClear()
	{
		Debug.Log ("#2 - MovePanelStageClear - bStageClear:" + bStageClear);
		if( Panel_StageClear.transform.position == destPos )
		{
			bStageClear = false;
			StartCoroutine(StopGamePlaying());
		}
		else
		{
			float step = speed * Time.deltaTime;
			Panel_StageClear.transform.position = Vector3.MoveTowards(Panel_StageClear.transform.position, destPos, step);
		}
	}

	IEnumerator StopGamePlaying()
	{
		yield return new WaitForSeconds(0.3f);
		Time.timeScale = 0;
	}

	public void OnButtonClick_GotoStageSelect()
	{
		// timeScale must be 1 first, because the score panel's step multiplies by Time.deltaTime
		// and would not move at zero.
		Time.timeScale = 1;
		Debug.Log ("OnButtonClick_GotoStageSelect()");
		Panel_StageClearCalc_Move.bStageClearCalc = true;
		ResetPanelPosition ();
	}

	public void ResetPanelPosition()
	{
		Panel_StageClear.transform.position = startPos;
	}
}
