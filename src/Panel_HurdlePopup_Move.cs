/*
 * Slides a tutorial hurdle popup to its target when bShowHurdlePopup is raised, then freezes time
 * after 0.1 s. bOneTimeShow is cleared on arrival, so any later raise of the flag is ignored until
 * Start runs again with the next scene load.
 */
using UnityEngine;
using System.Collections;

public class Panel_HurdlePopup_Move : MonoBehaviour {

	public static bool bShowHurdlePopup;
	private static bool bOneTimeShow;

	public GameObject Panel_HurdlePopup;
	public GameObject Panel_HurdlePopup_Dest;

	private Vector3 startPos, destPos;

	private float speed = 4000f;

	void Start () {

		bShowHurdlePopup = false;
		bOneTimeShow = true;

		startPos = Panel_HurdlePopup.transform.position;
		destPos = Panel_HurdlePopup_Dest.transform.position;
	}

	void Update () {

		if( bShowHurdlePopup && bOneTimeShow )
		{
			MovePanelHurdlePopup();
		}
	}

	void MovePanelHurdlePopup()
	{
		if( Panel_HurdlePopup.transform.position == destPos )
		{
			bShowHurdlePopup = false;
			bOneTimeShow = false;
			StartCoroutine(StopGamePlaying());
		}
		else
		{
			float step = speed * Time.deltaTime;
			Panel_HurdlePopup.transform.position = Vector3.MoveTowards(Panel_HurdlePopup.transform.position, destPos, step);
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
		// The panel stays at its start because bOneTimeShow is now false.
		ResetPanelPosition ();
	}


	public void ResetPanelPosition()
	{
		Panel_HurdlePopup.transform.position = startPos;
	}
}
