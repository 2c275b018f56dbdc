/// <summary>
/// 游戏中用作名字的字符串
/// </summary>
public static class GameStrings
{
    public const string OBJ_COLLIDER = "OBJ_COLLIDER"; // 对象碰撞体节点名的前缀
}
