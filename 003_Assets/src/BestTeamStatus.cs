// 天榜赛事所处的阶段, BestTeamModel.GetBestTeamStatus 按时间算出
public enum BestTeamStatus
{
    Invalid,    // 不在赛季中
    NotOpen,
    Prepare,    // 报名
    PreWar,     // 初赛
    FinalWar,   // 决赛
    Zhanshi,    // 展示
    End,
}
