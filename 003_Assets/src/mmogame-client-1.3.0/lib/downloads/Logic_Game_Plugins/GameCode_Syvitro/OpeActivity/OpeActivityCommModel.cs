/*
 * Takes server replies for operational activities and stores them on the model. Each handler casts
 * the incoming object to its message type, clears and refills its collections, saves update times,
 * and then raises its event so listeners read the new state. The consume ranking handler also
 * builds a generic toplist message with empty ranks filled in and hands it to the toplist model.
 * The two reach-info handlers share two dictionaries: the full message replaces them and the
 * single-item message patches them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections;




using UnityEngine;





/// <summary>
/// OpeActivityCommModel
/// 
/// 全服通用model
/// </summary>

internal partial class OpeActivityCommModel : Model {

    #region 消费榜


    /// <summary>
    /// 消费榜 - 插入排序记录比较
    /// </summary>
    /// <returns>0 无需变更位置, -1 向前插位, 1 向后插位</returns>
    private int ConsumeToplistCmp(PackOpeActivity.ConsumeTopMember a, PackOpeActivity.ConsumeTopMember b) {
        // Orders members by ascending rank. For example, ranks 2 and 5 give -1, ranks 5 and 2 give
        // 1, and equal ranks give 0.
        int result = 0;

        if (a.rank < b.rank) {
            result = -1;
        } else if (a.rank > b.rank) {
            result = 1;
        }

        return result;
    }

    private void RecvConsumeToplist(object obj)
    {
        PackOpeActivity.B2C_OPE_ACTIVITY_CONSUME_TOPLIST_GET msg =
            obj as PackOpeActivity.B2C_OPE_ACTIVITY_CONSUME_TOPLIST_GET;

        // Both collections are rebuilt from scratch on every message, so no entry from an earlier
        // list survives.
        consume_toplist_dic.Clear();
        consume_toplist_list.Clear();

        // 更新时间
        _consume_toplist_uptime = (int)msg.last_updated;

        // 挑战游戏币冲榜倍率
        ctop_up_interval = (int)msg.up_interval;

        // 榜单大小
        consume_toplist_max_rank = (int)msg.toplist_max_rank;

        // 我的排名
        int my_rank = 0;
        int my_id = PluginMM.role.model.role.id;

        // 通用排行榜数据
        PackToplist.B2C_TOPLIST_GET toplist_data = new PackToplist.B2C_TOPLIST_GET();
        // my_rank is still 0 at this point. It is written again after the loop and stays 0 if the
        // own role is not on the list.
        toplist_data.my_rank = my_rank;
        toplist_data.next_up_time = 0;
        toplist_data.sort_id = 33;
        List<PackToplist.ToplistMember> toplist_members = new List<PackToplist.ToplistMember>();
        toplist_data.toplist = toplist_members;
        toplist_data.start_rank = 0;
        // num is read while the list is still empty, so it is 0. total_num is set only after the
        // list is filled.
        toplist_data.num = toplist_members.Count;

        RoleAppearData appear = PluginMM.mainRole.GetMainRoleData().appear as RoleAppearData;

        List<PackOpeActivity.ConsumeTopMember> member_list = msg.consume_toplist;
        // Sorts the server list in place by rank, so the loop below can walk it with the single
        // cursor i.
        SortUtils.InsertionSort<PackOpeActivity.ConsumeTopMember>(member_list, ConsumeToplistCmp);

        int i = 0;
        // Walks every rank slot from 1 to max_rank and moves i forward only when the member at i
        // has that slot's rank. With max 3 and server ranks [1,3]: slot 1 takes rank 1, slot 2
        // sees rank 3 and gets a blank row, and slot 3 takes rank 3. The output always has exactly
        // max_rank rows, and server entries beyond that are never read.
        for (int rank_index = 0; rank_index < consume_toplist_max_rank; rank_index++)
        {
            PackOpeActivity.ConsumeTopMember member = null;
            if (null != member_list && i < member_list.Count)
            {
                member = member_list[i];
            }

            if (null == member || member.rank != rank_index + 1)
            {
                // 名次空缺，补一条空记录
                member = new PackOpeActivity.ConsumeTopMember();
                member.rank = (byte)(rank_index + 1);
                member.id = 0;
                member.nick = "";
                member.gang_title = "";
                member.gang_type = 0;
                member.prof = 0;
                member.total_gold = 0;
                member.oldrank = 999;
                consume_toplist_list.Add(member);
            }
            else
            {
                // Only real members go into the dictionary, keyed by id. Dictionary.Add throws if
                // the same id appears twice.
                consume_toplist_dic.Add(member.id, member);

                if (member.id == my_id)
                {
                    my_rank = member.rank;
                }

                consume_toplist_list.Add(member);
                i++;
            }

            PackToplist.ToplistMember toplist_member = new PackToplist.ToplistMember();
            toplist_member.ch_nick = member.nick;
            // The gcid is derived from the main role's area id and the member id. Blank rows,
            // which have id 0, get 0.
            toplist_member.gcid = (ulong)(member.id > 0 ? (long)ObjUtils.GetGcid(appear.area_id, member.id) : 0L);
            toplist_member.gang_title = member.gang_title;
            toplist_member.gang_type = member.gang_type;
            toplist_member.prof = (byte)member.prof;
            toplist_member.rank = member.rank;
            toplist_member.oldrank = member.oldrank ?? 999;
            toplist_member.gang_badge_id = member.gang_badge_id;
            toplist_member.score = member.total_gold;
            toplist_members.Add(toplist_member);
        }

        // Rows were added in slot order, so this sort leaves the list ordered by rank.
        SortUtils.InsertionSort<PackOpeActivity.ConsumeTopMember>(consume_toplist_list, ConsumeToplistCmp);

        toplist_data.total_num = toplist_members.Count;
        toplist_data.my_rank = my_rank;
        // The toplist model receives the data before ConsumeToplistUpEvent fires, so listeners of
        // that event can already read it.
        PluginMM.toplist.model.SetToplistData(toplist_data);

        if (null != ConsumeToplistUpEvent)
        {
            ConsumeToplistUpEvent();
        }
    }

    /* 我的累充元宝数 */
    private void RecvCTopMyTotalGold(object obj)
    {
        PackOpeActivity.B2C_OPE_ACTIVITY_CTOP_MY_TOTAL_GOLD msg =
            obj as PackOpeActivity.B2C_OPE_ACTIVITY_CTOP_MY_TOTAL_GOLD;

        // Stores the total first, then notifies listeners.
        ctop_my_total_cgold = msg.ctop_my_total;

        if (CTopMyTotalCGoldUpEvent != null)
        {
            CTopMyTotalCGoldUpEvent();
        }
    }


    #endregion




    #region 代金券充值活动进度

    private void RecvProcess(object obj)
    {
        PackOpeActivity.B2C_OPE_ACTIVITY_GET_PROCESS msg = obj as PackOpeActivity.B2C_OPE_ACTIVITY_GET_PROCESS;

        _voucher_process_uptime = (int)msg.voucher_process_uptime;

        _consume_process_uptime = (int)msg.consume_process_uptime;


        // 代金券充值活动（充值次数有限）
        do
        {
            voucher_process_dic.Clear();

            // A null list leaves the dictionary cleared but empty. The break exits the
            // do/while(false) block.
            if (msg.ch_voucher_totals == null) break;

            for (int i = 0; i < msg.ch_voucher_totals.Count; i++)
            {
                PackOpeActivity.ChOpeActVoucherTotal item = msg.ch_voucher_totals[i];
                // Keyed by activity_item_id. Add throws on a repeated id within one message.
                voucher_process_dic.Add(item.activity_item_id, item);
            }

        }
        while (false);


        // 消费累充活动（充值次数有限）
        do
        {
            consume_process_dic.Clear();

            if (msg.ch_consume_totals == null) break;

            for (int i = 0; i < msg.ch_consume_totals.Count; i++)
            {
                PackOpeActivity.ChOpeActConsumeTotal item = msg.ch_consume_totals[i];
                consume_process_dic.Add(item.activity_item_id, item);
            }

        }
        while (false);

    }



    private void RecvProcess2(object obj)
    {
        PackOpeActivity.B2C_OPE_ACTIVITY_GET_PROCESS2 msg = obj as PackOpeActivity.B2C_OPE_ACTIVITY_GET_PROCESS2;

        // 召唤贵宾次数
        do
        {
            call_player_vips_dic.Clear();

            if (msg.call_player_vips == null) break;

            // For each value v, adds one to every key from 0 to v, so the entry for key k counts
            // the values that are at least k. For example, [2,0] gives {0:2, 1:1, 2:1}. A negative
            // value adds nothing.
            foreach (int v in msg.call_player_vips)
            {
                for (int i = 0; i <= v; i++)
                {
                    if (call_player_vips_dic.ContainsKey(i))
                    {
                        call_player_vips_dic[i] = call_player_vips_dic[i] + 1;
                    }
                    else
                    {
                        call_player_vips_dic[i] = 1;
                    }
                }
            }
        }
        while (false);
    }

    #endregion


    #region 活跃达成信息

    private void RecvInActReachInfo(object obj)
    {
        PackOpeActivity.M2C_OPE_ACTIVITY_IN_REACH_INFO msg = obj as PackOpeActivity.M2C_OPE_ACTIVITY_IN_REACH_INFO;

        do
        {
            inact_reach_uptimes_dic.Clear();

            if (null == msg.reach_uptimes) break;

            // Keys and values are converted with Convert.ToInt32. A later key that converts to the
            // same id overwrites the earlier one through the indexer.
            foreach (DictionaryEntry de in msg.reach_uptimes)
            {
                int id = Convert.ToInt32(de.Key);
                int uptime = Convert.ToInt32(de.Value);

                inact_reach_uptimes_dic[id] = uptime;
            }
        }
        while (false);


        do
        {
            inact_reach_infos_dic.Clear();

            if (null == msg.reach_infos) break;

            foreach (DictionaryEntry de in msg.reach_infos)
            {
                int id = Convert.ToInt32(de.Key);
                int count = Convert.ToInt32(de.Value);

                inact_reach_infos_dic[id] = count;
            }
        }
        while (false);

        if (null != InActReachInfoUpdate)
        {
            InActReachInfoUpdate();
        }
    }

    private void RecvInActReachInfoUp(object obj)
    {
        PackOpeActivity.M2C_OPE_ACTIVITY_IN_REACH_INFO_UP msg = obj as PackOpeActivity.M2C_OPE_ACTIVITY_IN_REACH_INFO_UP;

        int item_id = msg.act_item_id;

        // 更改进度
        inact_reach_infos_dic[item_id] = (int)msg.reach_num;
        // Patches one item only: it sets its count and stamps it with the current server time in
        // seconds. All other items stay as they were.
        inact_reach_uptimes_dic[item_id] = TimeUtils.GetServerTimeSec();


        if (InActReachInfoUpdate != null)
        {
            InActReachInfoUpdate();
        }
    }

    #endregion


    #region 聊天-等级达成限时活动开启

    private void RecvChUpLevOpeActOpen(object obj)
    {
        PackOpeActivity.B2C_OPE_ACTIVITY_CH_UPLEV_ACT_OPENED msg = obj as PackOpeActivity.B2C_OPE_ACTIVITY_CH_UPLEV_ACT_OPENED;
        

        // 强制刷新
        _ope_act_base_data_uptime = -1;

        // 强制刷新
        _ope_act_menus_uptime = -1;

        
        // The listener gets the activity item id as an int, after both update times above have
        // been reset to -1.
        if (null != ChUpLevOpeActOpenEvent)
        {
            ChUpLevOpeActOpenEvent((int)msg.act_item_id);
        }
    }

    #endregion

    #region 活动语言包


    private void RecvLangPack(bool ok, Hashtable lang_pack)
    {
        // On failure nothing is stored and no event fires.
        if (!ok)
        {
            return;
        }
        _lang_pack = lang_pack;
        // The update time is read from a fixed key of the received table and converted to int.
        _lang_pack_uptime = Convert.ToInt32(lang_pack[82230]);

        // Titles and intros are refreshed before the events below, so listeners see the new text.
        UpdateTitleIntroByLangPack();

        if (OpeActLangPackUpEvent != null)
        {
            OpeActLangPackUpEvent();
        }

        // Both the language-pack event and the menus event fire, in that order.
        if (OpeActMenusUpEvent != null)
        {
            OpeActMenusUpEvent();
        }
    }


    #endregion
}
