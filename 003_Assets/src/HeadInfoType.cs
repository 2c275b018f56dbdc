/// <summary>
/// 头顶信息的配置类型, 值为 HeadInfoConfig 的 id (按场景 safe_mode 选择)
/// </summary>
public enum HeadInfoType
{
    peace = 1,
    pve = 2,
    pvp = 3,
    pvpe = 4,
    subline = 5,
}
