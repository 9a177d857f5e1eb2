using UnityEngine;
using System.Collections;

/// <summary>
/// Slides an objective tutorial popup to its target when bShowObjectivePopup is raised, then
/// freezes time after 0.1 s. bOneTimeShow limits this to one slide per scene load. Start restores
/// it, and the button unfreezes time and returns the panel.
/// </summary>
public class Panel_ObjectivePopup_Move : MonoBehaviour {

	public static bool bShowObjectivePopup;
	private static bool bOneTimeShow;

	public GameObject Panel_ObjectivePopup;
	public GameObject Panel_ObjectivePopup_Dest;

	private Vector3 startPos, destPos;

	private float speed = 4000f;

	void Start () {

		bShowObjectivePopup = false;
		bOneTimeShow = true;

		startPos = Panel_ObjectivePopup.transform.position;
		destPos = Panel_ObjectivePopup_Dest.transform.position;
	}

	void Update () {

		if( bShowObjectivePopup && bOneTimeShow )
		{
			MovePanelObjectivePopup();
		}
	}

	void MovePanelObjectivePopup()
	{
		if( Panel_ObjectivePopup.transform.position == destPos )
		{
			bShowObjectivePopup = false;
			// Clearing this makes later raises of bShowObjectivePopup do nothing until Start runs
			// again.
			bOneTimeShow = false;
			StartCoroutine(StopGamePlaying());
		}
		else
		{
			float step = speed * Time.deltaTime;
			Panel_ObjectivePopup.transform.position = Vector3.MoveTowards(Panel_ObjectivePopup.transform.position, destPos, step);
		}
	}

	IEnumerator StopGamePlaying()
	{
		yield return new WaitForSeconds(0.1f);
		Time.timeScale = 0;
	}

	public void OnButtonClick_ReturnToStage()
	{
		Time.timeScale = 1;
		ResetPanelPosition ();
	}


	public void ResetPanelPosition()
	{
		Panel_ObjectivePopup.transform.position = startPos;
	}
}
