// Stand-in for the Unity engine: TouchScreenKeyboard. No keyboard shows; the text is what the start program types.
namespace UnityEngine
{
    /// <summary>
    /// Nothing appears. Open sets visible for good, and the text changes only when assigned.
    /// </summary>
    public class TouchScreenKeyboard
    {
        public static bool hideInput { get; set; }
        public static bool visible { get; private set; }

        public string text { get; set; }
        public bool active { get; set; }

        TouchScreenKeyboard(string text) { this.text = text; active = true; }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
        {
            visible = true;
            return new TouchScreenKeyboard(text);
        }
    }

    public enum TouchScreenKeyboardType
    {
        Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress, NintendoNetworkAccount, Social, Search
    }
}
