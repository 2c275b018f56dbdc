/// <summary>
/// 游戏中公用的常量
/// </summary>
public static class GameConstants
{
    public const string SELF_ROLE_DEFAULT_ID = "SELF_ROLE_DEFAULT_ID"; // 主角的 ObjId // value not fixed by the code
    public const string SELF_PET_DEFAULT_ID = "SELF_PET_DEFAULT_ID";   // 主角宠物的 ObjId // value not fixed by the code
}
