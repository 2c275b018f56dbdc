/*
 * Keeps the operation-activity menus' red flags current and answers how many times the player can
 * join each activity item. OnAppInit subscribes handlers to model and role events. After the first
 * scene entry, a coroutine requests the toplist and all activity data if none has been requested
 * yet, and the resulting events rerun AddDelOpeActCommRedFlag. That method walks every item in
 * model.ope_act_item_bases_dic, asks GetEnJoinTimes for each, and pushes per-activity and per-day
 * flags to the menu, the left panel and the UI. The same join count drives item selection by sort
 * and the prerequisite checks, while the remaining members resolve profession reward equipment,
 * open reward panels and store menu-to-item ids in the model.
 */
using System;
using System.Collections;
using System.Collections.Generic;

class OpeActivityCommControl : Control
{
    /// <summary>
    /// Shared state for every method here: item bases, the player's per-item records, server join
    /// counts, toplists and the menu-to-item maps.
    /// </summary>
    public OpeActivityCommModel model;
    //----- preview reward panel begin
    public VTopRewardPreviewPanel vtop_reward_preview_panel;
    /// <summary>
    /// Created on the first ShowCTopRewardPreviewPanel call and reused afterwards, with its
    /// activity_base replaced on each show.
    /// </summary>
    public CTopRewardPreviewPanel ctop_reward_preview_panel;
    //----- preview reward panel end

    //----- opeRewardListPanel begin
    opeGetpetRewardPanel m_opeRewardPanel;

    //----- opeRewardListPanel end

    public override void OnAppInit()
    {
        // The toplist handler recomputes only the vtop activity's flags, and the expire-reward
        // update and fetch events share one handler for that single flag. All other events here
        // recompute the flags of every activity.
        model.VoucherToplistUpEvent += VoucherToplistUpEvent;
        PluginMM.role.model.VipLevelChangeEvent += VipLevelChangeEvent;
        model.ChOpeActivityUpEvent += ChOpeActivityUpEvent;
        model.OpeActPublishFinishEvent += OpeActPublishFinishEvent;
        model.ExpireRewardsUpEvent += AddDelExpireRewardRedFlag;
        model.ExpireRewardsGetEvent += AddDelExpireRewardRedFlag;
    }

    public override void OnPostFirstEnterScene()
    {
        base.OnPostFirstEnterScene();
        // Starts the delayed data request once the first scene has been entered.
        Task.Run(DelaySendGetOpeActivityAll());
    }

    IEnumerator DelaySendGetOpeActivityAll()
    {
        yield return 5000;
        // The request is sent only if ope_act_base_data_reqtime is still -1 after the wait, so
        // data requested during the delay is not requested twice.
        if (model.ope_act_base_data_reqtime == -1)
        {
            model.SendGetVoucherToplist();
            model.SendGetOpeActivityAll();
        }
    }

    void OpeActPublishFinishEvent()
    {

        AddDelOpeActCommRedFlag();
    }

    void ChOpeActivityUpEvent()
    {
        AddDelOpeActCommRedFlag();
    }

    void VoucherToplistUpEvent()
    {
        // Limiting to vtop_ope_act_id means flags of other activities are not written at all, so
        // they keep whatever they showed before.
        AddDelOpeActCommRedFlag(model.vtop_ope_act_id);
    }

    void VipLevelChangeEvent()
    {
        AddDelOpeActCommRedFlag();
    }

    /// <summary>
    /// True only when the fund sort has at least one reward base and every base has a player record
    /// whose status is ALREADY_FETCH. An empty base list gives false, and a missing record counts
    /// as not fetched. For example, with three bases where the second has no record, the loop stops
    /// at i = 1 and returns false.
    /// </summary>
    public bool IsFetchFinishedFund()
    {
        RewardSpecialControl reward_special = PluginMM.reward_special;
        Dictionary<int, Dictionary<int, entity.ChRewardSpecial>> dic = reward_special.model.RewardsDic;
        int sort_id = entity.RewardSpecialDefs.REWARD_SPECIAL_SORT_FUND;
        List<entity.RewardSpecialBase> reward_special_list_type = RewardSpecialUtils.GetRewardSpecialBasesBySort(sort_id);
        if (reward_special_list_type.Count == 0) return false;
        bool isFinished = true;
        for (var i = 0; i < reward_special_list_type.Count; i++)
        {
            entity.RewardSpecialBase reward_special_base = reward_special_list_type[i];
            int id = reward_special_base.id;

            entity.ChRewardSpecial reward_special_ch = null;
            if (dic.ContainsKey(sort_id))
            {
                if (dic[sort_id].ContainsKey(id))
                {
                    reward_special_ch = dic[sort_id][id];
                }
            }

            bool reward_special_ch_isok = reward_special_ch != null ? reward_special_ch.status == entity.RewardSpecialDefs.REWARD_SPECIAL_STATUS_ALREADY_FETCH : false;

            if (!reward_special_ch_isok)
            {
                isFinished = false;
                break;
            }

            if (i == (reward_special_list_type.Count - 1))
            {
                isFinished = true;
            }
        }

        return isFinished;
    }

