/// <summary>
/// 奖励: 通用奖励界面、奖励找回、抽奖记录
/// </summary>
class RewardControl : Control
{
    public RewardModel model;

    RewardCommonPanel _common_panel;
    GetBackRewardPanel _get_back_panel;

    public override void OnPostFirstEnterScene()
    {
        model.GetCommonReward();
    }

    // 显示待领取的奖励 (model.CurrentReward)
    public void ShowCommonReward()
    {
        ShowPanel<RewardCommonPanel>(ref _common_panel, true);
    }

    // 奖励找回
    public void ShowGetBackRewardPanel()
    {
        model.GetBackRewardInfo();
        ShowPanel<GetBackRewardPanel>(ref _get_back_panel, true);
    }

    // 抽奖记录, type: 记录类型
    public void ShowRewardLog(int type)
    {
        model.GetRewardLog(type);
        RewardLogPanel.ShowLogs(type);
    }
}
