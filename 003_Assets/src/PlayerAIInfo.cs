// 玩家AI的调试信息
public class PlayerAIInfo
{
    public string AIInfo;
}
