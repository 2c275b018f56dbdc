/// <summary>
/// 道具 id (台湾版的活动奖励里不显示的 VIP 道具)
/// </summary>
public static class EquipID
{
    public const int VIP_119 = 21019119;    // value not fixed by the code
}
