/*
 * Drives the client side of a mineral war mode: it opens and hides the world, city, bounty and
 * enemy panels, turns player clicks into confirmation dialogs, and then calls the matching send
 * method on `model`. Most actions follow the same path. They read `model.war_info`, work out the
 * travel cost from the player's current city with a shared A* graph, and check action power. Only
 * then do they show a prompt whose callback or continuation sends the request. A per-reason notice
 * table decides when the server update stream is switched on or off.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Collections;
using entity;
internal class MineralWarControl : Control
{
    ///////////////////////////data define/////////////////////////////////////////

    public MineralWarModel model;

    private MineralWarWorldPanel _world_panel = null;
    private MineralWarCityPanel _city_panel = null;

    private MineralWarXuanshangSelectPanel m_selectxuanshangpanel;
    private MineralWarXuanshangListPanel m_xuanshanglistpanel;
    private MIneralWarEnemyListPanel m_enemylistpanel;

    /// <summary>
    /// One slot per `NoticeReason` value, indexed by the enum's integer value, so a reason outside
    /// 0..Length-1 would throw `IndexOutOfRangeException`.
    /// </summary>
    private bool[] _notice_reason_arr = new bool[Enum.GetValues(typeof(mineral_war.NoticeReason)).Length];
    /// <summary>
    /// Cached OR of every slot in `_notice_reason_arr`. `RegisterNotice` only talks to the server
    /// when this value changes.
    /// </summary>
    private bool _has_notice = false;

    public override void OnAppInit()
    {
        PluginMM.globak_pk.DisconnectEvent += OnGlobalPkDisconnect;
    }

    /// <summary>
    /// Hides both the city and world panels whenever the global PK connection drops.
    /// </summary>
    void OnGlobalPkDisconnect()
    {
        ShowPanel<MineralWarCityPanel>(ref _city_panel, false);
        ShowPanel<MineralWarWorldPanel>(ref _world_panel, false);
    }

    /// <summary>
    /// Resets the notice state locally without calling `SendStartUpdate`.
    /// </summary>
    public override void OnRestart()
    {
        Array.Clear(_notice_reason_arr, 0, _notice_reason_arr.Length);
        _has_notice = false;
    }

    /// <summary>
    /// Sets one reason's flag and sends `SendStartUpdate` only when the overall "any reason set"
    /// state flips. For example, setting A true sends true. Then setting B true sends nothing.
    /// Clearing A sends nothing, because B is still set. Clearing B sends false.
    /// </summary>
    public void RegisterNotice(mineral_war.NoticeReason reason, bool flag)
    {
        _notice_reason_arr[(int)reason] = flag;

        bool has_notice = Array.IndexOf(_notice_reason_arr, true) >= 0;
        if (_has_notice == has_notice)
            return;

        _has_notice = has_notice;
        model.SendStartUpdate(has_notice);

        // When no reason remains, the cached path graph is dropped so the next distance query
        // rebuilds it from the DB. The entry red flags are also tidied.
        if (!has_notice)
        {
            s_astar = null;
            ClearReadFlag4Entry();
        }
    }

    public void ShowWorldPanel()
    {
        ShowPanel<MineralWarWorldPanel>(ref _world_panel, true);
        PluginMM.wanfa.HideWanfaPanel();
        PluginMM.scene.PreLoadScene(90012);
    }

    /// <summary>
    /// The targets are written to static fields on `MineralWarCityPanel` before `ShowPanel`, so
    /// they are already in place when the panel is displayed.
    /// </summary>
    public void ShowCity(
        int city_id, 
        int pageid = 0,
        int minerid = 0,
        int targetmcid = 0,
        int locaitontype = 0)
    {
        Log.LogInfo("ShowCity:", city_id, pageid, minerid);
        MineralWarCityPanel.city_id = city_id;
        MineralWarCityPanel.target_pageid = pageid;
        MineralWarCityPanel.target_minerid = minerid;
        MineralWarCityPanel.cur_location = locaitontype;
        MineralWarCityPanel.target_mcid = targetmcid;
        ShowPanel<MineralWarCityPanel>(ref _city_panel, true);
    }

    public void hidecity()
    {
        ShowPanel<MineralWarCityPanel>(ref _city_panel, false);
    }
    public void FetchBox(int city_id)
    {
        var war_info = model.war_info;
        if (war_info == null)
            return;

        // Fetching in the current city sends a move cost of 0 with no prompt.
        if (war_info.my_cur_city_id == city_id)
        {
            model.SendFetchBox(city_id, 0);
            return;
        }

        var move_cost = CalculateDistance(city_id);
        // A cost of 0 or less rejects the request. This covers the -1 returned for an unreachable
        // city.
        if (move_cost <= 0)
        {
            Log.LogError("war_info is null");
            return;
        }

        if (CheckActionPower(move_cost) == false)
            return;

        var info = Lang.GetString("mineral_war_fetch_box_cost", new object[] { move_cost });
        // The box is only requested from the confirm callback, with the cost computed here.
        CommonMessagePanel.ShowYesNo(null, info, () =>
            {
                model.SendFetchBox(city_id, move_cost);
            }, null, "确定", 0);
    }

    /// <summary>
    /// Rebuilds the UI by showing the world panel first, then the city the player is currently in.
    /// </summary>
    public void RestorePanels()
    {
        if (model.war_info == null)
        {
            Log.LogError("fuck RestorePanels ERROR");
            return;
        }

        ShowWorldPanel();
        int my_page = model.war_info.my_cur_city_id;
        ShowCity(my_page, 0, 0, 0, 0);
    }

    public void ShowShop()
    {
        PluginMM.shop.ShowPanel("任务荒野", 0);
    }

    public void ShowReport()
    {
        new MineralWarLogPanel().Show();
        PluginMM.redflag.model.DelRedFlag(105, true);
    }

    public void ShowMyMineral()
    {
        var war_info = model.war_info;
        if (war_info == null)
        {
            Log.LogError("Show MyMineral Error");
            return;
        }

        // With no owned mineral, a tip is shown. Otherwise the mineral's city is looked up in
        // `MineralWarMineralMap` and opened.
        var my_mine = war_info.my_own_mineral;
        if (my_mine == null)
        {
            BaseMM.notice.ShowTip(Lang.GetString("mineral_war_no_own_mineral"), false, false);
            return;
        }

        var mineral_cfg = DB.MineralWarMineralMap[my_mine.id];
        this.ShowCity(mineral_cfg.city_id, 0, 0, 0, 0);
    }

    public void ClickMineral(mineral_war.CityInfo city, int mineral_id)
    {
        var panel = new MineralWarMineralPanel();
        panel.city = city;
        panel.mineral_id = mineral_id;
        panel.Show();
    }


    /// <summary>
    /// Validates that the mineral exists in the city and that war info is loaded, then runs the
    /// action as a coroutine through `TaskEx.RunOnce` under a fixed key.
    /// </summary>
    public void ClickMineral(mineral_war.CityInfo city, int mineral_id, mineral_war.MineralActionType action, int total_cost)
    {
        PackMineralWar.mineral info = city.FindMineral(mineral_id);
        var war_info = this.model.war_info;
        bool parse_ok = info != null && war_info != null;
        if (!parse_ok)
            return;

        TaskEx.RunOnce(_do_mineral_action(city, info, war_info, action, total_cost), "do_mineral_action");
    }

    /// <summary>
    /// Coroutine that checks power and distance, builds the action-specific prompt, and waits on
    /// each confirmation before sending. Every send comes after its wait, so it runs only once the
    /// coroutine resumes. A distance of 0 selects the "here" texts, and a positive distance selects
    /// the "move" texts.
    /// </summary>
    IEnumerator _do_mineral_action(mineral_war.CityInfo city, PackMineralWar.mineral mine,
        mineral_war.WarInfo war_info, mineral_war.MineralActionType action, int total_cost)
    {
        if (!CheckActionPower(total_cost))
            yield break;

        int dist = CalculateDistance(city.city.id);
        if (dist < 0)
            yield break;

        // The attack target is the owner's gcid, replaced by the helper's gcid when the owner has
        // a helper. It stays 0 for an unowned mineral.
        long target_cid = 0;
        if (mine.owner != null)
        {
            target_cid = mine.owner.gcid;
            if (mine.owner.helper != null)
                target_cid = mine.owner.helper.gcid;
        }

        string cost_str = HtmlUtils.SetColor(total_cost.ToString(), TextStyleId.Style501);

        if (action == mineral_war.MineralActionType.FreeZhanLin || action == mineral_war.MineralActionType.AttackZhanLine)
        {
            PackMineralWar.mineral my_mine = war_info.my_own_mineral;
            string quality_str = null;
            string time_str = null;
            if (my_mine != null)
            {
                // `days` holds the remaining seconds (end time minus server time in seconds). With
                // 10 or fewer left, the owned mineral is ignored and the plain occupy text is used
                // instead of the replace text.
                long days = my_mine.owner.end_time - TimeUtils.GetServerTimeSec();
                if (days <= 10)
                    my_mine = null;
                else
                {
                    var mineral_cfg = DB.MineralWarMineralMap[my_mine.id];
                    quality_str = Lang.GetString("mineral_quality_" + mineral_cfg.quality);
                    time_str = TimeUtils.Format_Time_By_Seconds((int)days, true);
                    quality_str = HtmlUtils.SetColor(quality_str, TextStyleId.Style501);
                    time_str = HtmlUtils.SetColor(time_str, TextStyleId.Style501);
                }
            }

            string info;
            if (my_mine == null)
            {
                if (dist <= 0)
                    info = Lang.GetString("mineral_war_zhanlin_here", new object[] { cost_str });
                else
                    info = Lang.GetString("mineral_war_zhanlin_move", new object[] { cost_str });
            }
            else
            {
                if (dist <= 0)
                    info = Lang.GetString("mineral_war_zhanlin_replace_here", new object[] { quality_str, time_str, cost_str });
                else
                    info = Lang.GetString("mineral_war_zhanlin_replace_move", new object[] { quality_str, time_str, cost_str });
            }

            yield return Task.Call(CommonMessagePanel.ConfirmContinue(info, null));

            // The free occupy sends `SendZhanLin`. The attack variant sends `SendAttack` with mode
            // 2.
            if (action == mineral_war.MineralActionType.FreeZhanLin)
                model.SendZhanLin(mine.id, dist);
            else
                model.SendAttack(mine.id, target_cid, dist, 2);
        }
        else if (action == mineral_war.MineralActionType.AttackQuZhu)
        {
            // Each prompt in this branch appears only when `total_cost` is positive. A free action
            // goes straight to the counter check.
            if (total_cost > 0)
            {
                string msg;
                if (dist <= 0)
                    msg = Lang.GetString("mineral_war_quzhu_here", new object[] { cost_str });
                else
                    msg = Lang.GetString("mineral_war_quzhu_move", new object[] { cost_str });

                yield return Task.Call(CommonMessagePanel.ConfirmContinue(msg, null));
            }

            PackCounters.counter counter = PluginMM.counter.GetCounter(73);
            if (counter != null)
            {
                // `add` is the stored count above the used count, floored at 0. For example,
                // storeup 5 and count 5 gives 0, which triggers the purchase check.
                float add = Mathf.Max((float)(counter.now_storeup_count - counter.count), 0f);
                if (add <= 0f)
                {
                    int item_id = 21011060;
                    ShopEquip shopequip = PluginMM.shop.model.GetShopEquipByid(3, item_id);
                    ChShopBuyCntObj item_buy_shopinfo = PluginMM.shop.model.GetItemShopinfoByid(3, shopequip.id);
                    int need_money_normal_buy = 0;
                    int buy_cond = ShopUtils.juadeBuyCond(shopequip, item_buy_shopinfo, out need_money_normal_buy, 0);
                    // A `buy_cond` of 0 asks the player to confirm the price of one item. Values 1
                    // and 2 show a limit tip and stop. Any other value falls through to the
                    // attack. A null counter skips this whole check.
                    if (buy_cond == 0)
                    {
                        int need_money = ShopUtils.getNeedMoney(shopequip, item_buy_shopinfo, 1);
                        var buy_msg = Lang.GetString("mineral_war_buy_caiji_count",
                            new object[] { TipsUtils.GetConsumeTips(need_money, true) });
                        yield return Task.Call(CommonMessagePanel.ConfirmContinue(buy_msg, null));
                    }
                    else if (buy_cond == 1 || buy_cond == 2)
                    {
                        BaseMM.notice.ShowTip(Lang.GetString("mineral_war_caiji_buy_limit"), false, false);
                        yield break;
                    }
                }
            }

            // Sends the attack with mode 1.
            model.SendAttack(mine.id, target_cid, dist, 1);
        }
        else if (action == mineral_war.MineralActionType.AttackLueDuo)
        {
            if (total_cost > 0)
            {
                string message;
                if (dist <= 0)
                    message = Lang.GetString("mineral_war_lueduo_here", new object[] { cost_str });
                else
                    message = Lang.GetString("mineral_war_lueduo_move", new object[] { cost_str });

                yield return Task.Call(CommonMessagePanel.ConfirmContinue(message, null));
            }

            // Sends the attack with mode 3.
            model.SendAttack(mine.id, target_cid, dist, 3);
        }
        else if (action == mineral_war.MineralActionType.YaoQinZhuZhang)
        {
            InviteHelper();
        }
        else if (action == mineral_war.MineralActionType.QuXiaoZhuZhang)
        {
            CancelHelperSelf();
        }
        else if (action == mineral_war.MineralActionType.FangQi)
        {
            FangQi();
        }
    }

    public void InviteHelper()
    {
        // The friend picker calls `_do_invite_helper` with the chosen friend, which sends a help
        // request for that friend's cid.
        PluginMM.friend.ShowFriendSelectPanel(_do_invite_helper, 1);
    }
    void _do_invite_helper(entity.FriendsData fd)
    {
        model.SendReqHelp(fd.friend_cid);
    }
    /// <summary>
    /// Does nothing unless the player owns a mineral that currently has a helper. Otherwise it
    /// confirms using the helper's nick before `SendCancelHelpSelf`.
    /// </summary>
    public void CancelHelperSelf()
    {
        var mine = model.war_info.my_own_mineral;
        string tips = null;
        if (mine == null)
            return;

        var helper = mine.owner.helper;
        if (helper == null)
            return;

        tips = Lang.GetString("mineral_war_cancel_helper_self", new object[] { helper.nick });

        CommonMessagePanel.ShowYesNo(null, tips, model.SendCancelHelpSelf, null, "", 0);
    }

    /// <summary>
    /// Abandoning needs an owned mineral, and `SendFangQi` runs only from the confirm callback.
    /// </summary>
    public void FangQi()
    {
        PackMineralWar.mineral mine = this.model.war_info.my_own_mineral;

        string tips = null;

        var cannot_fangqi = mine == null;
        if (cannot_fangqi) return;

        tips = Lang.GetString("mineral_war_fangqi_confirm");
        CommonMessagePanel.ShowYesNo(null, tips, this.model.SendFangQi, null, "", 0);
    }

    public void ShowHelpReqs()
    {
        var panel = new MineralWarReplyHelpPanel();
        panel.Show();
    }
    public void ReplyHelp(PackMineralWar.help data,bool is_help)
    {
        model.SendRepHelp(data.id, is_help);
    }
    /// <summary>
    /// Only prompts when `helped_ch` is set, naming that character in the confirmation.
    /// </summary>
    public void CancelHelp()
    {
        string tips = null;
        var ch = model.war_info.helped_ch;
        if (ch == null)
            return;
        tips = Lang.GetString("mineral_war_cancel_help", new object[] { ch.nick });
        CommonMessagePanel.ShowYesNo(null, tips, model.SendCancelHelp, null, "", 0);
    }

    public void ShowCityHelp(mineral_war.CityInfo city)
    {
        CommonHelpPanel.ShowHelp(Lang.GetString("mineral_war_city_help"), TextAnchor.UpperLeft);
    }
    /// <summary>
    /// Jumps straight to a page only when exactly one quality entry exists and its page is
    /// positive. For example, one entry with page 3 calls `QuickFindGoto(3)`. Two entries, or a
    /// single entry with no page or page 0, open the selection panel instead.
    /// </summary>
    public void QuickFindMineral(mineral_war.QuickFindData data)
    {
        List<PackMineralWar.quality_num> qa = data.info.quality_nums;
        if (qa == null || qa.Count == 0)
        {
            BaseMM.notice.ShowTip("No mineral found.", false, false);
            return;
        }

        if (qa.Count == 1)
        {
            int page_num = qa[0].page_num.HasValue ? qa[0].page_num.GetValueOrDefault() : 0;
            if (page_num > 0)
            {
                QuickFindGoto(page_num);
                return;
            }
        }

        var select_panel = new MineralWarSelectMineralPanel();
        select_panel.find_data = data;
        select_panel.Show();
    }

    /// <summary>
    /// Ignored while the city panel field is null. Page 0 shows a "no mineral" tip instead of
    /// navigating.
    /// </summary>
    public void QuickFindGoto(int page_id)
    {
        if (_city_panel == null)
            return;

        if (page_id == 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString("mineral_war_no_mineral"), false, false);
            return;
        }

        BaseMM.notice.ShowTip(Lang.GetString("mineral_war_quick_find_goto"), false, false);
        _city_panel.GotoPage(page_id);
    }

    public void MoveToCity(mineral_war.CityInfo city)
    {
        int move_dist = CalculateDistance(city.city.id);

        string city_str = null;

        string info = null;
        // Zero, meaning already in that city, and -1, meaning unreachable, both end the move with
        // an error log.
        if (move_dist <= 0)
        {
            Log.LogError("MoveToCity distance error");
            return;
        }

        var ok = CheckActionPower(move_dist);
        if (!ok)
            return;

        city_str = HtmlUtils.SetColor(move_dist.ToString(), TextStyleId.Style501);
        info = Lang.GetString("mineral_war_move_confirm", new object[] { city_str });
        CommonMessagePanel.ShowYesNo(null, info,
            () => { this.model.SendMove(city.city.id, move_dist); }, null, "", 0);
    }

    /// <summary>
    /// Shared by every instance and built lazily on first use. `RegisterNotice` sets it back to
    /// null when all notices clear.
    /// </summary>
    private static SimpleAStar s_astar = null;

    /// <summary>
    /// Returns 0 for the same city, -1 when A* finds no path, and otherwise the path cost rounded
    /// with `Mathf.RoundToInt`, which rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
    /// </summary>
    public int CalculateDistance(int start, int end)
    {
        if (start == end)
            return 0;

        if (s_astar == null)
        {
            s_astar = new SimpleAStar();
            var links = DB.MineralWarCityDistanceList;
            // Each DB link is added in both directions, so travel cost is symmetric between two
            // cities.
            foreach (var link in links)
            {
                s_astar.AddLink(link.city_1, link.city_2, link.distance);
                s_astar.AddLink(link.city_2, link.city_1, link.distance);
            }
        }

        int ret = 0;
        List<int> path;
        float cost;
        if (!s_astar.FindPath(start, end, out path, out cost))
        {
            Log.LogError("Fuck CalculateDistance {0} {1}", start, end);
            ret = -1;
        }
        else
        {
            ret = Mathf.RoundToInt(cost);
        }

        return ret;
    }

    /// <summary>
    /// Measures from the player's current city, so `model.war_info` must already be loaded.
    /// </summary>
    public int CalculateDistance(int dst_city_id)
    {
        int start = model.war_info.my_cur_city_id;
        return CalculateDistance(start, dst_city_id);
    }

    /// <summary>
    /// The entry shows a red dot if flag 103 or flag 104 is set, or if counter 72 still has
    /// remaining time.
    /// </summary>
    public bool HasRedFlg4Entry()
    {
        var has_flag = false;
        if (PluginMM.redflag.model.IsHasRedFlag(103))
            has_flag = true;
        else if (PluginMM.redflag.model.IsHasRedFlag(104))
            has_flag = true;
        else
            has_flag = PluginMM.counter.HasRemainTime(72);

        return has_flag;
    }

    /// <summary>
    /// Flag 103 is cleared once the player owns a mineral. Flag 104 is cleared when `GetValidDrops`
    /// returns null.
    /// </summary>
    void ClearReadFlag4Entry()
    {
        var info = model.war_info;
        if (info == null)
            return;

        var is_his = PluginMM.redflag.model.IsHasRedFlag(103);
        if (is_his && info.my_own_mineral != null)
        {
            PluginMM.redflag.model.DelRedFlag(103, false);
        }

        var is_has_caiji = PluginMM.redflag.model.IsHasRedFlag(104);
        if (is_has_caiji)
        {
            var drops_array = info.GetValidDrops();
            if (drops_array == null)
            {
                PluginMM.redflag.model.DelRedFlag(104, false);
            }
        }
    }

    /// <summary>
    /// When power is short, the shop check for item 21010573 is shown with the missing amount and
    /// the action is refused. For example, a cost of 8 with power 5 asks for 3. Otherwise the check
    /// passes.
    /// </summary>
    private bool CheckActionPower(int cost)
    {
        var role_info = PluginMM.role.model.role;
        int need_cost = cost - role_info.action_power;
        var can_continue = false;
        if (need_cost > 0)
        {
            PluginMM.shop.CheckShowByMoney(21010573, need_cost);
            can_continue = false;
        }
        else
            can_continue = role_info.action_power >= cost;

        return can_continue;
    }

    /// <summary>
    /// Creates the bounty select panel on first use and assigns the mineral before showing it, so
    /// the panel has its data when it opens.
    /// </summary>
    public void ShowXuanshangselectpanel(PackMineralWar.mineral info)
    {
        if (m_selectxuanshangpanel == null)
            m_selectxuanshangpanel = new MineralWarXuanshangSelectPanel();
        m_selectxuanshangpanel.info = info;
        ShowPanel<MineralWarXuanshangSelectPanel>(ref m_selectxuanshangpanel, true);
    }

    public void hidexuanshangPanel()
    {
        ShowPanel<MineralWarXuanshangSelectPanel>(ref m_selectxuanshangpanel, false);
    }
    public void showEnemyListPanel()
    {
        ShowPanel<MIneralWarEnemyListPanel>(ref m_enemylistpanel, true);
    }
    public void showxuanshangListpanel()
    {
        ShowPanel<MineralWarXuanshangListPanel>(ref m_xuanshanglistpanel, true);
    }
}
