// 主角的组队状态
public enum TeamState
{
    Unknown,    // 还未收到队伍信息
    NoTeam,
    InTeam,
}
