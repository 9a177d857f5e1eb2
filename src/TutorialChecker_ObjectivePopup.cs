/*
 * Raises the objective popup flag when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class TutorialChecker_ObjectivePopup : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player")
        {
            Panel_ObjectivePopup_Move.bShowObjectivePopup = true;
        }
    }
}
