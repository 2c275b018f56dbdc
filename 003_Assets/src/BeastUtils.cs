// 灵兽的特效名
public static class BeastUtils
{
    public const string CarryRidingEffect = "CarryRidingEffect"; // 驮着角色的特效
}
