// Stand-in of the Unity engine, not the engine: the immediate-mode GUI, screen and input. Nothing is
// drawn: Host.drawn keeps what OnGUI drew in the last frame, and the host sets the input.
using System;

namespace UnityEngine {
    public class GUIStyle {
        public string name;
    }

    public class GUISkin : Object {
        public GUIStyle[] customStyles = new GUIStyle[0];
        public GUIStyle GetStyle(string styleName) { return Array.Find(customStyles, s => s.name == styleName); }
    }

    public static class GUI {
        public static GUISkin skin;
        public static int depth;

        public static void Label(Rect position, string text) { Label(position, text, null); }
        public static void Label(Rect position, string text, GUIStyle style) { Host.drawn.Add(("label", position, text, style?.name)); }
        public static bool Button(Rect position, string text) { return Button(position, text, null); }

        /// <summary>True while the host's pointer is pressed inside the rect (GUI coordinates, origin top left).</summary>
        public static bool Button(Rect position, string text, GUIStyle style) {
            Host.drawn.Add(("button", position, text, style?.name));
            return Host.pointer is (float x, float y) && position.Contains(x, y);
        }
        public static bool RepeatButton(Rect position, string text, GUIStyle style) { return Button(position, text, style); }
    }

    public struct Resolution {
        public int width, height;
        public override string ToString() { return width + " x " + height; }
    }

    public static class Screen {
        public static int width => Host.width;
        public static int height => Host.height;
        public static Resolution currentResolution => new Resolution { width = Host.width, height = Host.height };
    }

    public enum KeyCode { None, Escape }

    public static class Input {
        public static float GetAxis(string axisName) { return axisName == "Horizontal" ? Host.horizontal : 0; }
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && Host.keyDown == key; }
    }
}
