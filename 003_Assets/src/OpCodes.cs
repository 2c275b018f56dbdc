/// <summary>
/// 红点的编号 (配对彩蛋在好友面板左侧按钮上的红点)
/// </summary>
public enum OpCodes
{
    MALL_UPDATE_ADD = 1,    // value not fixed by the code
}
