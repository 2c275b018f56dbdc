// Stand-in for the Unity engine: GUI (immediate-mode UI). Nothing is drawn; what would be drawn is recorded,
// and a button reports a click when the start program has asked for one on its text.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUI
    {
        // set by the start program: the text of the button to click during the next OnGUI pass
        public static string standin_click_text;
        // the labels, buttons and fields drawn during the last OnGUI pass, e.g. "button: Start"
        public static List<string> standin_drawn = new List<string>();

        static List<string> s_drawing = new List<string>();
        static bool s_clicked;

        internal static void StandInBeginFrame()
        {
            s_drawing = new List<string>();
            s_clicked = false;
        }

        internal static void StandInEndFrame()
        {
            standin_drawn = s_drawing;
            if (s_clicked) standin_click_text = null;
        }

        internal static void Record(string kind, string text) { s_drawing.Add(kind + ": " + text); }

        internal static bool Click(string text)
        {
            if (text == null || standin_click_text == null || s_clicked) return false;
            if (standin_click_text != text) return false;
            s_clicked = true;
            return true;
        }
    }
}
