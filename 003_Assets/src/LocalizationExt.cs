// 文字的本地化: 原文作 Lang 的 key (没有译文时就是原文); 数字 id 的是混淆器藏起的字符串 (替身, 返回固定的占位)
public static class LocalizationExt
{
    public static string Localization(this string text)
    {
        return Lang.GetString(text);
    }

    public static string Localization(this int id)
    {
        return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
    }
}
