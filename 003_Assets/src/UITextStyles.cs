using UnityEngine.UI;

/// <summary>
/// 文字样式 (排行榜的名字: 0 其他人, 1 未登录, 2 自己)
/// </summary>
public static class UITextStyles
{
    public const TextStyleId Style_scheduling_0_0 = (TextStyleId)2001;    // value not fixed by the code
    public const TextStyleId Style_scheduling_0_1 = (TextStyleId)2002;    // value not fixed by the code
    public const TextStyleId Style_scheduling_0_2 = (TextStyleId)2003;    // value not fixed by the code
}
