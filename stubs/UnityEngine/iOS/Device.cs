// Stand-in for the Unity engine: UnityEngine.iOS.Device (with the game's engine addition hideHardInput).
namespace UnityEngine.iOS
{
    public sealed class Device
    {
        public static string generation { get { return "Unknown"; } }
        public static string systemVersion { get { return System.Environment.OSVersion.Version.ToString(); } }
        public static string vendorIdentifier { get { return SystemInfo.deviceUniqueIdentifier; } }
        // hides the hardware keyboard's input line; there is none here
        public static void hideHardInput() { TouchScreenKeyboard.hideInput = true; }
    }
}
