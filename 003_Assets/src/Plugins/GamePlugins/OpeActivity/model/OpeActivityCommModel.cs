/*
 * Asks the server for all operation-activity data and rebuilds the local activity tables from its
 * base-data reply. The request sends the stored update stamp of each cached data set, and the
 * reply handler writes back the base-data stamp that the next request sends. On reply, the handler
 * clears the activity, sub-activity, random-reward and limited-shop tables and refills them
 * through saveActsAndItems. It then scans the sub-activities to pick a cross-server activity and
 * an open version activity, raises the matching events, and finally requests preshow data and a
 * notification check.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using entity;
using PackOpeActivity;

partial class OpeActivityCommModel : Model
{
    #region send RecvOPE_ACTIVITY_XX B2C

    /// <summary>
    /// Builds one request that carries every stored update stamp, plus the language id and a
    /// first-request flag.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendGetOpeActivityAll()
    {
        // -1表示第一次获取
        byte getall = (byte)(_ope_act_base_data_reqtime == -1 ? 1 : 0);
        // The stamp is overwritten right after the check, so only the first call made while the
        // field holds -1 sends is_first_get = 1, and every later call sends 0.
        _ope_act_base_data_reqtime = TimeUtils.GetServerTimeMs();

        C2B_OPE_ACTIVITY_GET_ALL req = new C2B_OPE_ACTIVITY_GET_ALL();
        req.activity_last_updated = _ope_act_base_data_uptime;

        req.ch_actitem_last_updated = _ch_act_items_uptime;

        req.en_join_times_last_updated = _en_join_times_uptime;

        req.fullserv_act_last_uptime = _full_serv_joined_times_uptime;

        // 凭单活动数据更新时间
        req.voucher_process_uptime = _voucher_process_uptime;

        // 消费进度活动数据更新时间
        req.consume_process_uptime = _consume_process_uptime;

        // 活动语言包更新时间
        req.lang_pack_uptime = _lang_pack_uptime;

        req.lang = BuilderConfig.lang_id;

        req.is_first_get = getall;

        req.ch_reach_ope_acts_uptime = _ch_reach_ope_acts_uptime;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPE_ACTIVITY_GET_ALL, req);
    }

    /// <summary>
    /// Expects a B2C_OPE_ACTIVITY_BASE_DATA. The four tables are fully replaced rather than merged,
    /// so an activity missing from the reply is dropped, while ch_act_items_dic is never cleared
    /// here and only gains entries.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvOpeActBaseData(object obj)
    {
        B2C_OPE_ACTIVITY_BASE_DATA msg = obj as B2C_OPE_ACTIVITY_BASE_DATA;

        // 清理原来的奖励列表
        rand_reward_equips_dic.Clear();

        // 清理原来的子活动
        ope_act_item_bases_dic.Clear();

        // 清理原来的活动
        ope_act_bases_dic.Clear();

        // 清除原来的限时商城活动
        xianshi_gift_actitems.Clear();

        // Stored so that the next SendGetOpeActivityAll sends it as activity_last_updated.
        _ope_act_base_data_uptime = msg.last_updated;

        // A null list from the server becomes an empty list, so readers of both id lists need no
        // null check.
        if (msg.eday7_ope_act_ids == null)
        {
            // 未开启登7
            eday7_ope_act_ids = new List<int>();
        }
        else
        {
            // 保存登7数据
            eday7_ope_act_ids = msg.eday7_ope_act_ids;
        }

        // 保存买增装备
        if (msg.maizeng_equip_ids == null)
        {
            maizeng_equip_ids = new List<int>();
        }
        else
        {
            maizeng_equip_ids = msg.maizeng_equip_ids;
        }

        // This must run after the clears and before the scan below, which reads the rebuilt
        // ope_act_item_bases_dic.
        saveActsAndItems(msg.ope_activitys, msg.ope_activity_items);

        #region 版本活动id处理

        int full_serv_act_id = 0;
        entity.OpeActivityItem v_act_item = null;
        int now_sec = TimeUtils.GetServerTimeSec();
        // A single pass over the sub-activities fills missing channel records and picks both the
        // cross-server activity and the version activity; when several items match, the last one
        // enumerated wins.
        foreach (int act_item_id in ope_act_item_bases_dic.Keys)
        {
            // 渠道充值档位
            if (!ch_act_items_dic.ContainsKey(act_item_id))
            {
                // A zero-count record is added for each sub-activity without one, so lookups by
                // item id always find an entry.
                PackOpeActivity.ChOpeActivityItem ch_item = new PackOpeActivity.ChOpeActivityItem();
                ch_item.activity_item_id = act_item_id;
                ch_item.join_times = 0;
                ch_item.today_join_times = 0;
                ch_item.join_last_time = 0;
                ch_act_items_dic.Add(act_item_id, ch_item);
            }

            entity.OpeActivityItem act_item = ope_act_item_bases_dic[act_item_id];
            // Item sort 1 with exchange condition 6 marks the cross-server activity; its parent
            // activity id is kept.
            if (act_item.activity_item_sort_id == 1 && act_item.exchange_cond_sort_id == 6)
            {
                full_serv_act_id = act_item.activity_id;
            }

            // 只在积分兑换中进行查找
            if (act_item.activity_item_sort_id != 2 || act_item.exchange_special_cond_sort_id != 12)
            {
                continue;
            }

            // 只取当前开启的活动
            if (act_item.c__etime_sec < now_sec || now_sec < act_item.c__stime_sec)
            {
                continue;
            }

            v_act_item = act_item;
        }

        // This is reset on every reply so an id from an earlier reply cannot survive.
        vtop_ope_act_id = 0;
        if (v_act_item != null)
        {
            vtop_ope_act_id = v_act_item.activity_id;
        }

        // 完成时刷新界面
        if (OpeActivityBaseGetEvent != null) OpeActivityBaseGetEvent();

        // 通知主界面来了一个跨服活动
        if (full_serv_act_id > 0)
        {
            entity.OpeActivity full_serv_act = ope_act_bases_dic[full_serv_act_id];
            // Id and end time are joined, for example "57|3600", and compared with the saved
            // preference; the event fires only when they differ, and this code does not write the
            // preference.
            string full_serv_info = full_serv_act_id + "|" + full_serv_act.c__etime_sec;
            if (full_serv_info != MyPlayerPrefs.GetString(MyPlayerPrefs.OpeActTag.KEY_FULL_SERV_OPE_INFO, "") && HasNewUpdateNotceEvent != null)
            {
                HasNewUpdateNotceEvent(full_serv_act);
            }
        }

        // 通知版本活动
        if (vtop_ope_act_id > 0)
        {
            entity.OpeActivity vtop_ope_act = ope_act_bases_dic[vtop_ope_act_id];
            // Same check as above for the version activity, keyed on its start time instead of its
            // end time.
            string vtop_info = vtop_ope_act_id + "|" + vtop_ope_act.c__stime_sec;
            if (vtop_info != MyPlayerPrefs.GetString(MyPlayerPrefs.OpeActTag.KEY_BASE_VTO_ACT_INFO, "") && HasNewVTopEvent != null)
            {
                HasNewVTopEvent(vtop_ope_act);
            }
        }

        // 请求一次预展示，用于更新到主界面
        PluginMM.preshowope.model.SendGetPreShowActivity();
        #endregion

        // Runs last, after every table has been rebuilt.
        PluginMM.opeActivity.CheckNotify();
    }

    /// <summary>
    /// Converts the protobuf activities and items into entities, keyed by id so a later duplicate
    /// overwrites an earlier one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void saveActsAndItems(List<PackOpeActivity.OpeActivity> ope_activitys, List<PackOpeActivity.OpeActivityItem> ope_activity_items)
    {
        // 先保存活动与子活动数据
        if (ope_activitys != null)
        {
            var OpeActivityFixBaseMap = DB.OpeActivityFixBaseMap;
            foreach (PackOpeActivity.OpeActivity act in ope_activitys)
            {
                entity.OpeActivity ope_act = new entity.OpeActivity();
                ConvertUtils.CopyProbufFields(act, ope_act);
                ope_act.intro = FormatIntro(ope_act.intro);
                ope_act_bases_dic[ope_act.id] = ope_act;

                // The fix-table intro replaces the formatted server intro only when the activity
                // is a fix activity, the table has its id, and the intro is non-empty; that
                // replacement skips FormatIntro.
                if (!IsOpeActFix(act.id) || !OpeActivityFixBaseMap.HasKey(act.id)) continue;

                string fix_intro = OpeActivityFixBaseMap[act.id].intro;
                if (!string.IsNullOrEmpty(fix_intro)) ope_act.intro = fix_intro;
            }
        }

        if (ope_activity_items != null)
        {
            var OpeActivityItemFixBaseMap = DB.OpeActivityItemFixBaseMap;
            foreach (PackOpeActivity.OpeActivityItem ope_at in ope_activity_items)
            {
                entity.OpeActivityItem ope_act_item = new entity.OpeActivityItem();
                ConvertUtils.CopyProbufFields(ope_at, ope_act_item);
                // The reward list can draw on three sources: fixed ids for reward sorts 1 and 3,
                // shown random equips for sorts 2 and 3, and fix-table equips placed at the front.
                List<EquipItem> reward_equips = new List<EquipItem>();
                // 积分兑换直接最终奖励（默认只取第1个） 1 渠道充值 3个月卡)
                if (ope_act_item.exchange_reward_sort_id == 1 || ope_act_item.exchange_reward_sort_id == 3)
                {
                    // Ids and counts are paired by position, so "101,102" with "1,5" yields equip
                    // 101 x1 and equip 102 x5.
                    string[] equip_ids = StringUtils.SplitArgs(ope_act_item.reward_equip_ids, ',');
                    string[] equip_ids_nums = StringUtils.SplitArgs(ope_act_item.reward_equip_nums, ',');
                    reward_equips = EquipUtils.EquipIdNumArr2EquipItems(equip_ids, equip_ids_nums);
                }

                // 积分兑换随机装备
                // 充值档次 3个月卡
                if (ope_act_item.exchange_reward_sort_id == 2 || ope_act_item.exchange_reward_sort_id == 3)
                {
                    // A group whose rand_equips is null is logged and skipped, and an equip is
                    // only listed when is_show is 1; hidden equips still stay in the raw groups
                    // saved below.
                    foreach (var group in ope_at.arr_rand_reward_equips)
                    {
                        if (group.rand_equips == null)
                        {
                            Log.LogError("运营活动exchange_reward_sort_id=2时，rand_equips为空, 活动item: {0}", ope_at.id);
                            continue;
                        }

                        foreach (var re in group.rand_equips)
                        {
                            if (re.is_show != 1) continue;
                            EquipItem eitem = new EquipItem();
                            eitem.equip_id = re.equip_id;
                            eitem.stack_num = re.num;
                            reward_equips.Add(eitem);
                        }
                    }
                    // This uses Add, so each item id may appear only once per reply; the table is
                    // cleared before this method runs.
                    rand_reward_equips_dic.Add(ope_at.id, ope_at.arr_rand_reward_equips);
                }
                //读fix表
                if (IsOpeActFix(ope_at.activity_id) && OpeActivityItemFixBaseMap.HasKey(ope_at.id))
                {
                    // Fix-table ext values, intro and title override the server values only when
                    // present and non-empty.
                    OpeActivityItemFixBase fixBase = OpeActivityItemFixBaseMap[ope_at.id];
                    Hashtable fixExtValue = fixBase.fix_ext_value;
                    if (fixExtValue != null) ope_act_item.fix_ext_value = fixExtValue;
                    if (!string.IsNullOrEmpty(fixBase.intro)) ope_act_item.intro = fixBase.intro;
                    if (!string.IsNullOrEmpty(fixBase.title)) ope_act_item.title = fixBase.title;
                    if (fixExtValue != null && fixExtValue.ContainsKey("reward_equips"))
                    {
                        Hashtable eqht = fixExtValue["reward_equips"] as Hashtable;
                        var equips = EquipUtils.EquipsHtArr2EquipItems(eqht);
                        // In that build the VIP_119 equip is filtered out of the fix-table
                        // rewards.
                        if (BaseApp.IsLyTw3th) equips = equips.Where(x => x.equip_id != EquipID.VIP_119).ToList();
                        // InsertRange at 0 puts fix-table rewards ahead of the server rewards.
                        if (equips != null && equips.Count > 0) reward_equips.InsertRange(0, equips);
                    }
                }

                ope_act_item.c__reward_equips = reward_equips;

                // 新增女神转盘概率字段
                ope_act_item.c__luck_goddess_confs = new List<entity.LuckGoddessConf>();
                if (ope_at.c__luck_goddess_confs != null)
                {
                    foreach (var v in ope_at.c__luck_goddess_confs)
                    {
                        entity.LuckGoddessConf lgc = new entity.LuckGoddessConf();
                        ConvertUtils.CopyProbufFields(v, lgc);
                        ope_act_item.c__luck_goddess_confs.Add(lgc);
                    }
                }

                ope_act_item.c__luck_goddess_ex_confs = new List<entity.LuckGoddessConf>();
                if (ope_at.c__luck_goddess_ex_confs != null)
                {
                    foreach (var v in ope_at.c__luck_goddess_ex_confs)
                    {
                        entity.LuckGoddessConf lgc = new entity.LuckGoddessConf();
                        ConvertUtils.CopyProbufFields(v, lgc);
                        ope_act_item.c__luck_goddess_ex_confs.Add(lgc);
                    }
                }

                // 根据子活动id保存
                ope_act_item_bases_dic[ope_act_item.id] = ope_act_item;

                // 筛选出限时商城活动
                if (ope_act_item.activity_item_sort_id == 2 && ope_act_item.exchange_special_cond_sort_id == 5)
                {
                    xianshi_gift_actitems[ope_act_item.id] = ope_act_item;
                }
            }
        }
    }
    #endregion
}