    public bool IsOpenFundTab()
    {
        // The fund tab shows only while the feature is open and at least one fund reward is still
        // unfetched.
        bool isOpen = PluginMM.func_open.IsFuncOpen(FuncOpen.TreeFund);
        return isOpen && !IsFetchFinishedFund();
    }

    bool IsHasRedFlagSpecial(entity.OpeActivityItem act_item_base)
    {
        int special_id = act_item_base.exchange_special_cond_sort_id;
        int sort_id = act_item_base.activity_item_sort_id;

        // Only special-condition items with sub sort 45 or 48 can raise this extra flag; all
        // others return false.
        if (sort_id != entity.OpeActivityItemDefs.ACTIVITY_ITEM_SORT_ID_FOR_SPECIAL_CONDITION || (special_id != 45 && special_id != 48)) return false;

        PackOpeActivity.ChOpeActivityItem ch_act = model.ch_act_items_dic.ContainsKey(act_item_base.id) ? model.ch_act_items_dic[act_item_base.id] : null;
        
        // Flags the item while the player has no record for it or has joined zero times.
        return ch_act == null || ch_act.join_times <= 0;
    }

    /// <summary>
    /// Returns true when the item has no prerequisite, or when the prerequisite has no player
    /// record or no base data, so missing data never blocks an item.
    /// </summary>
    public bool IsPreActItemJoinFinish(entity.OpeActivityItem activity_item)
    {
        int pre_act_item_id = activity_item.pre_act_item_id;

        if (pre_act_item_id <= 0) return true;

        if (!model.ch_act_items_dic.ContainsKey(pre_act_item_id)) return true;

        if (!model.ope_act_item_bases_dic.ContainsKey(pre_act_item_id)) return true;

        PackOpeActivity.ChOpeActivityItem pre_ch_act = model.ch_act_items_dic[pre_act_item_id];
        entity.OpeActivityItem pre_act_item = model.ope_act_item_bases_dic[pre_act_item_id];

        int pre_joins = GetEnJoinTimes(pre_act_item_id);

        // A prerequisite that can still be joined keeps this item blocked.
        if (pre_joins > 0) return false;

        // Otherwise the prerequisite counts as finished only when it was joined at least
        // act_exh_times times and more than zero. For example, with act_exh_times 3, two joins and
        // nothing joinable, this returns false.
        return pre_ch_act.join_times > 0 && pre_ch_act.join_times >= pre_act_item.act_exh_times;
    }

