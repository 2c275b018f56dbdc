// 对象相关提示的语言键
public static class LangConst
{
    public const string FULL_PAERTICAL = "FULL_PAERTICAL";
}
