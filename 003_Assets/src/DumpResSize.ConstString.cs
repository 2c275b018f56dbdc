// 资源路径的前缀/后缀和输出文件: prefab/ scenes/ data/ui/ 与 .ani .ab 见 ResPack、AnimatBundle、FileManager
internal static partial class DumpResSize
{
    static class ConstString
    {
        public const string ANIMATION_PATH = "anim/";              // value not fixed by the code
        public const string PREFAB_PATH = "prefab/";
        public const string UI_PATH = "data/ui/";
        public const string SCENE_PATH = "scenes/";
        public const string RESOURCE_PATH = "scenes/res/";         // value not fixed by the code

        public const string ANIMATION_POSTFIX = ".ani";
        public const string TEXTURE_POSTFIX = ".png";              // value not fixed by the code (".tex" is the alternative)
        public const string AUDIO_POSTFIX = ".ogg";                // value not fixed by the code
        public const string PREFAB_POSTFIX = ".ab";
        public const string SCENE_POSTFIX = ".xml";                // SceneBundle2 reads scenes/<name>.xml
        public const string EXTRACT_FILEINFO_PREFIX = "ExtractFileInfo";   // value not fixed by the code

        public const string DUMP_RES_SIZE_PATH = "dump_res_size.txt";              // value not fixed by the code
        public const string DUMP_RES_SIZE_SHORT_PATH = "dump_res_size_short.txt";  // value not fixed by the code
    }
}
