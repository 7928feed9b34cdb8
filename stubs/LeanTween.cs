// Small working replacement of the LeanTween tweening library, not the library: only the value tween
// that roll calls, advanced by the engine stand-in's frame loop.
using System;
using System.Collections;
using UnityEngine;

public static class LeanTween {
    public static LTDescr value(GameObject gameObject, float from, float to, float time) {
        var tween = new LTDescr { from = from, to = to, time = time };
        Host.StartCoroutine(gameObject, tween.Run());
        return tween;
    }
}

public class LTDescr {
    internal float from, to, time;
    int legs = 1;
    Action<float> onUpdate;

    public LTDescr setOnUpdate(Action<float> onUpdate) { this.onUpdate = onUpdate; return this; }

    /// <summary>Each loop goes from "from" to "to" and back.</summary>
    public LTDescr setLoopPingPong(int loops) { legs = 2 * loops; return this; }

    internal IEnumerator Run() {
        for (float t = Time.deltaTime; ; t += Time.deltaTime) {
            yield return null;
            float p = Math.Min(t / time, legs), f = p % 2;
            onUpdate?.Invoke(from + (to - from) * (f > 1 ? 2 - f : f));
            if (p >= legs) yield break;
        }
    }
}
