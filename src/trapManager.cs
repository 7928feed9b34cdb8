/*
 * When triggered, it stops play and plays the trap's closing animation, then plays the trap sound
 * and reports the player's death to GameManager.
 */
using UnityEngine;

public class trapManager : MonoBehaviour {
    private Animation anim;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animation>();
	}
	
    public void Trap() {
        GameManager.startPlaying = false;
        anim.Play("Armature|close");
        kill();
        
    }

    public void kill() {
        AudioManager.Play("trap");
        GameManager.getKilled();
    }
}
