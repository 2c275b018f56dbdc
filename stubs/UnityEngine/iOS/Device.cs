// Stand-in for the Unity engine: UnityEngine.iOS.Device (with the game's engine addition hideHardInput).
namespace UnityEngine.iOS
{
    public sealed class Device
    {
        // hides the hardware keyboard's input line; there is none here
        public static void hideHardInput() { TouchScreenKeyboard.hideInput = true; }
    }
}
