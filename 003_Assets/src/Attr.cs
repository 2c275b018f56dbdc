/// <summary>
/// 属性的多语言 key (GoddessUtils: 基础属性名 = Lang.GetString(Attr.BASE_ATTR_SKEY + 属性名)).
/// </summary>
public static class Attr
{
    // 基础属性名的 lang key 前缀
    public const string BASE_ATTR_SKEY = "BASE_ATTR_SKEY";   // value not fixed by the code
}
