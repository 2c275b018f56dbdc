// 装备栏位置 (ChItemBar.order_by)
public enum ItemBarNum
{
    AVG_ATTACK = 11,    // 时装 (IsDressedEverAvatar(11))
}