    /// <summary>
    /// Passing 0 recomputes every activity, and any other value restricts the pass to items of that
    /// activity id. Activities that never enter ope_red_flag_dic keep their current flags.
    /// </summary>
    public void AddDelOpeActCommRedFlag(int limit_activity_id = 0)
    {
        Dictionary<int, bool> ope_red_flag_dic = new Dictionary<int, bool>();
        Dictionary<int, bool> eday_red_flag_dic = new Dictionary<int, bool>();

        int now = TimeUtils.GetServerTimeSec();
        foreach (int etype in model.ope_act_item_bases_dic.Keys)
        {
            entity.OpeActivityItem ope_act_item = model.ope_act_item_bases_dic[etype];

            int ope_activity_id = ope_act_item.activity_id;

            if (limit_activity_id != 0 && ope_activity_id != limit_activity_id)
                continue;

            // Items with these two special sub sorts are skipped entirely and add nothing to any
            // activity or day flag.
            if (ope_act_item.activity_item_sort_id == entity.OpeActivityItemDefs.ACTIVITY_ITEM_SORT_ID_FOR_SPECIAL_CONDITION
                && (ope_act_item.exchange_special_cond_sort_id == 49 || ope_act_item.exchange_special_cond_sort_id == 66))
                continue;

            // The base flag is whether the item can be joined at least once now.
            bool red_flag = GetEnJoinTimes(etype) > 0;

            // For these two special sub sorts, inside the open voucher window (both bounds
            // exclusive), a free hit or pray whose next date has arrived also raises the flag. A
            // null log only writes an error and leaves the flag as it was.
            if (ope_act_item.activity_item_sort_id == entity.OpeActivityItemDefs.ACTIVITY_ITEM_SORT_ID_FOR_SPECIAL_CONDITION && ope_act_item.exchange_special_cond_sort_id == 14)
            {
                now = TimeUtils.GetServerTimeSec();
                if (ope_act_item.c__voucher_stime < now && now < ope_act_item.c__voucher_etime)
                {
                    PackPetRefresh.HitLog hit_log = PluginMM.getPet.model.GoldEggInfo;
                    if (hit_log == null)
                    {
                        Log.LogError("gold egg info is null");
                    }
                    else if (hit_log.next_free_hit_date.Value - TimeUtils.GetServerTimeSec() <= 0)
                    {
                        red_flag = true;
                    }
                }
            }

            if (ope_act_item.activity_item_sort_id == entity.OpeActivityItemDefs.ACTIVITY_ITEM_SORT_ID_FOR_SPECIAL_CONDITION && ope_act_item.exchange_special_cond_sort_id == 16)
            {
                now = TimeUtils.GetServerTimeSec();
                if (ope_act_item.c__voucher_stime < now && now < ope_act_item.c__voucher_etime)
                {
                    PackRedGodd.RedGoddLog godd_log = PluginMM.redgoddess.model.getLog;
                    if (godd_log == null)
                    {
                        Log.LogError("red goddess log is null");
                    }
                    else if (godd_log.next_free_pray_date - TimeUtils.GetServerTimeSec() <= 0)
                    {
                        red_flag = true;
                    }
                }
            }

            // These two overrides clear every flag set above, including the free-hit one, but run
            // before IsHasRedFlagSpecial is ORed in, so that special flag can still light the
            // activity.
            if (ope_act_item.is_no_redflag == 1)
                red_flag = false;

            if (ope_act_item.pre_act_item_id > 0 && !IsPreActItemJoinFinish(ope_act_item))
                red_flag = false;

            // Acts as an OR across an activity's items: a true entry is never overwritten, and a
            // false one can be replaced. For example, items A false, B true, C false leave the
            // activity true.
            if (!(ope_red_flag_dic.ContainsKey(ope_activity_id) && ope_red_flag_dic[ope_activity_id]))
            {
                bool red_flag_special = IsHasRedFlagSpecial(ope_act_item);
                ope_red_flag_dic[ope_activity_id] = red_flag || red_flag_special;
            }

            // Day flags use red_flag without the special flag. The indexer requires the activity
            // to exist in ope_act_bases_dic, or a KeyNotFoundException is thrown.
            if (model.eday7_ope_act_ids.Contains(ope_activity_id))
            {
                entity.OpeActivity ope_activity_base = model.ope_act_bases_dic[ope_activity_id];

                // Day number counted from the activity start. For example, an item starting 90000
                // seconds after its activity gives 90000 / 86400 = 1, plus 1, so day 2.
                int day = (ope_act_item.c__stime_sec - ope_activity_base.c__stime_sec) / 86400 + 1;

                // Same OR rule per day: any flagged item on a day keeps that day flagged.
                if (!(eday_red_flag_dic.ContainsKey(day) && eday_red_flag_dic[day]))
                {
                    eday_red_flag_dic[day] = red_flag;
                }
            }
        }

        foreach (int ope_activity_id in ope_red_flag_dic.Keys)
        {
            // Each activity's result goes both to the model's menu flag and to the left list of
            // OpeActivityPanel.
            PluginMM.ope_act_comm.model.SetMenuRedFlag(ope_activity_id, ope_red_flag_dic[ope_activity_id]);
            OpeActivityPanel.AddLeftFlags(ope_activity_id, ope_red_flag_dic[ope_activity_id]);
        }

        foreach (int day in eday_red_flag_dic.Keys)
        {
            // A true day adds the flag named "openstarlayout " plus the day at offset -14, -19,
            // and a false day removes it.
            if (eday_red_flag_dic[day] == true)
            {
                mygui2.UILogic.AddFlag("openstarlayout " + day, default(mygui2.FlagType), null, false, -14f, -19f);
            }
            else
            {
                mygui2.UILogic.RemoveFlag("openstarlayout " + day);
            }
        }
    }

