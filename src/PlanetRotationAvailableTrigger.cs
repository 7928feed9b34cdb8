/*
 * Reacts to trigger contacts by tag. While the player is not jumping, it acts on chickens and
 * traps. Walls and the rotate collider count even mid-jump, and the rotate collider sets the flag
 * that roll.Rotate reads to begin a turn.
 */
using UnityEngine;

public class PlanetRotationAvailableTrigger : MonoBehaviour {
    void OnTriggerEnter(Collider go) {
        if(!GameManager.playerJumping){ 
            if (go.gameObject.CompareTag("chicken")) { //hit the chicken
                go.gameObject.GetComponent<chickManager>().ChangeState(false);
            }
            if (go.gameObject.CompareTag("trap")) { //hit a trap
                go.gameObject.GetComponent<trapManager>().Trap();
            }
        }
        if (go.gameObject.CompareTag("wall")) GameManager.overLimit();
        if (go.gameObject.CompareTag("rotateCollider")) GameManager.IsRotateAvailable = true;
    }

    void OnTriggerExit(Collider go) {
        if (go.gameObject.CompareTag("rotateCollider")) {
            GameManager.IsRotateAvailable = false;
        }
    }
}
