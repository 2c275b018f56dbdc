/// <summary>
/// 头顶血条的样式
/// </summary>
public enum HpBarType
{
    Default,    // 保持当前样式
    Simple,     // 单条血
    Multiple,   // 多条血（人、内宠、外宠）
    Common,
    Boss,
}
