// Stand-in for the Unity engine: QualitySettings, plain values.
namespace UnityEngine
{
    public sealed class QualitySettings
    {
        static int s_level = 2;
        public static int GetQualityLevel() { return s_level; }
        public static void SetQualityLevel(int index) { s_level = index; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_level = index; }
        public static int masterTextureLimit { get; set; }
    }
}
