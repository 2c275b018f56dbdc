// 对别的角色禁言/解禁的状态, ChatSysControl.GetBanChatTimes 给出
public enum BAN_PERMISSION
{
    BAN_NONE,
    BAN_BAN,
    BAN_UNBAN,
}