    void AddDelExpireRewardRedFlag()
    {
        // The expire-reward activity is flagged while any expired item reward is waiting.
        bool red_flag = PluginMM.ope_act_comm.model.expire_actitem_rewards.Count > 0;
        int ope_activity_id = PluginMM.opeActivity.model.getopeid(entity.OpeActiveDefs.OPE_ACTIVE_ID_EXPIRE_REWARD);

        PluginMM.ope_act_comm.model.SetMenuRedFlag(ope_activity_id, red_flag);  //显示在左边活动菜单列表
        OpeActivityPanel.AddLeftFlags(ope_activity_id, red_flag);
    }

    /// <summary>
    /// Returns how many times the item can be joined now, where the result is a count or a 0/1
    /// answer depending on the branch. An unknown id logs an error and returns 0, as do a VIP level
    /// below vip_limit and an item with no reward sort.
    /// </summary>
    public int GetEnJoinTimes(int act_item_id)
    {
        if (!model.ope_act_item_bases_dic.ContainsKey(act_item_id))
        {
            Log.LogError("act item not found, id:{0}", act_item_id);
            return 0;
        }

        entity.OpeActivityItem act = model.ope_act_item_bases_dic[act_item_id];

        int activity_item_sort_id = act.activity_item_sort_id;
        int exchange_cond_sort_id = act.exchange_cond_sort_id;
        int exchange_type = act.exchange_special_cond_sort_id;
        int limit_max = act.special_limit_max;
        int limit_min = act.special_limit_min;

        var myself = PluginMM.role.model.role;
        int limit_num = 0;

        if (act.vip_limit > myself.vip) return 0;

        if (act.exchange_reward_sort_id == 0) return 0;

        if (activity_item_sort_id == entity.OpeActivityItemDefs.ACTIVITY_ITEM_SORT_ID_FOR_NORMAL_EXCHNAGE)
        {
            // Condition 1 takes the smallest number of affordable exchanges over every required
            // equip and every positive silver, shouhun and gold cost, with -1 meaning no cost seen
            // yet. For example, needing 2 of an equip with 7 owned gives 3, and a silver cost of
            // 100 with 250 owned gives 2, so times is 2.
            if (exchange_cond_sort_id == 1)
            {
                var mypack = PluginMM.packageControl.model;
                string[] arr1 = StringUtils.SplitArgs(act.need_equip_ids, ',');
                // The id and count lists are read in parallel by index, so they must have the same
                // length.
                string[] arr2 = StringUtils.SplitArgs(act.need_equip_nums, ',');

                int times = -1;
                for (var i = 0; i < arr1.Length; i++)
                {
                    int equip_id = Convert.ToInt32(arr1[i]);
                    int equip_num_need = Convert.ToInt32(arr2[i]);
                    int equip_num = mypack.GetEquipNumberByID(equip_id, false);
                    int equip_times = equip_num / equip_num_need;
                    if (times == -1 || equip_times < times)
                        times = equip_times;
                }

                if (act.ext_value1 > 0)
                {
                    int silver_times = myself.silver / act.ext_value1;
                    if (times == -1 || silver_times < times)
                        times = silver_times;
                }

                if (act.ext_value2 > 0)
                {
                    int spirit_times = myself.shouhun / act.ext_value2;
                    if (times == -1 || spirit_times < times)
                        times = spirit_times;
                }

                if (act.ext_value3 > 0)
                {
                    // When ext_value4 is "no_game_gold", game_gold is subtracted from the gold
                    // that may be spent.
                    int gameUseGold = act.ext_value4.Trim() == "no_game_gold"
                        ? myself.gold - myself.game_gold
                        : myself.gold;

                    int gold_times = gameUseGold / act.ext_value3;
                    if (times == -1 || gold_times < times)
                        times = gold_times;
                }

                // With no equip or cost configured, the count falls back to 0.
                if (times == -1)
                    times = 0;

                PackOpeActivity.ChOpeActivityItem ch_act = model.ch_act_items_dic.ContainsKey(act.id) ? model.ch_act_items_dic[act.id] : null;

                // CheckJoinCond gets the affordable count plus the joins already made and, if it
                // passes, its out limit_num becomes the result.
                return model.CheckJoinCond(act, times + (ch_act != null ? ch_act.join_times : 0), out limit_num) ? limit_num : 0;
            }

            // Conditions 5 and 6 are checked against act_exh_times instead of anything the player
            // owns.
            if (exchange_cond_sort_id == 5 || exchange_cond_sort_id == 6)
            {
                return model.CheckJoinCond(act, act.act_exh_times, out limit_num) ? limit_num : 0;
            }

            // Any other normal condition uses the server-sent join count, or 0 when the server
            // sent none.
            return model.en_join_times_dic.ContainsKey(act_item_id) ? model.en_join_times_dic[act_item_id] : 0;
        }

        if (activity_item_sort_id != entity.OpeActivityItemDefs.ACTIVITY_ITEM_SORT_ID_FOR_SPECIAL_CONDITION)
        {
            return model.en_join_times_dic.ContainsKey(act_item_id) ? model.en_join_times_dic[act_item_id] : 0;
        }

        // Special-condition items must first pass CheckJoinCond against eday_exh_times.
        if (!model.CheckJoinCond(act, act.eday_exh_times, out limit_num))
            return 0;

        // After the reach end time only claiming is left, which returns 1 when the player's record
        // has state 1 and no joins yet.
        if (act.c__reach_etime_sec > 0 && act.c__reach_etime_sec < TimeUtils.GetServerTimeSec())
        {
            PackOpeActivity.ChOpeActivityItem ch_act = model.ch_act_items_dic.ContainsKey(act.id) ? model.ch_act_items_dic[act.id] : null;

            return ch_act != null && ch_act.state == 1 && ch_act.join_times == 0 ? 1 : 0;
        }

        // Most cases return 1 when a player stat lies in [limit_min, limit_max] inclusive, or when
        // the count of things at level ext_value2 reaches ext_value1.
        switch (exchange_type)
        {
            case 22:
                return myself.fight_capacity >= limit_min && myself.fight_capacity <= limit_max ? 1 : 0;
            case 1:
                return myself.level >= limit_min && myself.level <= limit_max ? 1 : 0;
            case 35:
                return myself.vip >= limit_min && myself.vip <= limit_max ? 1 : 0;
            case 21:
                {
                    int jewel_total = PluginMM.equipBarControl.GetJewelTotalLevel();
                    return jewel_total >= limit_min && jewel_total <= limit_max ? 1 : 0;
                }
            case 41:
                return PluginMM.equipBarControl.GetJewelLevReachNum(act.ext_value2) >= act.ext_value1 ? 1 : 0;
            case 12:
                {
                    // Toplist cases 12 and 15 pay only after the voucher end time has passed and
                    // the player appears in the list. Case 12 is keyed by player_id and checked
                    // against the limits, while case 15 is keyed by id and checked against
                    // ext_value1..ext_value2.
                    if (act.c__voucher_etime >= TimeUtils.GetServerTimeSec() || !model.voucher_toplist_dic.ContainsKey(myself.player_id))
                        return 0;

                    PackOpeActivity.VoucherTopMember voucher_top = model.voucher_toplist_dic[myself.player_id];
                    return voucher_top.rank >= limit_min && voucher_top.rank <= limit_max ? 1 : 0;
                }
            case 15:
                {
                    if (act.c__voucher_etime >= TimeUtils.GetServerTimeSec() || !model.consume_toplist_dic.ContainsKey((long)myself.id))
                        return 0;

                    PackOpeActivity.ConsumeTopMember consume_top = model.consume_toplist_dic[(long)myself.id];
                    return consume_top.rank >= act.ext_value1 && consume_top.rank <= act.ext_value2 ? 1 : 0;
                }
            case 33:
                return PluginMM.pet.model.getPetNumByMinAptitude(act.ext_value2) >= act.ext_value1 ? 1 : 0;
            case 36:
                return PluginMM.pet.model.getPetNumByMinStar(act.ext_value2, 10) >= act.ext_value1 ? 1 : 0;
            case 43:
                return PluginMM.pet.model.getPetNumByMinStar(act.ext_value2, 7) >= act.ext_value1 ? 1 : 0;
            case 37:
                return PluginMM.pet.model.getPetNumByMinFightCapacity(act.ext_value2) >= act.ext_value1 ? 1 : 0;
            case 38:
                {
                    int chaos_num = PluginMM.equipBarControl.model.GetChaosNumByMinQuality(7);
                    return chaos_num >= limit_min && chaos_num <= limit_max ? 1 : 0;
                }
            case 39:
                {
                    int chaos_num = PluginMM.equipBarControl.model.GetChaosNumByMinQuality(5);
                    return chaos_num >= limit_min && chaos_num <= limit_max ? 1 : 0;
                }
            case 40:
                return 0;
            case 13:
                {
                    entity.ChHorse horse = PluginMM.zuoqi.model.ChHorseInfoData;
                    // A horse id of 0 or less returns 0, and any positive id must exist in
                    // DB.HorseBaseMap.
                    if (horse.id <= 0)
                        return 0;

                    entity.HorseBase horse_base = DB.HorseBaseMap[horse.id];
                    int evolve_lay = horse_base.evolve_lay_id;
                    return evolve_lay < limit_min || evolve_lay > limit_max ? 0 : 1;
                }
            case 42:
                {
                    int total_star = PluginMM.tollgate.GetChaptersTotalStar();
                    return total_star >= limit_min && total_star <= limit_max ? 1 : 0;
                }
            case 44:
                {
                    int chaos_total = PluginMM.pet.model.chaos_num_total;
                    return chaos_total >= limit_min && chaos_total <= limit_max ? 1 : 0;
                }
            case 45:
                return BuilderConfig.vercode >= act.ext_value1 ? 1 : 0;
            case 46:
                return PluginMM.petEquipControl.model.GetDressBaowuNumByQuality(act.ext_value2) >= act.ext_value1 ? 1 : 0;
            case 48:
                return PluginMM.opeActivity.getHelpGuidStatus() ? 1 : 0;
            case 14:
                {
                    int rank = PluginMM.getPet.model.goldegg_myrank;
                    if (act.c__voucher_etime >= TimeUtils.GetServerTimeSec())
                        return 0;

                    // When the upper bound exceeds 999 and the score reaches the model's
                    // threshold, the rank is treated as 999. For example, with bounds 101..1000,
                    // rank 1500 and an enough score, rank becomes 999 and the result is 1.
                    if (limit_max > 999 && PluginMM.getPet.model.goldegg_myscore >= PluginMM.getPet.model.rank_score)
                        rank = 999;

                    return rank >= limit_min && rank <= limit_max ? 1 : 0;
                }
            case 16:
                {
                    int rank = PluginMM.redgoddess.model.my_rank;
                    if (act.c__voucher_etime >= TimeUtils.GetServerTimeSec())
                        return 0;

                    // Same rule as case 14, using the red goddess rank, score and baodi_score.
                    if (limit_max > 999 && PluginMM.redgoddess.model.my_score >= PluginMM.redgoddess.model.baodi_score)
                        rank = 999;

                    return rank >= limit_min && rank <= limit_max ? 1 : 0;
                }
            case 59:
                return 0;
            case 65:
                // Returns 1 once the activity's link is in clicked_act_link_dic.
                return model.clicked_act_link_dic.ContainsKey(act.activity_id) ? 1 : 0;
            default:
                // Unlisted special sub sorts use the server-sent join count.
                return model.en_join_times_dic.ContainsKey(act_item_id) ? model.en_join_times_dic[act_item_id] : 0;
        }
    }

