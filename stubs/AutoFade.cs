// Small working replacement of the AutoFade script, not the script: it loads the scene; the fade
// itself is drawing, and is left out.
using UnityEngine;

public class AutoFade : MonoBehaviour {
    public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color) {
        Application.LoadLevel(level);
    }
}
