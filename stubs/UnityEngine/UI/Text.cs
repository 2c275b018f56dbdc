// Stand-in for the Unity engine (UI): Text, a label; its preferred size is estimated from the characters (no font
// rasterizer here), with this game's font registry, link hit test and face-size callback.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // size in pixels of the emoticon face with the given id, for rich text layout
    public delegate int GetFaceSizeHandler(int face_id);

    [AddComponentMenu("UI/Text", 10)]
    public class Text : MaskableGraphic, ILayoutElement, ITextOwner
    {
        private static readonly List<Font> s_Fonts = new List<Font>();
        private static Font s_DefaultFont;
        private static readonly List<Text> s_Texts = new List<Text>();

        [SerializeField] private Font m_Font;
        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] private bool m_RichText = true;
        [SerializeField] private int m_MaxSize = 40;
        [SerializeField] private float m_LineSpacing = 1f;

        // filled by the chat panels: size of an emoticon face in rich text
        public GetFaceSizeHandler GetFaceSizeHandler;

        protected Text() { }

        // makes a font known by name (for texts that name theirs)
        public static void RegisterFont(Font font)
        {
            if (font != null && !s_Fonts.Contains(font)) s_Fonts.Add(font);
        }

        // every text (present and future) without its own font uses this one
        public static void SetAllFonts(Font font)
        {
            s_DefaultFont = font;
            RegisterFont(font);
            foreach (var t in s_Texts.ToArray())
                if (t != null && t.m_Font == null) t.SetAllDirty();
        }

        public Font font
        {
            get { return m_Font != null ? m_Font : s_DefaultFont; }
            set
            {
                if (m_Font == value) return;
                m_Font = value;
                SetAllDirty();
            }
        }

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (m_Text == value) return;
                m_Text = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        // the game's Text: its first text (the view's) is the format that SetTextByArgs fills with the arguments
        string m_ArgsFormat;
        public void SetTextByArgs(params object[] args)
        {
            if (m_ArgsFormat == null) m_ArgsFormat = m_Text;
            text = string.Format(m_ArgsFormat, args);
        }

        public bool supportRichText { get { return m_RichText; } set { if (m_RichText == value) return; m_RichText = value; SetVerticesDirty(); SetLayoutDirty(); } }
        public int resizeTextMaxSize { get { return m_MaxSize; } set { m_MaxSize = value; SetVerticesDirty(); SetLayoutDirty(); } }
        public TextAnchor alignment { get { return m_Alignment; } set { if (m_Alignment == value) return; m_Alignment = value; SetVerticesDirty(); SetLayoutDirty(); } }
        public int fontSize { get { return m_FontSize; } set { if (m_FontSize == value) return; m_FontSize = value; SetVerticesDirty(); SetLayoutDirty(); } }
        public float lineSpacing { get { return m_LineSpacing; } set { if (m_LineSpacing == value) return; m_LineSpacing = value; SetVerticesDirty(); SetLayoutDirty(); } }

        public override Texture mainTexture
        {
            get { return font != null && font.material != null ? font.material.mainTexture : base.mainTexture; }
        }

        private static readonly Regex s_Tags = new Regex(@"</?(color|size|b|i|material|quad|link|a)(=[^>]*)?>", RegexOptions.IgnoreCase);

        // the text as shown: rich text tags removed
        public string displayText
        {
            get { return m_RichText ? s_Tags.Replace(m_Text ?? string.Empty, string.Empty) : (m_Text ?? string.Empty); }
        }

        // width of one character in pixels: full width for CJK and other wide characters, about half otherwise
        private float CharWidth(char c)
        {
            return c >= 0x2E80 ? m_FontSize : m_FontSize * 0.5f;
        }

        private float LineWidth(string line)
        {
            float w = 0;
            foreach (char c in line) w += CharWidth(c);
            return w;
        }

        // the lines of the text, wrapped at width (no wrap when width <= 0)
        private List<string> Lines(float width)
        {
            var result = new List<string>();
            foreach (var raw in displayText.Split('\n'))
            {
                if (width <= 0) { result.Add(raw); continue; }
                int start = 0;
                float w = 0;
                for (int i = 0; i < raw.Length; i++)
                {
                    float cw = CharWidth(raw[i]);
                    if (w + cw > width && i > start)
                    {
                        result.Add(raw.Substring(start, i - start));
                        start = i;
                        w = 0;
                    }
                    w += cw;
                }
                result.Add(raw.Substring(start));
            }
            return result;
        }

        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth { get { return 0; } }

        public virtual float preferredWidth
        {
            get
            {
                float w = 0;
                foreach (var l in Lines(0)) w = Mathf.Max(w, LineWidth(l));
                return w;
            }
        }

        public virtual float flexibleWidth { get { return -1; } }
        public virtual float minHeight { get { return 0; } }

        public virtual float preferredHeight
        {
            get
            {
                float width = rectTransform != null ? rectTransform.rect.width : 0;
                int n = Lines(width).Count;
                return n * m_FontSize * m_LineSpacing;
            }
        }

        public virtual float flexibleHeight { get { return -1; } }
        public virtual int layoutPriority { get { return 0; } }

        public override float GetBestSize(int axis) { return axis == 0 ? preferredWidth : preferredHeight; }

        private static readonly Regex s_Link = new Regex(@"<(?:link|a href)=""?([^"">]*)""?>(.*?)</(?:link|a)>", RegexOptions.IgnoreCase);

        // the id of the link under the pointer, or null; the link's line is found from the pointer height
        public string TestHit(PointerEventData ped)
        {
            if (ped == null || rectTransform == null) return null;
            Vector2 local;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, ped.position, ped.pressEventCamera, out local))
                return null;
            var r = rectTransform.rect;
            if (!r.Contains(local)) return null;
            var links = s_Link.Matches(m_Text ?? string.Empty);
            if (links.Count == 0) return null;
            if (links.Count == 1) return links[0].Groups[1].Value;
            // several links: pick the one on the line under the pointer
            float lineH = Mathf.Max(1f, m_FontSize * m_LineSpacing);
            int line = Mathf.FloorToInt((r.yMax - local.y) / lineH);
            var plain = m_Text ?? string.Empty;
            foreach (Match m in links)
            {
                int lineOfLink = plain.Substring(0, m.Index).Split('\n').Length - 1;
                if (lineOfLink == line) return m.Groups[1].Value;
            }
            return links[0].Groups[1].Value;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (!s_Texts.Contains(this)) s_Texts.Add(this);
        }

        protected override void OnDisable()
        {
            s_Texts.Remove(this);
            base.OnDisable();
        }

        protected override void OnFillVBO(VertexBuff vbo)
        {
            // one quad per visible character, laid out on a grid from the top-left of the rect
            var r = GetPixelAdjustedRect();
            float y = r.yMax;
            foreach (var l in Lines(r.width))
            {
                float x = r.xMin;
                foreach (char c in l)
                {
                    float cw = CharWidth(c);
                    if (!char.IsWhiteSpace(c))
                    {
                        var v = UIVertex.simpleVert;
                        v.color = color;
                        v.position = new Vector3(x, y - m_FontSize); vbo.Add(ref v);
                        v.position = new Vector3(x, y); vbo.Add(ref v);
                        v.position = new Vector3(x + cw, y); vbo.Add(ref v);
                        v.position = new Vector3(x + cw, y - m_FontSize); vbo.Add(ref v);
                    }
                    x += cw;
                }
                y -= m_FontSize * m_LineSpacing;
            }
        }
    }
}