    /// <summary>
    /// Finds an item matching the sort and sub sort, which is compared with exchange_cond_sort_id
    /// for normal items and exchange_special_cond_sort_id for special ones, skipping items that
    /// fail CheckExpire. A voucher item whose voucher end lies after its start plus 1 and has
    /// already passed is returned at once if joinable, and skipped if not. Otherwise the last other
    /// match is kept. The optional dictionary supplies only the keys, and each key is looked up in
    /// model.ope_act_item_bases_dic.
    /// </summary>
    public entity.OpeActivityItem GetOpeActItemBySortId(int activity_item_sort_id, int sub_sort_id, Dictionary<int, entity.OpeActivityItem> xianshi_gift_actitems = null)
    {
       
        entity.OpeActivityItem ret = null;
        var serve_now = TimeUtils.GetServerTimeSec();
        var _ope_act_item_bases_dic = xianshi_gift_actitems == null ? model.ope_act_item_bases_dic : xianshi_gift_actitems;
        foreach (int etype in _ope_act_item_bases_dic.Keys)
        {
            entity.OpeActivityItem ope_act_item = model.ope_act_item_bases_dic[etype];
            if (ope_act_item.activity_item_sort_id == activity_item_sort_id &&
                (activity_item_sort_id == entity.OpeActivityItemDefs.ACTIVITY_ITEM_SORT_ID_FOR_NORMAL_EXCHNAGE && ope_act_item.exchange_cond_sort_id == sub_sort_id ||
                 activity_item_sort_id == entity.OpeActivityItemDefs.ACTIVITY_ITEM_SORT_ID_FOR_SPECIAL_CONDITION && ope_act_item.exchange_special_cond_sort_id == sub_sort_id))
            {
                if (!model.CheckExpire(ope_act_item, false, false))
                    continue;
              //活动项的预告时间不再预告活动项开始时间和结束时间之间  优先获取该活动项
                if (model.IsVoucherOpeAct(ope_act_item) && ope_act_item.c__voucher_etime > ope_act_item.c__stime_sec + 1 && ope_act_item.c__voucher_etime < serve_now) //当大于0时为证明有预支付时间
                {
                    if (GetEnJoinTimes(ope_act_item.id) > 0)
                        return ope_act_item;
                }
                else
                {
                    ret = ope_act_item;

                }

                
               
            }
        }
        // Reached only when no joinable finished-voucher item was found, so those take priority
        // over the kept match.
        return ret;//这样确保上面优先级高
    }
    /// <summary>
    /// Same filter as GetOpeActItemBySortId, but it collects every match in key order instead of
    /// choosing one.
    /// </summary>
    public List<entity.OpeActivityItem> GetOpeActItemsBySortId(int activity_item_sort_id, int sub_sort_id, Dictionary<int, entity.OpeActivityItem> xianshi_gift_actitems = null) 
    {
        List<entity.OpeActivityItem> ret = new List<entity.OpeActivityItem>();
        var serve_now = TimeUtils.GetServerTimeSec();
        var _ope_act_item_bases_dic = xianshi_gift_actitems == null ? model.ope_act_item_bases_dic : xianshi_gift_actitems;
        foreach (int etype in _ope_act_item_bases_dic.Keys)
        {
            entity.OpeActivityItem ope_act_item = model.ope_act_item_bases_dic[etype];
            if (ope_act_item.activity_item_sort_id == activity_item_sort_id &&
                (activity_item_sort_id == entity.OpeActivityItemDefs.ACTIVITY_ITEM_SORT_ID_FOR_NORMAL_EXCHNAGE && ope_act_item.exchange_cond_sort_id == sub_sort_id ||
                 activity_item_sort_id == entity.OpeActivityItemDefs.ACTIVITY_ITEM_SORT_ID_FOR_SPECIAL_CONDITION && ope_act_item.exchange_special_cond_sort_id == sub_sort_id))
            {
                if (!model.CheckExpire(ope_act_item, false, false))
                    continue;
                
                if (model.IsVoucherOpeAct(ope_act_item) && ope_act_item.c__voucher_etime > ope_act_item.c__stime_sec + 1 && ope_act_item.c__voucher_etime < serve_now) //当大于0时为证明有预支付时间
                {
                    if (GetEnJoinTimes(ope_act_item.id) > 0)
                        ret.Add( ope_act_item);
                }
                else
                {
                    ret.Add(ope_act_item);

                }
            }
        }
        
        return ret;
    }

