// Stand-in for the Unity engine: GUI (immediate-mode UI). Nothing is drawn; what would be drawn is recorded,
// and a button reports a click when the start program has asked for one on its text.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Draws nothing: controls record their kind and text into standin_drawn. A button, toggle or
    /// toolbar entry reports a click only when its text equals standin_click_text, at most once per
    /// pass, and that request is then cleared. Each pass is a single Repaint event, where Unity
    /// would also send Layout and input events, so code that waits for MouseDown or Layout never
    /// runs here.
    /// </summary>
    public class GUI
    {
        // set by the start program: the text of the button (or toggle, or toolbar entry) to click during the next OnGUI pass
        public static string standin_click_text;
        // the labels, buttons and fields drawn during the last OnGUI pass, e.g. "button: Start"
        public static List<string> standin_drawn = new List<string>();

        static List<string> s_drawing = new List<string>();
        static bool s_clicked;
        static GUISkin s_skin;

        internal static void StandInBeginFrame()
        {
            s_drawing = new List<string>();
            s_clicked = false;
            Event.current = new Event { type = EventType.Repaint, mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) };
            GUILayoutUtility.Reset();
        }

        internal static void StandInEndFrame()
        {
            standin_drawn = s_drawing;
            if (s_clicked) standin_click_text = null;
            Event.current = null;
        }

        internal static void Record(string kind, string text) { s_drawing.Add(kind + ": " + text); }

        internal static bool Click(string text)
        {
            if (!enabled || text == null || standin_click_text == null || s_clicked) return false;
            if (standin_click_text != text) return false;
            s_clicked = true;
            changed = true;
            return true;
        }

        internal static string TextOf(GUIContent c) { return c == null ? "" : (c.text ?? ""); }

        public static GUISkin skin
        {
            get { if (s_skin == null) s_skin = new GUISkin(); return s_skin; }
            set { s_skin = value; }
        }
        public static Color color { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static bool changed { get; set; }

        public static void Label(Rect position, string text) { Record("label", text); }
        public static void Label(Rect position, string text, GUIStyle style) { Record("label", text); }
        public static void Box(Rect position, string text) { if (!string.IsNullOrEmpty(text)) Record("box", text); }
        public static void Box(Rect position, GUIContent content) { Box(position, TextOf(content)); }
        public static bool Button(Rect position, string text) { Record("button", text); return Click(text); }
        public static bool Toggle(Rect position, bool value, string text) { Record("toggle", text + (value ? " [x]" : " [ ]")); return Click(text) ? !value : value; }
        /// <summary>
        /// Unlike Unity, nothing is ever typed into a field: this and TextArea return the text
        /// unchanged.
        /// </summary>
        public static string TextField(Rect position, string text) { Record("field", text); return text; }
        public static string TextArea(Rect position, string text) { Record("field", text); return text; }
    }

    public class GUIContent
    {
        public GUIContent() { text = ""; }
        public GUIContent(string text) { this.text = text; }

        public static GUIContent none { get { return new GUIContent(""); } }

        public string text { get; set; }
        public Texture image { get; set; }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            name = other.name; fontSize = other.fontSize; alignment = other.alignment; wordWrap = other.wordWrap;
            normal = new GUIStyleState { textColor = other.normal.textColor };
            padding = new RectOffset(other.padding.left, other.padding.right, other.padding.top, other.padding.bottom);
        }

        public static GUIStyle none { get { return new GUIStyle { name = "none" }; } }

        public string name { get; set; } = "";
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public RectOffset padding { get; set; } = new RectOffset();
        /// <summary>
        /// Unity takes this from the font; here it is the font size times 1.25, rounded, with 12
        /// when unset, so size 12 gives 15.
        /// </summary>
        public float lineHeight { get { return Mathf.Round((fontSize > 0 ? fontSize : 12) * 1.25f); } }

        // half a font size per narrow character, a full one per wide (CJK) character
        public Vector2 CalcSize(GUIContent content)
        {
            string t = content != null ? (content.text ?? "") : "";
            int fs = fontSize > 0 ? fontSize : 12;
            float w = 0f, maxw = 0f;
            int lines = 1;
            foreach (char c in t)
            {
                if (c == '\n') { maxw = Mathf.Max(maxw, w); w = 0f; lines++; continue; }
                w += c > 0x2E7F ? fs : fs * 0.5f;
            }
            maxw = Mathf.Max(maxw, w);
            return new Vector2(maxw + padding.horizontal, lines * lineHeight + padding.vertical);
        }
        public override string ToString() { return "GUIStyle '" + name + "'"; }
    }

    public sealed class GUISkin : ScriptableObject
    {
        readonly Dictionary<string, GUIStyle> m_styles = new Dictionary<string, GUIStyle>();

        GUIStyle Named(string n) { GUIStyle s; if (!m_styles.TryGetValue(n, out s)) { s = new GUIStyle { name = n }; m_styles[n] = s; } return s; }

        public Font font { get; set; }
        public GUIStyle box { get { return Named("box"); } set { m_styles["box"] = value; } }
        public GUIStyle label { get { return Named("label"); } set { m_styles["label"] = value; } }
        public GUIStyle textArea { get { return Named("textarea"); } set { m_styles["textarea"] = value; } }
        public GUIStyle button { get { return Named("button"); } set { m_styles["button"] = value; } }
        public GUIStyle[] customStyles { get; set; } = new GUIStyle[0];

        public GUIStyle GetStyle(string styleName) { return FindStyle(styleName) ?? Named(styleName.ToLowerInvariant()); }
        public GUIStyle FindStyle(string styleName)
        {
            if (styleName == null) return null;
            GUIStyle s;
            if (m_styles.TryGetValue(styleName.ToLowerInvariant(), out s)) return s;
            foreach (GUIStyle c in customStyles) if (c != null && c.name == styleName) return c;
            return null;
        }
    }

    public class Event
    {
        public static Event current { get; set; }

        public EventType type { get; set; }
        public Vector2 mousePosition { get; set; }
        public int button { get; set; }
    }

    public enum EventType
    {
        MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8,
        DragUpdated = 9, DragPerform = 10, DragExited = 15, Ignore = 11, Used = 12, ValidateCommand = 13, ExecuteCommand = 14, ContextClick = 16
    }
}
