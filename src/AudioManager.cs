using UnityEngine;

/// <summary>
/// Plays, through its AudioSource, the clip of a given name among the clips that its scene gives it.
/// </summary>
public class AudioManager : MonoBehaviour {
    public AudioClip[] clips;

    private static AudioManager instance;

    void Awake () {
        instance = this;
    }

    public static void Play(string name) {
        foreach (AudioClip clip in instance.clips) {
            if (clip.name == name) instance.GetComponent<AudioSource>().PlayOneShot(clip);
        }
    }
}