    public int GetRewardEquipId(entity.OpeActivityItem act_item_base)
    {
        int reward_equip_id = 0;
        
        // Same lookup with the equip count thrown away.
        return GetRewardEquipId(act_item_base, out reward_equip_id);
    }

    /// <summary>
    /// reward_equip_ids must parse as a single integer present in DB.EquipBaseMap. Without a
    /// prof_reward_eqs3 entry that id is returned and equip_num stays 0.
    /// </summary>
    public int GetRewardEquipId(entity.OpeActivityItem act_item_base, out int equip_num)
    {
        equip_num = 0;
        int reward_equip_id = Convert.ToInt32(act_item_base.reward_equip_ids);
        entity.EquipBase equip_base = DB.EquipBaseMap[reward_equip_id];

        if (equip_base.function_value2 == null || equip_base.function_value2.ContainsKey("prof_reward_eqs3") == false)
        {
            return reward_equip_id;
        }

        object prof_rewards = equip_base.function_value2["prof_reward_eqs3"];
        Hashtable hashtable = null;
        // The table is chosen by the role's prof, as a list index for an ArrayList or as a string
        // key for a Hashtable.
        if (prof_rewards is ArrayList)
        {
            hashtable = ArrayUtils.SafeGet<Hashtable>(prof_rewards as ArrayList, PluginMM.role.model.role.prof);
        }
        else
        {
            Hashtable temp = prof_rewards as Hashtable;
            hashtable = temp[PluginMM.role.model.role.prof.ToString()] as Hashtable;
        }

        // Only the first entry is used, as its key and the stack_num of the item's first reward
        // equip. Hashtable enumeration order is unspecified, and an empty table returns 0.
        foreach (DictionaryEntry v in hashtable)
        {
            equip_num = act_item_base.c__reward_equips[0].stack_num;
            return Convert.ToInt32(v.Key);
        }

        return 0;
    }

