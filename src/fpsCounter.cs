/*
 * A coroutine refreshes a label with a one-frame FPS sample, or Pause when time is scaled, and
 * OnGUI draws it with the screen resolution.
 */
using UnityEngine;
using System.Collections;

 public class fpsCounter : MonoBehaviour
 {
     private float count;
     private string label = string.Empty;
     IEnumerator Start() {
         GUI.depth = 2;
         while (true) {
             if (Time.timeScale == 1) {
                 yield return new WaitForSeconds(.1f);
                 // This uses one frame's time, e.g. a deltaTime of 0.02 s gives 50.
                 count = (1 / Time.deltaTime);
                 label = "FPS :" + (Mathf.Round(count));
             } else {
                 label = "Pause";
             }
             yield return new WaitForSeconds(.5f);
         }
     }
     void OnGUI() {
         GUI.Label(new Rect(5, Screen.height - 25, 200, 25), label + "/" + Screen.currentResolution.ToString());
     }
 }
