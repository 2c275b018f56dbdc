// Stand-in for the Unity engine: GUILayout and GUILayoutUtility. Controls are laid out nowhere; they are recorded
// and clicked through GUI.
namespace UnityEngine
{
    /// <summary>
    /// Lays out nothing. Controls reach GUI with an empty rectangle, and options are never read.
    /// Begin, End and Space do nothing. GetLastRect gives the 0, 0, 1, 1 rectangle set at the start
    /// of each pass rather than the last control's.
    /// </summary>
    public sealed class GUILayoutOption
    {
        internal readonly string m_kind;
        internal readonly object m_value;
        internal GUILayoutOption(string kind, object value) { m_kind = kind; m_value = value; }
    }

    public class GUILayout
    {
        static readonly Rect s_none = new Rect(0f, 0f, 0f, 0f);

        public static GUILayoutOption Width(float width) { return new GUILayoutOption("width", width); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption("height", height); }
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption("expandwidth", expand); }

        public static void Label(string text, params GUILayoutOption[] options) { GUI.Label(s_none, text); }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Label(s_none, text); }
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(s_none, text); }
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return GUI.Toggle(s_none, value, text); }
        // each entry is a button; clicking one selects it
        public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] options)
        {
            int r = selected;
            for (int i = 0; i < texts.Length; i++)
            {
                GUI.Record(i == selected ? "tab [x]" : "tab", texts[i]);
                if (GUI.Click(texts[i])) r = i;
            }
            return r;
        }
        public static string TextField(string text, params GUILayoutOption[] options) { return GUI.TextField(s_none, text); }
        public static string TextArea(string text, params GUILayoutOption[] options) { return GUI.TextArea(s_none, text); }

        public static void Space(float pixels) { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
    }

    public class GUILayoutUtility
    {
        static Rect s_last;
        internal static void Reset() { s_last = new Rect(0f, 0f, 1f, 1f); }
        public static Rect GetLastRect() { return s_last; }
    }
}