    public void ShowVTopRewardPreviewPanel()
    {
        ShowPanel(ref vtop_reward_preview_panel, true);
    }

    public void ShowCTopRewardPreviewPanel(entity.OpeActivity activity_base)
    {
        bool is_new = ctop_reward_preview_panel == null;
        if (is_new)
        {
            ctop_reward_preview_panel = new CTopRewardPreviewPanel();
        }
        ctop_reward_preview_panel.activity_base = activity_base;
        // activity_base is set before every show, so a reused panel shows the activity passed in.
        ShowPanel(ref ctop_reward_preview_panel, true);

    }


    public void ShowOpeRewardList(entity.OpeActivityItem iteminfo)
    {
        bool is_new = m_opeRewardPanel == null;
        if (is_new)
        {
            m_opeRewardPanel = new opeGetpetRewardPanel();
        }

        m_opeRewardPanel.baseinfo = iteminfo; 
        ShowPanel(ref m_opeRewardPanel, true);


    }

    /// <summary>
    /// 设置菜单对应的开启的OpeActivityItemId
    /// </summary>
    /// <param name="menu"></param>
    /// <param name="act_item_id"></param>
    public void SetOpeActivityItemId(TopMenuType2 menu, int act_item_id)
    {
        // Overwrites any item id already stored for this menu.
        model.menu_type2act_item_id_dic[menu] = act_item_id;
    }

