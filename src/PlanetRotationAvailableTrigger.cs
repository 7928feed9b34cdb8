using UnityEngine;

public class PlanetRotationAvailableTrigger : MonoBehaviour {
    void OnTriggerEnter(Collider go) {
        // While jumping, chickens and traps are ignored, but walls and the rotate flag still
        // apply.
        if(!GameManager.playerJumping){ 
            if (go.gameObject.CompareTag("chicken")) { //hit the chicken
                go.gameObject.GetComponent<chickManager>().ChangeState(false);
            }
            if (go.gameObject.CompareTag("trap")) { //hit a trap
                go.gameObject.GetComponent<trapManager>().Trap();
            }
        }
        if (go.gameObject.CompareTag("wall")) GameManager.overLimit();
        // Every entering collider overwrites the flag, so entering anything else clears it.
        GameManager.IsRotateAvailable = go.gameObject.CompareTag("rotateCollider");
    }

    void OnTriggerExit(Collider go) {
        if (go.gameObject.CompareTag("rotateCollider")) {
            GameManager.IsRotateAvailable = false;
        }
    }
}
