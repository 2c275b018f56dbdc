/*
 * Answers UI questions about the magic pea purchase and its seven-day fetch progress held in
 * model.magic_pea_data, and sends one request for special reward info.
 */
using System.Collections.Generic;
class RewardSpecialControl : Control
{
    public RewardSpecialModel model;

    public override void OnAppInit()
    {
    }

    public void ReqGetMonthLifelongFundRewards()
    {
        // 请求奖励操作
        model.SendGetRewardSpecialInfo(new List<int>() { 3, 1, 2, 7 });
    }

    // 是否开启魔豆功能
    public bool IsOpenMagicPea()
    {
        // 服务器开启；且还没购买魔豆或没有完成7天的领取
        return PluginMM.func_open.IsFuncOpen(180) &&
            !(model.magic_pea_data.is_buy_mpea &&
            model.magic_pea_data.mpea_fetched_num >= 7);
    }
    // 是否可以领取某一天
    public bool IsEnFetchMagicPea(int day)
    {
        // Day n is fetchable only after buying, with fewer than n days fetched and the last fetch
        // before today: with 2 fetched, day 3 passes but day 2 fails.
        return model.magic_pea_data.is_buy_mpea && model.magic_pea_data.mpea_fetched_num < day && TimeUtils.isBeforeToday(model.magic_pea_data.mpea_fetched_time);
    }
    // 是否可以领取
    public bool IsEnFetchMagicPea()
    {
        return model.magic_pea_data.is_buy_mpea && model.magic_pea_data.mpea_fetched_num < 7 && TimeUtils.isBeforeToday(model.magic_pea_data.mpea_fetched_time);
    }

    // 是否可以购买
    public bool IsEnBuyMagicPea()
    {
        // Buying is offered only while unbought and feature 180 is open.
        return !model.magic_pea_data.is_buy_mpea && PluginMM.func_open.IsFuncOpen(180);
    }
}
