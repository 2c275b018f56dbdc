/// <summary>
/// 发给服务器的 Hashtable 数据的键
/// </summary>
public static class NetKey
{
    public const string KEY_SKILL_ID = "skill_id";
    public const string KEY_SKILL_LEVEL = "skill_level";
    public const string KEY_BASE_ID = "base_id";
    public const string KEY_CHANGE_HP = "change_hp";
}
