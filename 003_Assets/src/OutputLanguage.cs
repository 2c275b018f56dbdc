/// <summary>
/// 语言表中的键（名字即值）
/// </summary>
public static class OutputLanguage
{
    public const string G_bag_203 = "G_bag_203";
    public const string G_ui_75 = "G_ui_75";
    public const string G_ui_93 = "G_ui_93";
}
