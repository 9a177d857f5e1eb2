using UnityEngine;
using System.Collections;

/// <summary>
/// Slides a kill-monster tutorial popup to its target when bShowKillMonsterPopup is raised, then
/// freezes time after 0.1 s. The private bOneTimeShow flag limits this to one slide per scene load.
/// Start restores both flags and records the panel's start and target positions.
/// </summary>
public class Panel_KillMonsterPopup_Move : MonoBehaviour {

	public static bool bShowKillMonsterPopup;
	private static bool bOneTimeShow;

	public GameObject Panel_KillMonsterPopup;
	public GameObject Panel_KillMonsterPopup_Dest;

	private Vector3 startPos, destPos;

	private float speed = 4000f;

	void Start () {

		bShowKillMonsterPopup = false;
		bOneTimeShow = true;

		startPos = Panel_KillMonsterPopup.transform.position;
		destPos = Panel_KillMonsterPopup_Dest.transform.position;
	}

	void Update () {

		if( bShowKillMonsterPopup && bOneTimeShow )
		{
			MovePanelKillMonsterPopup();
		}
	}

	void MovePanelKillMonsterPopup()
	{
		if( Panel_KillMonsterPopup.transform.position == destPos )
		{
			bShowKillMonsterPopup = false;
			// Clearing this blocks further slides even if a trigger raises bShowKillMonsterPopup
			// again.
			bOneTimeShow = false;
			StartCoroutine(StopGamePlaying());
		}
		else
		{
			float step = speed * Time.deltaTime;
			Panel_KillMonsterPopup.transform.position = Vector3.MoveTowards(Panel_KillMonsterPopup.transform.position, destPos, step);
		}
	}

	IEnumerator StopGamePlaying()
	{
		yield return new WaitForSeconds(0.1f);
		Time.timeScale = 0;
	}

	public void OnButtonClick_ReturnToStage()
	{
		Debug.Log ("OnButtonClick_ReturnToState()");
		Time.timeScale = 1;
		// The panel stays at its start because bOneTimeShow is now false.
		ResetPanelPosition ();
	}


	public void ResetPanelPosition()
	{
		Panel_KillMonsterPopup.transform.position = startPos;
	}
}
