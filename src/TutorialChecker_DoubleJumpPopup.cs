/*
 * Raises the double-jump popup flag when a Player-tagged collider enters.
 */
using UnityEngine;

public class TutorialChecker_DoubleJumpPopup : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D coll)
	{
		if( coll.tag == "Player" )
		{
			Panel_DoubleJumpPopup_Move.bShowDoubleJumpPopup = true;
		}
	}
}
