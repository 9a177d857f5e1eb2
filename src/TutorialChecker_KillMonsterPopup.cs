/*
 * Raises the kill-monster popup flag when a Player-tagged collider enters.
 */
using UnityEngine;

public class TutorialChecker_KillMonsterPopup : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D coll)
	{
		if( coll.tag == "Player" )
		{
			Panel_KillMonsterPopup_Move.bShowKillMonsterPopup = true;
		}
	}
}
