/// <summary>
/// 资源路径、后缀和提示用的公共字符串
/// </summary>
public static class ConstString
{
    // 资源的目录（资源相对路径的前缀） // values not fixed by the code
    public const string RESOURCE_PATH = "resource/";
    public const string ANIMATION_PATH = "animation/";
    public const string PREFAB_PATH = "prefab/";
    public const string UI_PATH = "ui/";
    public const string SCENE_PATH = "scene/";

    // 资源文件的后缀 // values not fixed by the code
    public const string TEXTURE_POSTFIX = ".png";
    public const string ANIMATION_POSTFIX = ".ani";
    public const string AUDIO_POSTFIX = ".ogg";
    public const string PREFAB_POSTFIX = ".prefab";
    public const string SCENE_POSTFIX = ".scene";

    // 依赖表中记录文件信息的键的后缀 // value not fixed by the code
    public const string EXTRACT_FILEINFO_PREFIX = "EXTRACT_FILEINFO_PREFIX";

    // 资源大小统计的输出文件 // values not fixed by the code
    public const string DUMP_RES_SIZE_PATH = "dump_res_size.txt";
    public const string DUMP_RES_SIZE_SHORT_PATH = "dump_res_size_short.txt";

    // 提示框的标题和内容（名字即值）
    public const string STR_REQ_ACTIVE_WING_CONFIRM_TITLE = "STR_REQ_ACTIVE_WING_CONFIRM_TITLE";
    public const string HORSE_EXPIRE_TIPS = "HORSE_EXPIRE_TIPS";
}
