/// <summary>
/// 取战斗目标时的附加条件
/// </summary>
public enum OTHER_TYPE
{
    NONE = 0,
}
