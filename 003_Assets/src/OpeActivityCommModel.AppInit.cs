/*
 * Wires the activity model into the network layer and its lifecycle. OnAppInit binds each server
 * activity opcode to a receive method on this class, and every binding except the language-pack
 * one also names the message type for that opcode. OnRestart wipes the cached activity state those
 * receivers fill. It resets each time stamp to -1 and each id or gold total to 0. The events
 * declared below let other code subscribe to those updates.
 */
using System;
using PackOpeActivity;
using UnityEngine;

//活动 CommModel

partial class OpeActivityCommModel : Model
{
    /// <summary>
    /// Each line pairs one opcode with one receiver of this class. The two progress messages,
    /// GET_PROCESS and GET_PROCESS2, go to separate receivers, RecvProcess and RecvProcess2.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_OPE_ACTIVITY_IN_REACH_INFO, RecvInActReachInfo, typeof(M2C_OPE_ACTIVITY_IN_REACH_INFO));  //场内可达活动当前信息
        // Unlike every other registration here, this one passes no message type, only the opcode
        // and RecvLangPack.
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_LANG_PACK, RecvLangPack);    //语言包
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_EXPIRE_REWARD_FETCH, RecvExpireRewardFecthOK, typeof(B2C_OPE_ACTIVITY_EXPIRE_REWARD_FETCH));  //过期的抢奖励活动领取结果
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_BASE_DATA, RecvOpeActBaseData, typeof(B2C_OPE_ACTIVITY_BASE_DATA));  //活动基础数据
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_CTOP_MY_TOTAL_GOLD, RecvCTopMyTotalGold, typeof(B2C_OPE_ACTIVITY_CTOP_MY_TOTAL_GOLD));  //充值排行数据
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_VTOP_MY_TOTAL_GOLD, RecvVTopMyTotalGold, typeof(B2C_OPE_ACTIVITY_VTOP_MY_TOTAL_GOLD));  //VIP充值排行数据
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_EN_JOIN_TIMES, RecvOpeActEnJoinTimes, typeof(B2C_OPE_ACTIVITY_EN_JOIN_TIMES));  //累次活动实体次数信息
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_GET_PROCESS, RecvProcess, typeof(B2C_OPE_ACTIVITY_GET_PROCESS));  //积累消费充值进度内容接收
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_CONSUME_TOPLIST_GET, RecvConsumeToplist, typeof(B2C_OPE_ACTIVITY_CONSUME_TOPLIST_GET));  //消费排行信息

        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_HAS_NEW, RecvHasNewOpeAct, typeof(B2C_OPE_ACTIVITY_HAS_NEW));  //活动开新/完结
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_FULLSERV, RecvFullServJoinedTimes, typeof(B2C_OPE_ACTIVITY_FULLSERV));  //全服活动参与次数
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_PUBLISH_FINISH, RecvOpeActPublishFinish, typeof(B2C_OPE_ACTIVITY_PUBLISH_FINISH));  //发布奖励完成 
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_JOIN_INFO, RecvChOpeActInfo, typeof(B2C_OPE_ACTIVITY_JOIN_INFO));     //限时活动详细数据
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_JOIN_INFO_UP, RecvChOpeActUpdate, typeof(B2C_OPE_ACTIVITY_JOIN_INFO_UP));     //限时活动详细数据更新
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_JOIN_ACTIVITY, RecvJoinFinish, typeof(B2C_OPE_ACTIVITY_JOIN_ACTIVITY));    //领取活动奖励结果
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_CH_UPLEV_ACT_OPENED, RecvChUpLevOpeActOpen, typeof(B2C_OPE_ACTIVITY_CH_UPLEV_ACT_OPENED));     //限时升级活动开启
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_EXPIRE_REWARDS, RecvExpireRewards, typeof(B2C_OPE_ACTIVITY_EXPIRE_REWARDS));  //抢奖励活动结果
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_MENUS_GET, RecvOpeActMenus, typeof(B2C_OPE_ACTIVITY_MENUS_GET));  //活动菜单数据

        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_GET_PROCESS2, RecvProcess2, typeof(B2C_OPE_ACTIVITY_GET_PROCESS2));  //积累消费充值进度内容接收
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_VOUCHER_TOPLIST_GET, RecvVoucherToplist, typeof(B2C_OPE_ACTIVITY_VOUCHER_TOPLIST_GET));  //充值返利排行信息
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_OPE_ACTIVITY_IN_REACH_INFO_UP, RecvInActReachInfoUp, typeof(M2C_OPE_ACTIVITY_IN_REACH_INFO_UP));  //场内可达活动当前信息更新
    }
    
    /// <summary>
    /// Each cache is cleared next to its time stamp, so a stamp and its data return to their start
    /// values together. Some collections, such as menu_type2act_item_id_dic, eday7_ope_act_ids and
    /// xianshi_gift_actitems, have no stamp of their own and are simply cleared. When adding a
    /// cached field, reset it here as well so nothing from before the restart remains.
    /// </summary>
    public override void OnRestart()
    {
        _en_join_times_uptime = -1;
        en_join_times_dic.Clear();
        _full_serv_joined_times_uptime = -1;
        full_serv_joined_times_dic.Clear();
        _ch_act_items_uptime = -1;
        ch_act_items_dic.Clear();
        menu_type2act_item_id_dic.Clear();
        _ope_act_menus_uptime = -1;
        ope_act_menus.Clear();
        eday7_ope_act_ids.Clear();
        _lang_pack_uptime = -1;
        _lang_pack.Clear();
        // Base data has two stamps: this request time, and an update time reset further down. Both
        // must return to -1.
        _ope_act_base_data_reqtime = -1;
        ope_act_bases_dic.Clear();
        _consume_toplist_uptime = -1;
        consume_toplist_dic.Clear();
        consume_toplist_list.Clear();
        // Ranking ids and the player's own gold totals are plain numbers, so they return to 0
        // rather than -1.
        ctop_ope_act_id = 0;
        ctop_my_total_cgold = 0;
        vtop_ope_act_id = 0;
        vtop_my_total_vgold = 0;
        _consume_process_uptime = -1;
        consume_process_dic.Clear();
        ope_act_item_bases_dic.Clear();
        _ch_reach_ope_acts_uptime = -1;
        inact_reach_uptimes_dic.Clear();
        inact_reach_infos_dic.Clear();
        xianshi_gift_actitems.Clear();
        _voucher_process_uptime = -1;
        voucher_process_dic.Clear();
        _voucher_toplist_uptime = -1;
        voucher_toplist_dic.Clear();
        voucher_toplist_list.Clear();
        limitgiftMenutyp2ActDic.Clear();
        expire_actitem_rewards.Clear();
        call_player_vips_dic.Clear();
        rand_reward_equips_dic.Clear();
        // This is the second base data stamp, reset separately from the request time above.
        _ope_act_base_data_uptime = -1;
        // The maximum consume rank returns to 0 like the other counters.
        consume_toplist_max_rank = 0;
        maizeng_equip_ids.Clear();
    }
    
    public event Action InActReachInfoUpdate;

    /// <summary>
    /// Subscribers receive an int argument with this notice.
    /// </summary>
    public event Action<int> ChUpLevOpeActOpenEvent; //限时升级活动完成且消耗完商品-更新场景内It/Npc
    public event Action ConsumeToplistUpEvent;   //消费排行信息
    public event Action CTopMyTotalCGoldUpEvent; //查询充值排行信息
    public event Action ExpireRewardsUpEvent;   //抢奖励活动结果
    public event Action ExpireRewardsGetEvent;  //抢奖励活动结果
    /// <summary>
    /// Subscribers get the whole join-result message, unlike the parameterless events above.
    /// </summary>
    public event Action<B2C_OPE_ACTIVITY_JOIN_ACTIVITY> OpeActJoinFinishEvent;  //领取活动奖励结果
}