    public int GetOpeActivityItemId(TopMenuType2 menu)
    {
        // Returns 0 when no item is stored for the menu, and GetOpeActivityItemByMenu passes that
        // 0 on as an id.
        return model.menu_type2act_item_id_dic.ContainsKey(menu) ? model.menu_type2act_item_id_dic[menu] : 0;
    }

    /// <summary>
    /// 获取菜单正在开启的OpeActivityItem
    /// </summary>
    /// <param name="menu"></param>
    /// <returns></returns>
    public entity.OpeActivityItem GetOpeActivityItemByMenu(TopMenuType2 menu)
    {
        return PluginMM.ope_act_comm.model.GetOpeActItemById(GetOpeActivityItemId(menu));
    }

    public void SetLimitGiftOpeActivityItemId(TopMenuType2 menu, int act_item_id, bool openflag)
    {
        // The list for a menu is created on first use, so a close request leaves an empty list
        // behind.
        if (!model.limitgiftMenutyp2ActDic.ContainsKey(menu))
        {
            model.limitgiftMenutyp2ActDic[menu] = new List<int>();

        }
        // An id already in the list is not added again when opening.
        if (model.limitgiftMenutyp2ActDic[menu].Contains(act_item_id))
        {
            //保证不重复添加
            if (openflag)
            {
                return;
            }
        }

        if (openflag)
        {

            model.limitgiftMenutyp2ActDic[menu].Add(act_item_id);
        }
        else
        {

            // List.Remove drops only the first occurrence and does nothing if the id is absent.
            model.limitgiftMenutyp2ActDic[menu].Remove(act_item_id);
        }
    }
    public List<int> GetLimitGiftOpeActivityItemId(TopMenuType2 menu)
    {
        if (!model.limitgiftMenutyp2ActDic.ContainsKey(menu))
            return new List<int>();
        return model.limitgiftMenutyp2ActDic[menu];
    }
}
