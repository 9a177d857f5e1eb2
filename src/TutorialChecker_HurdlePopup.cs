/*
 * Raises the hurdle popup flag when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class TutorialChecker_HurdlePopup : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player")
        {
            Panel_HurdlePopup_Move.bShowHurdlePopup = true;
        }
    }
}
