// 通用文本号 (lang keys: the tree does not hold them, each is named after itself)
public static class CommonLangID
{
    public const string L12_1_IUD_SYSTEM = "L12_1_IUD_SYSTEM";
    public const string L7_476_DEEP_OAR = "L7_476_DEEP_OAR";
}
