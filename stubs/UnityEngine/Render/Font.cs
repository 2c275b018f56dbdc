// Stand-in for the Unity engine: Font. There are no glyphs here: every character has the same advance.
namespace UnityEngine
{
    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }

        public Material material { get; set; }
        public int fontSize { get; set; } = 16;

        public void RequestCharactersInTexture(string characters) { }

        // a full-width character is as wide as the size, others half of it
        public bool GetCharacterInfo(char ch, out CharacterInfo info) { return GetCharacterInfo(ch, out info, fontSize, FontStyle.Normal); }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            info = new CharacterInfo();
            if (ch < ' ') return false;
            if (size <= 0) size = fontSize;
            int w = ch > 0x2E7F ? size : (size + 1) / 2;
            info.index = ch;
            info.size = size;
            info.style = style;
            info.advance = w;
            info.glyphWidth = w;
            info.glyphHeight = size;
            info.maxY = size;
            return true;
        }
    }

    public struct CharacterInfo
    {
        public int index;
        public int size;
        public FontStyle style;
        public float width;

        public int advance { get { return (int)width; } set { width = value; } }
        public int glyphWidth { get; set; }
        public int glyphHeight { get; set; }
        public int maxY { get; set; }
    }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
}
