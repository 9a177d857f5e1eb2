/*
 * Slides a double-jump popup panel toward a destination marker once another script sets
 * bShowDoubleJumpPopup, then freezes game time shortly after it arrives. Because Start also clears
 * bOneTimeShow's latch, the popup can show at most once per Start.
 */
using UnityEngine;
using System.Collections;

public class Panel_DoubleJumpPopup_Move : MonoBehaviour {

	public GameObject Panel_DoubleJumpPopup;
	public GameObject Panel_DoubleJumpPopup_Dest;
	public static bool bShowDoubleJumpPopup;
	Vector3 startPos, destPos;
	float speed=4000;
	static bool bOneTimeShow;
	// Use this for initialization
	void Start () {
		bShowDoubleJumpPopup = false;
		bOneTimeShow = true;
		startPos = Panel_DoubleJumpPopup.transform.position;
		destPos = Panel_DoubleJumpPopup_Dest.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(bShowDoubleJumpPopup&&bOneTimeShow)
			MovePanelDoubleJumpPopup();	
	}

	void MovePanelDoubleJumpPopup()
	{
		// MoveTowards lands exactly on destPos when within one step, so this equality check is
		// reached.
		if(Panel_DoubleJumpPopup.transform.position==destPos)
		{
			bShowDoubleJumpPopup = false;
			bOneTimeShow = false;
			StartCoroutine(StopGamePlaying());
		}
		else
		{
			// At 60 fps the step is about 4000/60 ≈ 66.7 units.
			float step = speed*Time.deltaTime;
			Panel_DoubleJumpPopup.transform.position = Vector3.MoveTowards(Panel_DoubleJumpPopup.transform.position, destPos, step);
		}
	}

	IEnumerator StopGamePlaying()
	{
		yield return new WaitForSeconds(0.1f);
		Time.timeScale = 0f;
	}

	public void OnButtonClick_ReturnToStage()
	{
		Time.timeScale = 1f;
		ResetPanelPosition();
	}

	public void ResetPanelPosition()
	{
		Panel_DoubleJumpPopup.transform.position = startPos;
	}
}
