// Stand-in for the Unity engine: QualitySettings, plain values.
namespace UnityEngine
{
    public sealed class QualitySettings
    {
        // the level the game's project starts at (QualityControl.SetDefaultQuality expects 1)
        static int s_level = 1;
        public static int GetQualityLevel() { return s_level; }
        public static void SetQualityLevel(int index) { s_level = index; }
        public static int masterTextureLimit { get; set; }
    }
}
