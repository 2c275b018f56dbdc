/*
 * Drives the final-stage screen of a team tournament, drawing either a paged list of early-round
 * matches or an eight-team bracket for one zone. It gets its data from the shared best_team and
 * bt_js models. OnShow subscribes to their update events and picks the starting zone key. UpdateUI
 * then checks the current round size from GetLevelTopn and hands off to UpdatePrePanel or
 * UpdateFinalPanel. Those methods read VSInfo, a map from zone key to round size to round data,
 * and ask for missing entries through GetVSInfo. OnClick handles paging, zone switching, support,
 * spectating and result viewing from the data the draw methods attached to each widget.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using PackBestTeam;
using mygui2;

public partial class BT_juesai_logic : UILogic
{
	private partial class ClickTeamParam
	{
		/// <summary>
		/// Team id carried by team-name and result widgets in the bracket; OnClick opens a team
		/// view only when this is above zero.
		/// </summary>
		public int team_id;

		/// <summary>
		/// Built fresh for each widget in SetFinalItem, so each widget keeps its own id even when
		/// several point at the same team.
		/// </summary>
		public ClickTeamParam(int team_id)
		{
			this.team_id = team_id;
		}
	}

    /// <summary>
    /// Shared best_team model: source of the player's own team, the config with its zone list and
    /// top_n, and the config and team update events.
    /// </summary>
    private BestTeamModel _model;
    /// <summary>
    /// Zone key the screen shows. -999 means not chosen yet and blocks data requests; -1 is used
    /// when the team has no zone key, and by the synthetic entry that ShowSaiquList adds.
    /// </summary>
    private int _level_key;
    /// <summary>
    /// Scroll list of match rows in the early-round panel, filled through OnInitVSPairInfo.
    /// </summary>
    private List _vsinfo_list;
    /// <summary>
    /// Scroll list of selectable zones, filled by ShowSaiquList and cleared when a zone is picked.
    /// </summary>
    private List _saiqu_list;
    /// <summary>
    /// One-based page of the early-round match list, seven matches per page; reset to 1 on show and
    /// on zone change.
    /// </summary>
    private int _current_page;
    /// <summary>
    /// Start time of the early round on screen, cached by UpdatePrePanel before the rows are built
    /// so OnInitVSPairInfo can hide vote buttons once it has passed; 0 when no round data is
    /// loaded.
    /// </summary>
    private int _current_pre_start_time;
    /// <summary>
    /// Looks up the model and both scroll lists once; the show and hide handlers run later and rely
    /// on these references.
    /// </summary>
    protected override void OnInit()
    {
        _model = PluginMM.best_team.model;
        _vsinfo_list = FindChild<List>("Panel_return/zhengbasai/juesai_liucheng/Panel_welcome/Scroll_View", false);
        _saiqu_list = FindChild<List>("Panel_return/zhengbasai/juesai_liucheng/Panel_fuzhu/Touch_redian/Panel_view/Saiqu_scroll", false);
    }

    protected override void OnTerm()
    {
    }

    /// <summary>
    /// Resets the page and zone key on every show, so a zone picked during an earlier visit is
    /// forgotten and chosen again from the player's own team.
    /// </summary>
    protected override void OnShow()
    {
        _current_page = 1;
        _level_key = -999;
        // Subscriptions are made before the null check below, so a self-team or config update that
        // arrives later still reaches UpdateUI, which sets the zone key itself.
        PluginMM.bt_js.model.EventVSInfoUpdate += new Action(UpdateUI);
        PluginMM.best_team.model.EventRereshVsInfoUpdate += new Action(RefreshData);
        PluginMM.bt_js.model.EventRoundTopnUpdate += new Action(UpdateUI);
        _model.EventSelfTeamUpdate += new Action(UpdateUI);
        _model.EventConfigUpdate += new Action(UpdateUI);

        // When the team or config is not loaded yet, no zone key is chosen and no data is asked
        // for; the event handlers above take over once it arrives.
        bool is_null = _model.SelfTeam == null || _model.Config == null;
        if (is_null)
            return;

        // Order matters: CheckRefreshData does nothing while the key is still -999, so the key
        // must be set before the request.
        InitLevelKey();
        CheckRefreshData();
        UpdateUI();
    }

    /// <summary>
    /// Removes the same handlers added in OnShow. A freshly built Action matches the stored one
    /// because delegate equality compares target and method, so each removal detaches the earlier
    /// subscription.
    /// </summary>
    protected override void OnHide()
    {      
        PluginMM.bt_js.model.EventVSInfoUpdate -= new Action(UpdateUI);
        PluginMM.best_team.model.EventRereshVsInfoUpdate -= new Action(RefreshData);
        PluginMM.bt_js.model.EventRoundTopnUpdate -= new Action(UpdateUI);
        _model.EventSelfTeamUpdate -= new Action(UpdateUI);
        _model.EventConfigUpdate -= new Action(UpdateUI);
    }

    /// <summary>
    /// Handler for the refresh event: instead of asking at once, it starts a named task that asks
    /// after a random wait.
    /// </summary>
    void RefreshData()
    {
        StartTask("random_data_refresh", RandomRresh());
    }

    /// <summary>
    /// Yields one random integer in the range 1000 to 2999 (the int overload of Random.Range
    /// excludes its maximum) to the task runner, then re-requests the current round's data.
    /// </summary>
    IEnumerator RandomRresh()
    {
        yield return UnityEngine.Random.Range(1000, 3000);
        CheckRefreshData();
    }

    /// <summary>
    /// Asks bt_js for the match data of the current zone at its current round size. It skips the
    /// call while the zone key is still the -999 sentinel or while the config is missing.
    /// </summary>
    void CheckRefreshData()
    {
        if (_level_key == -999)
            return;
        bool is_null = (_model.Config == null);
        if (is_null)
            return;
        PluginMM.bt_js.model.GetVSInfo(_level_key, PluginMM.bt_js.model.GetLevelTopn(_level_key));
    }

    /// <summary>
    /// Sets the zone key once per show: the -999 guard means a later call keeps both the first
    /// value and any zone the player picked in OnClick.
    /// </summary>
    void InitLevelKey()
    {
        if (_level_key != -999)
            return;
        // Leaves the key at -999 when data is missing, so the next call through UpdateUI can try
        // again.
        bool is_null = _model.SelfTeam == null || _model.Config == null;
        if (is_null)
            return;
        var info = _model.SelfTeam;
        bool has_level_key = false;
        if (info.team_info != null)
        {
            var lev_key = info.team_info.level_key;
            has_level_key = lev_key.HasValue;
        }

        // A team without team_info or without a level_key falls back to -1, the key that
        // UpdatePrePanel and UpdateFinalPanel treat as "no zone" in their range text.
        if (!has_level_key)
        {
            _level_key = -1;
        }
        else
        {
            _level_key = info.team_info.level_key.Value;
        }
    }

    /// <summary>
    /// Central redraw, hooked to all five model events and called after paging and zone changes;
    /// every panel is rebuilt from model data each time.
    /// </summary>
    void UpdateUI()
    {
        // Both tips are hidden before any early return, so a redraw without data still clears
        // them.
        SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_begin_tip", false);
        SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_end_tip", false);

        // Function 177 controls the tip here and the support buttons in both panels; the tip is
        // set before the null checks, so it is correct even when nothing else draws.
        bool has_func = PluginMM.func_open.IsFuncOpen(177);
        SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/OpenDay_Tip", has_func);

        bool is_null = _model.SelfTeam == null;        
        if (is_null)
            return;

        is_null = _model.Config == null;
        if (is_null)
            return;

        // Covers the case where OnShow returned early and the team or config arrived only through
        // an update event.
        InitLevelKey();

        // Current round size for the zone; both panels use it and it is also passed to the
        // support-info request.
        var topPool = PluginMM.bt_js.model.GetLevelTopn(_level_key);

        PluginMM.best_team.model.GetSupportInfo(_level_key, topPool);

        // Round sizes of 8 or fewer show the bracket. For example, 16 gives the paged list and 8,
        // 4 or 2 give the final panel.
        bool is_final = (topPool <= 8);

        if (is_final)
        {
            UpdateFinalPanel();
        }
        else
        {
            UpdatePrePanel();
        }
    }

    /// <summary>
    /// Finds the round data for the player's own team. It uses the team's own level_key and
    /// Config.top_n rather than the zone on screen, and returns null at the first missing link:
    /// team, team_info, key, zone entry or round entry.
    /// </summary>
    PackBestTeam.best_team_round GetSelfRoundInfo()
    {
        PackBestTeam.best_team_round roundInfo=null;

        var all_round_data = PluginMM.bt_js.model.VSInfo;
        PackBestTeam.PKB2C_BEST_TEAM_GET_MY_TEAM_INFO info = _model.SelfTeam;
        if (info == null || info.team_info == null)
            return null;

        var has_level_key = info.team_info.level_key.HasValue;

        bool is_null = !has_level_key;
        if (is_null)
            return null;
        int level_key = info.team_info.level_key.Value;

        is_null = !all_round_data.ContainsKey(level_key);
        if (is_null)
            return null;

        Dictionary<int, PackBestTeam.best_team_round> levelDic  = all_round_data[level_key];
                
        is_null = !levelDic.ContainsKey(_model.Config.top_n);
        if (is_null)
            return null;
        else
            roundInfo = levelDic[_model.Config.top_n];

        return roundInfo;
    }

    /// <summary>
    /// Draws the early-round panel: support and report buttons, zone range text, page label, round
    /// start time and one page of match rows. If no data is cached for this zone and round, it asks
    /// for it.
    /// </summary>
    void UpdatePrePanel()
    {
        SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu", true);
        SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final", false);

        int level = PluginMM.bt_js.model.GetLevelTopn(_level_key);
        var info = _model.SelfTeam;

        // The player counts as placed in this round only with team_info present, a rank from 1 up
        // to the round size, and a zone key. For example, with a round size of 16, ranks 0 and 17
        // both take the unplaced branch.
        bool is_null = info.team_info == null || info.team_info.top_n <= 0 || info.team_info.top_n > level || !info.team_info.level_key.HasValue;
        if (is_null)
        {
            SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_reward_tip/Btn_look_report", false);
            SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_reward_tip/Alert_Btn_First", false);

            // On this path info was already dereferenced above, so only the team_info part can
            // make this branch true.
            is_null = info == null || info.team_info == null;
            if (is_null)
            {
                SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_last/Begin_tip_text", false);
            }
            else
            {
                SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_last/Begin_tip_text", true);
                // A rank of 0 shows the not-ranked text; any other rank, such as one larger than
                // the round size, is shown as the last rank reached.
                if (info.team_info.top_n != 0)
                    SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_last/Begin_tip_text", Lang.GetString("ui_bt_last_rank", info.team_info.top_n));
                else
                    SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_last/Begin_tip_text", Lang.GetString("ui_bt_not_in_rank"));
            }
        }
        else
        {
            SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_reward_tip/Btn_look_report", true);
            SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_reward_tip/Alert_Btn_First", true);
            SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_last/Begin_tip_text", false);

            // The end tip was already hidden at the top of UpdateUI, so whether the round is live
            // only affects the hide below, which repeats that state.
            PackBestTeam.best_team_round roundInfo = GetSelfRoundInfo();

            int now = TimeUtils.GetServerTimeSec();
            bool out_of_time;
            if (roundInfo != null)
            {
                // Both edges count as outside: at exactly start_time or end_time the round is
                // treated as not running.
                bool before_start = now <= roundInfo.start_time;
                bool after_end = now >= roundInfo.end_time;
                out_of_time = before_start || after_end;
            }
            else
                out_of_time = true;

            if (!out_of_time)
                SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_end_tip", false);
        }

        is_null = (_level_key == -1);
        if (is_null)
        {
            // Every range text gets level / 2 as its last argument; for a round size of 32 that
            // argument is 16.
            SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/Panel_zoneinfo/Zone_range", Lang.GetString("ui_bt_juesai_no_zone", level / 2));
        }
        else
        {
            // Only the first config zone whose key matches is used. If none matches, the range
            // text keeps whatever it showed before.
            foreach (var zone in _model.Config.level_zone)
            {
                if (zone.level_key != _level_key)
                    continue;

                // Zones without a dashi end level, or with one of 0, are described by plain start
                // and end levels; others by their dashi levels.
                is_null = !zone.dashi_end_lv.HasValue || zone.dashi_end_lv.Value == 0;
                if (is_null)
                {
                    // An end at the model's MAX_LEVEL uses the open-ended "above" text with only
                    // the start level; the dashi branch does the same with MAX_DASHI_LEVEL.
                    if (zone.end_level != PluginMM.best_team.model.MAX_LEVEL)
                        SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/Panel_zoneinfo/Zone_range", Lang.GetString("ui_bt_juesai_pre_level_range", zone.start_level, zone.end_level, level / 2));
                    else
                        SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/Panel_zoneinfo/Zone_range", Lang.GetString("ui_bt_juesai_pre_level_above", zone.start_level, level / 2));
                }
                else
                {
                    if (zone.dashi_end_lv.Value != PluginMM.best_team.model.MAX_DASHI_LEVEL)
                        SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/Panel_zoneinfo/Zone_range", Lang.GetString("ui_bt_juesai_pre_dashi_range", zone.dashi_start_lv.Value, zone.dashi_end_lv.Value, level / 2));
                    else
                        SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/Panel_zoneinfo/Zone_range", Lang.GetString("ui_bt_juesai_pre_dashi_above", zone.dashi_start_lv.Value, level / 2));
                }
                break;
            }
        }

        string txt = Lang.GetString("ui_bt_juesai_zone_page", _current_page);
        SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/Page", txt);

        var pool_data = PluginMM.bt_js.model.VSInfo;
        bool has_list = false;
        // The time label and cached start time are cleared first, so when no data is present they
        // stay hidden and zeroed, and OnInitVSPairInfo treats the round as started.
        SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/Time", false);
        _current_pre_start_time = 0;

        // Needs both the zone entry and the entry for the current round size; if either is
        // missing, the request at the end of the method is made.
        is_null = !pool_data.ContainsKey(_level_key) || !pool_data[_level_key].ContainsKey(level);
        if (!is_null)
        {
            var pool = pool_data[_level_key];
            var round_info = pool[level];
            _current_pre_start_time = round_info.start_time;
            List<PackBestTeam.best_team_js_vs_info> fightInfo = new List<PackBestTeam.best_team_js_vs_info>();
            has_list = true;

            SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/Time", true);
            txt = Lang.GetString("ui_bt_juesai_pre_title", TimeUtils.Format_MonthTime_ServerSec(round_info.start_time));
            SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/Time", txt);

            // Page p covers indices (p-1)*7 up to but not including p*7. For example, page 2
            // covers 7 through 13.
            int start = (_current_page - 1) * 7;
            int end = _current_page * 7;

            // The left arrow appears from page 2 on. OnClick moves the page without bounds checks,
            // so these arrows are what keep it in range.
            SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/Effect/jiantou/L_jiantou_text", _current_page > 1);

            // The right arrow appears only when more matches exist past this page. For example, on
            // page 2 (end 14) it needs at least 15 entries; with exactly 14 it stays hidden.
            is_null = round_info.vs_list == null || round_info.vs_list.Count <= end;
            SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/Effect/jiantou/R_jiantou_text", !is_null);

            for (int i = start; i < end; i++)
            {
                // Stops early on the last, partly filled page. A null list gives an empty page.
                is_null = round_info.vs_list == null || round_info.vs_list.Count < i + 1;
                if (is_null)
                    break;

                var vsInfo = round_info.vs_list[i];
                fightInfo.Add(vsInfo);
            }

            // Rebuilds the rows through OnInitVSPairInfo, which reads _current_pre_start_time and
            // the same VSInfo entry; both were set above, so this call must come after them.
            _vsinfo_list.UpdateItems<PackBestTeam.best_team_js_vs_info>(fightInfo, OnInitVSPairInfo);

            // Stripes the rows: the first, third, fifth and so on show bg_02 and the rows in
            // between hide it, relying on the list returning items in display order.
            bool show_bg = true;
            for (int i = 0; i < _vsinfo_list.ItemCount; i++)		//列表刷新是按同一级顺序
            {
                var item = _vsinfo_list.GetItem(i);
                mygui_ext.SetActive(item, "bg_02", show_bg, true);
                show_bg = !show_bg;
            }
        }

        // Requests the data when none was cached. The EventVSInfoUpdate subscription then redraws
        // through UpdateUI if the model raises that event.
        if (!has_list)
            PluginMM.bt_js.model.GetVSInfo(_level_key, level);
    }

    /// <summary>
    /// Draws the bracket for one zone in three tiers: round size 8 (four matches, Bigbattle), 4
    /// (two, Sixnine) and 2 (one, Three). A missing tier gets blank slots, and the time label
    /// reflects the last tier present.
    /// </summary>
    void UpdateFinalPanel()
    {         
        SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu", false);
        SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final", true);

        var all_round_data = PluginMM.bt_js.model.VSInfo;
        // With no entry for the zone at all, it asks for the data at Config.top_n and returns
        // before touching any widget; the direct VSInfo index further down depends on this check.
        bool is_null = !all_round_data.ContainsKey(_level_key);
        if (is_null)
        {
            PluginMM.bt_js.model.GetVSInfo(_level_key, _model.Config.top_n);
            return;
        }

        var info = _model.SelfTeam;
        int now;

        // Same placement test as the early panel, but against Config.top_n instead of the current
        // round size.
        is_null = info.team_info == null || info.team_info.top_n <= 0 || info.team_info.top_n > _model.Config.top_n || !info.team_info.level_key.HasValue;
        if (is_null)
        {
            SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_reward_tip/Btn_look_report", false);
            SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_reward_tip/Alert_Btn_First", false);
            SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_last/Begin_tip_text", true);

            if (info.team_info == null)
            {
                SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_last/Begin_tip_text", false);
            }
            else
            {
                var my_rank = info.team_info.top_n;
                // Ranks 1 and 2 have their own texts; 0 means not ranked; any other value uses the
                // generic last-rank text.
                if (my_rank == 0)
                {
                    SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_last/Begin_tip_text", Lang.GetString("ui_bt_not_in_rank"));
                }
                else if (my_rank == 1)
                {
                    SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_last/Begin_tip_text", Lang.GetString("ui_bt_first_rank"));
                }
                else if (my_rank == 2)
                {
                    SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_last/Begin_tip_text", Lang.GetString("ui_bt_second_rank"));
                }
                else
                {
                    SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_last/Begin_tip_text", Lang.GetString("ui_bt_last_rank", my_rank));
                }
            }
        }
        else
        {
            SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_reward_tip/Btn_look_report", true);
            SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_reward_tip/Alert_Btn_First", true);
            SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_last/Begin_tip_text", false);

            PackBestTeam.best_team_round roundInfo = GetSelfRoundInfo();
            now = TimeUtils.GetServerTimeSec();

            // Live means strictly between start and end. For example, with start 100 and end 200,
            // times 100 and 200 both count as out of time.
            bool out_of_time = roundInfo == null || now <= roundInfo.start_time || now >= roundInfo.end_time;
            if (!out_of_time)
                SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_end_tip", false);
        }

        // In this panel, key -1 shows the all-zone text with Config.top_n instead of the no-zone
        // text used in the early panel.
        is_null = (_level_key == -1);
        if (is_null)
        {
            SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_zoneinfo/Zone_range", Lang.GetString("ui_bt_juesai_all_zone", _model.Config.top_n));
        }
        else
        {
            // Same zone lookup as the early panel, but these texts take no round-size argument.
            foreach (var zone in _model.Config.level_zone)
            {
                if (zone.level_key != _level_key)
                    continue;

                is_null = !zone.dashi_end_lv.HasValue || zone.dashi_end_lv.Value == 0;
                if (is_null)
                {
                    if (zone.end_level != PluginMM.best_team.model.MAX_LEVEL)
                        SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_zoneinfo/Zone_range", Lang.GetString("ui_bt_juesai_zone_level_range", zone.start_level, zone.end_level));
                    else
                        SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_zoneinfo/Zone_range", Lang.GetString("ui_bt_juesai_zone_level_above", zone.start_level));
                }
                else
                {
                    if (zone.dashi_end_lv.Value != PluginMM.best_team.model.MAX_DASHI_LEVEL)
                        SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_zoneinfo/Zone_range", Lang.GetString("ui_bt_juesai_zone_dashi_range", zone.dashi_start_lv.Value, zone.dashi_end_lv.Value));
                    else
                        SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_zoneinfo/Zone_range", Lang.GetString("ui_bt_juesai_zone_dashi_above", zone.dashi_start_lv.Value));
                }
                break;
            }
        }

        // Safe to index directly because the method returned earlier when the zone key was absent.
        Dictionary<int, PackBestTeam.best_team_round> levelDic = PluginMM.bt_js.model.VSInfo[_level_key];

        // These hold the start and end of the last tier handled (2 over 4 over 8) and feed the
        // time label at the end.
        int start_time = 0;
        int end_time = 0;
        GameObject item;
        bool is_fight;
        bool is_begin;
        string default_winner_str;

        // Without round-8 data, all four Bigbattle slots are blanked: names, win marks, support
        // and live buttons, result text and the data on the clickable parts.
        if (!levelDic.ContainsKey(8))
        {
            for (int label = 1; label <= 4; label++)
            {
                var empty_item = FindChild(string.Format("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label{0}", label), false);
                mygui_ext.SetText(empty_item, "Left_Team_Name", "");
                mygui_ext.SetText(empty_item, "Right_Team_Name", "");
                mygui_ext.SetActive(empty_item, "Left_Win", false, true);
                mygui_ext.SetActive(empty_item, "Right_Win", false, true);
                mygui_ext.SetActive(empty_item, "Left_Xiazhu", false, true);
                mygui_ext.SetActive(empty_item, "Right_Xiazhu", false, true);
                mygui_ext.SetActive(empty_item, "Btn_joinlive", false, true);
                mygui_ext.SetActive(empty_item, "Btn_look_result", false, true);
                mygui_ext.SetText(empty_item, "Fight_Result", "");
                mygui_ext.SetData(mygui_ext.FindChild(empty_item, "Left_Team", false), null);
                mygui_ext.SetData(mygui_ext.FindChild(empty_item, "Right_Team", false), null);
                mygui_ext.SetData(mygui_ext.FindChild(empty_item, "Button_touch", false), null);
            }
        }
        else
        {
            PackBestTeam.best_team_round bignumInfo = levelDic[8];
            item = null;
            is_fight = false;
            is_begin = true;
            now = TimeUtils.GetServerTimeSec();
            // is_fight is true only strictly inside the window. Otherwise is_begin records whether
            // the start has passed. For example, with start 100 and end 200, time 50 means not
            // begun, 150 means live, and 250 means begun but not live.
            if (now > bignumInfo.start_time && now < bignumInfo.end_time)
                is_fight = true;
            else
                is_begin = now >= bignumInfo.start_time;
            default_winner_str = null;

            List<int> groups = new List<int>();
            if (bignumInfo.vs_list == null)
            {
                // A present round with a null list stops the whole method, leaving the later tiers
                // and the time label as they were.
                Log.LogError("best team final round 8 vs_list is null");
                return;
            }

            foreach (var vs_info in bignumInfo.vs_list)
            {
                // Group ids map to slots out of order, groups 1, 2, 3 and 4 going to slots 1, 3, 4
                // and 2, and each slot's placeholder text names its own slot number. A group
                // outside 1 to 4 reuses the previous item and text.
                switch (vs_info.group_id)
                {
                    case 1:
                        item = FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label1", false);
                        groups.Add(1);
                        default_winner_str = Lang.GetString("ui_bt_juesai_winner_of", 1);
                        break;
                    case 2:
                        item = FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label3", false);
                        groups.Add(2);
                        default_winner_str = Lang.GetString("ui_bt_juesai_winner_of", 3);
                        break;
                    case 3:
                        item = FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label4", false);
                        groups.Add(3);
                        default_winner_str = Lang.GetString("ui_bt_juesai_winner_of", 4);
                        break;
                    case 4:
                        item = FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label2", false);
                        groups.Add(4);
                        default_winner_str = Lang.GetString("ui_bt_juesai_winner_of", 2);
                        break;
                }
                // round_id here is the group id, 1 to 4. SetFinalItem only acts on round ids 5 to
                // 7 for cross-slot writes, so these calls draw only their own slot.
                SetFinalItem(item, vs_info, is_fight, 8, default_winner_str, is_begin, false, vs_info.group_id);
            }

            start_time = bignumInfo.start_time;
            end_time = bignumInfo.end_time;

            // Blanks the slot of every group the server did not send, using the same group-to-slot
            // mapping as the switch above.
            for (int group = 1; group <= 4; group++)
            {
                if (groups.Contains(group))
                    continue;

                int label = group;
                if (label == 2)
                    label = 3;
                else if (label == 3)
                    label = 4;
                else if (label == 4)
                    label = 2;

                var empty_item = FindChild(string.Format("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label{0}", label), false);
                mygui_ext.SetText(empty_item, "Left_Team_Name", "");
                mygui_ext.SetText(empty_item, "Right_Team_Name", "");
                mygui_ext.SetActive(empty_item, "Left_Win", false, true);
                mygui_ext.SetActive(empty_item, "Right_Win", false, true);
                mygui_ext.SetActive(empty_item, "Left_Xiazhu", false, true);
                mygui_ext.SetActive(empty_item, "Right_Xiazhu", false, true);
                mygui_ext.SetActive(empty_item, "Btn_joinlive", false, true);
                mygui_ext.SetActive(empty_item, "Btn_look_result", false, true);
                mygui_ext.SetText(empty_item, "Fight_Result", "");
                mygui_ext.SetData(mygui_ext.FindChild(empty_item, "Left_Team", false), null);
                mygui_ext.SetData(mygui_ext.FindChild(empty_item, "Right_Team", false), null);
                mygui_ext.SetData(mygui_ext.FindChild(empty_item, "Button_touch", false), null);
            }
        }

        // Without round-4 data, both Sixnine slots lose their result text, click data, win marks
        // and buttons; their team-name labels are left untouched.
        if (!levelDic.ContainsKey(4))
        {
            item = FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Sixnine/label1", false);
            mygui_ext.SetText(item, "Fight_Result", null);
            mygui_ext.SetData(mygui_ext.FindChild(item, "Button_touch", false), null);
            mygui_ext.SetActive(item, "Left_Win", false, true);
            mygui_ext.SetActive(item, "Right_Win", false, true);
            mygui_ext.SetActive(item, "Left_Xiazhu", false, true);
            mygui_ext.SetActive(item, "Right_Xiazhu", false, true);
            mygui_ext.SetActive(item, "Btn_joinlive", false, true);
            mygui_ext.SetActive(item, "Btn_look_result", false, true);

            item = FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Sixnine/label2", false);
            mygui_ext.SetText(item, "Fight_Result", null);
            mygui_ext.SetData(mygui_ext.FindChild(item, "Button_touch", false), null);
            mygui_ext.SetActive(item, "Left_Win", false, true);
            mygui_ext.SetActive(item, "Right_Win", false, true);
            mygui_ext.SetActive(item, "Left_Xiazhu", false, true);
            mygui_ext.SetActive(item, "Right_Xiazhu", false, true);
            mygui_ext.SetActive(item, "Btn_joinlive", false, true);
            mygui_ext.SetActive(item, "Btn_look_result", false, true);
        }
        else
        {
            PackBestTeam.best_team_round bigsixInfo = levelDic[4];
            item = null;
            is_fight = false;
            is_begin = true;
            now = TimeUtils.GetServerTimeSec();
            if (now > bigsixInfo.start_time && now < bigsixInfo.end_time)
                is_fight = true;
            else
                is_begin = now >= bigsixInfo.start_time;
            default_winner_str = null;

            if (bigsixInfo.vs_list == null)
            {
                Log.LogError("best team final round 4 vs_list is null");
                return;
            }

            foreach (var vs_info in bigsixInfo.vs_list)
            {
                switch (vs_info.group_id)
                {
                    case 1:
                        item = FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Sixnine/label1", false);
                        default_winner_str = Lang.GetString("ui_bt_juesai_winner_of", 5);
                        break;
                    case 2:
                        item = FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Sixnine/label2", false);
                        default_winner_str = Lang.GetString("ui_bt_juesai_winner_of", 6);
                        break;
                }
                // Round ids 5 and 6 tell SetFinalItem which pair of Bigbattle slots feeds this
                // match. The last flag is true when round-8 data exists, which makes SetFinalItem
                // rewrite those slots' result text.
                SetFinalItem(item, vs_info, is_fight, 4, default_winner_str, is_begin, levelDic.ContainsKey(8), vs_info.group_id + 4);
            }

            start_time = bigsixInfo.start_time;
            end_time = bigsixInfo.end_time;
        }

        bool has_final = false;

        if (!levelDic.ContainsKey(2))
        {
            item = FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Three/label1", false);
            mygui_ext.SetText(item, "Fight_Result", null);
            mygui_ext.SetData(mygui_ext.FindChild(item, "Button_touch", false), null);
            mygui_ext.SetActive(item, "Left_Win", false, true);
            mygui_ext.SetActive(item, "Right_Win", false, true);
            mygui_ext.SetActive(item, "Left_Xiazhu", false, true);
            mygui_ext.SetActive(item, "Right_Xiazhu", false, true);
            mygui_ext.SetActive(item, "Btn_joinlive", false, true);
            mygui_ext.SetActive(item, "Btn_look_result", false, true);
        }
        else
        {
            PackBestTeam.best_team_round bigthreeInfo = levelDic[2];
            item = null;
            is_fight = false;
            is_begin = true;
            now = TimeUtils.GetServerTimeSec();
            if (now > bigthreeInfo.start_time && now < bigthreeInfo.end_time)
                is_fight = true;
            else
                is_begin = now >= bigthreeInfo.start_time;
            default_winner_str = null;

            if (bigthreeInfo.vs_list == null)
            {
                Log.LogError("best team final round 2 vs_list is null");
                return;
            }

            foreach (var vs_info in bigthreeInfo.vs_list)
            {
                // Only group 1 selects the slot. Any other group id in this list reuses the slot
                // and text from an earlier entry, or a null item if none came first.
                if (vs_info.group_id == 1)
                {
                    item = FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Three/label1", false);
                    default_winner_str = Lang.GetString("ui_bt_juesai_winner_of", 7);
                }
                // Round id 7 ties the final to the two Sixnine slots. The flag depends on round-4
                // data being present.
                SetFinalItem(item, vs_info, is_fight, 2, default_winner_str, is_begin, levelDic.ContainsKey(4), 7);
            }

            start_time = bigthreeInfo.start_time;
            end_time = bigthreeInfo.end_time;
            has_final = true;
        }

        // The label shows the start of the latest tier present. Only after the final (round 2) has
        // ended does it switch to the over text. For example, with tiers 8 and 4 loaded, round 4's
        // start is shown.
        bool show_time = !has_final || TimeUtils.GetServerTimeSec() <= end_time;
        if (show_time)
        {
            SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Final_time", Lang.GetString("ui_bt_juesai_final_time", TimeUtils.Format_MonthTime_ServerSec(start_time)));
        }
        else
        {
            SetText("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Final_time", Lang.GetString("ui_bt_juesai_final_over"));
        }
    }

    /// <summary>
    /// Draws one bracket match into item, then writes its teams or winner into the result labels of
    /// the previous tier's slots, picked by round_id (5 and 6 feed Bigbattle pairs, 7 feeds the
    /// Sixnine pair). top_n is the tier size, and is_begin and is_fight come from the round window.
    /// </summary>
    void SetFinalItem(GameObject item, PackBestTeam.best_team_js_vs_info vs_info, bool is_fight, int top_n, string default_winner_str, bool is_begin, bool miss_last_round, int round_id)
    {
        int total;            
        // A combined score under 3 counts as no result yet. For example, 1 to 1 shows no winner,
        // while 2 to 1 does.
        total = vs_info.team1_score + vs_info.team2_score;

        TextStyleId left_style = TextStyleId.ct_12;
        TextStyleId right_style = TextStyleId.ct_12;

        bool is_null;
        // Support buttons are only for matches not yet begun with both teams known (non-zero ids).
        // If function 177 is closed here, their visibility is left as it was.
        if (!is_begin)
        {
            is_null = vs_info.team1_id == 0 || vs_info.team2_id == 0;
            if (is_null)
            {
                mygui_ext.SetActive(item, "Left_Xiazhu", false, true);
                mygui_ext.SetActive(item, "Right_Xiazhu", false, true);
            }
            else if (PluginMM.func_open.IsFuncOpen(177))
            {
                mygui_ext.SetActive(item, "Left_Xiazhu", true, true);
                mygui_ext.SetActive(item, "Right_Xiazhu", true, true);
                // Each support button carries the team id, match key, team title and tier size,
                // and OnClick passes them to SupportTeam.
                mygui_ext.SetData(mygui_ext.FindChild(item, "Left_Xiazhu", false), new XiazhuTeamData(vs_info.team1_id, vs_info.key, vs_info.team1_title, top_n));
                mygui_ext.SetData(mygui_ext.FindChild(item, "Right_Xiazhu", false), new XiazhuTeamData(vs_info.team2_id, vs_info.key, vs_info.team2_title, top_n));
            }
        }
        else
        {
            mygui_ext.SetActive(item, "Left_Xiazhu", false, true);
            mygui_ext.SetActive(item, "Right_Xiazhu", false, true);
        }

        if (total < 3)
        {
            mygui_ext.SetActive(item, "Left_Win", false, true);
            mygui_ext.SetActive(item, "Right_Win", false, true);
            mygui_ext.SetText(item, "Fight_Result", null);
            mygui_ext.SetData(mygui_ext.FindChild(item, "Button_touch", false), null);
        }
        else if (vs_info.team1_score <= vs_info.team2_score)
        {
            mygui_ext.SetActive(item, "Left_Win", false, true);
            mygui_ext.SetActive(item, "Right_Win", true, true);
            // The winner's name style is changed here, and the style is used later for the team
            // names in tier 8 or for the previous-tier slots.
            right_style = TextStyleId.ct_12_TZ;
            mygui_ext.SetTextAndStyle(item, "Fight_Result", vs_info.team2_title, TextStyleId.ct_12);
            mygui_ext.SetData(mygui_ext.FindChild(item, "Button_touch", false), new ClickTeamParam(vs_info.team2_id));

            // The winner's title and id are written into the feeding slot on the winner's side:
            // round 5 uses Bigbattle label2 for the right team and label1 for the left, round 6
            // uses label4 and label3, and round 7 uses Sixnine label2 and label1.
            if (round_id == 5)
            {
                mygui_ext.SetTextAndStyle(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label2", false), "Fight_Result", vs_info.team2_title, TextStyleId.ct_12_TZ);
                mygui_ext.SetData(mygui_ext.FindChild(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label2", false), "Button_touch", false), new ClickTeamParam(vs_info.team2_id));
            }
            else if (round_id == 6)
            {
                mygui_ext.SetTextAndStyle(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label4", false), "Fight_Result", vs_info.team2_title, TextStyleId.ct_12_TZ);
                mygui_ext.SetData(mygui_ext.FindChild(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label4", false), "Button_touch", false), new ClickTeamParam(vs_info.team2_id));
            }
            else if (round_id == 7)
            {
                mygui_ext.SetTextAndStyle(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Sixnine/label2", false), "Fight_Result", vs_info.team2_title, TextStyleId.ct_12_TZ);
                mygui_ext.SetData(mygui_ext.FindChild(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Sixnine/label2", false), "Button_touch", false), new ClickTeamParam(vs_info.team2_id));
            }
        }
        else
        {
            mygui_ext.SetActive(item, "Left_Win", true, true);
            mygui_ext.SetActive(item, "Right_Win", false, true);
            left_style = TextStyleId.ct_12_TZ;
            mygui_ext.SetTextAndStyle(item, "Fight_Result", vs_info.team1_title, TextStyleId.ct_12);
            mygui_ext.SetData(mygui_ext.FindChild(item, "Button_touch", false), new ClickTeamParam(vs_info.team1_id));

            if (round_id == 5)
            {
                mygui_ext.SetTextAndStyle(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label1", false), "Fight_Result", vs_info.team1_title, TextStyleId.ct_12_TZ);
                mygui_ext.SetData(mygui_ext.FindChild(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label1", false), "Button_touch", false), new ClickTeamParam(vs_info.team1_id));
            }
            else if (round_id == 6)
            {
                mygui_ext.SetTextAndStyle(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label3", false), "Fight_Result", vs_info.team1_title, TextStyleId.ct_12_TZ);
                mygui_ext.SetData(mygui_ext.FindChild(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label3", false), "Button_touch", false), new ClickTeamParam(vs_info.team1_id));
            }
            else if (round_id == 7)
            {
                mygui_ext.SetTextAndStyle(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Sixnine/label1", false), "Fight_Result", vs_info.team1_title, TextStyleId.ct_12_TZ);
                mygui_ext.SetData(mygui_ext.FindChild(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Sixnine/label1", false), "Button_touch", false), new ClickTeamParam(vs_info.team1_id));
            }
        }

        // Only the first tier fills its own team-name labels and team click data. Later tiers show
        // names only through the earlier slots' result text.
        is_null = top_n == 8;
        if (is_null)
        {
            mygui_ext.SetTextAndStyle(item, "Left_Team_Name", vs_info.team1_title, left_style);
            mygui_ext.SetTextAndStyle(item, "Right_Team_Name", vs_info.team2_title, right_style);
            mygui_ext.SetData(mygui_ext.FindChild(item, "Left_Team", false), new ClickTeamParam(vs_info.team1_id));
            mygui_ext.SetData(mygui_ext.FindChild(item, "Right_Team", false), new ClickTeamParam(vs_info.team2_id));
        }
        else if (miss_last_round)
        {
            if (round_id == 5)
            {
                mygui_ext.SetTextAndStyle(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label1", false), "Fight_Result", vs_info.team1_title, left_style);
                mygui_ext.SetTextAndStyle(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label2", false), "Fight_Result", vs_info.team2_title, right_style);
                mygui_ext.SetData(mygui_ext.FindChild(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label1", false), "Button_touch", false), new ClickTeamParam(vs_info.team1_id));
                mygui_ext.SetData(mygui_ext.FindChild(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label2", false), "Button_touch", false), new ClickTeamParam(vs_info.team2_id));
            }
            else if (round_id == 6)
            {
                mygui_ext.SetTextAndStyle(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label3", false), "Fight_Result", vs_info.team1_title, left_style);
                mygui_ext.SetTextAndStyle(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label4", false), "Fight_Result", vs_info.team2_title, right_style);
                mygui_ext.SetData(mygui_ext.FindChild(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label3", false), "Button_touch", false), new ClickTeamParam(vs_info.team1_id));
                mygui_ext.SetData(mygui_ext.FindChild(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Bigbattle/label4", false), "Button_touch", false), new ClickTeamParam(vs_info.team2_id));
            }
            else if (round_id == 7)
            {
                mygui_ext.SetTextAndStyle(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Sixnine/label1", false), "Fight_Result", vs_info.team1_title, left_style);
                mygui_ext.SetTextAndStyle(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Sixnine/label2", false), "Fight_Result", vs_info.team2_title, right_style);
                mygui_ext.SetData(mygui_ext.FindChild(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Sixnine/label1", false), "Button_touch", false), new ClickTeamParam(vs_info.team1_id));
                mygui_ext.SetData(mygui_ext.FindChild(FindChild("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_final/Panel_final_info/Sixnine/label2", false), "Button_touch", false), new ClickTeamParam(vs_info.team2_id));
            }
        }

        // Before the start neither live nor result button is shown; the return skips the rest.
        if (!is_begin)
        {
            mygui_ext.SetActive(item, "Btn_joinlive", false, true);
            mygui_ext.SetActive(item, "Btn_look_result", false, true);
            return;
        }

        // A started round shows the live button while it runs and the result button afterwards.
        // Either button carries the match data that OnClick reads.
        if (is_fight)
        {
            mygui_ext.SetActive(item, "Btn_joinlive", true, true);
            mygui_ext.SetActive(item, "Btn_look_result", false, true);
            mygui_ext.SetData(mygui_ext.FindChild(item, "Btn_joinlive", false), vs_info);
        }
        else
        {
            mygui_ext.SetActive(item, "Btn_joinlive", false, true);
            mygui_ext.SetActive(item, "Btn_look_result", true, true);
            mygui_ext.SetData(mygui_ext.FindChild(item, "Btn_look_result", false), vs_info);
        }
    }

    /// <summary>
    /// Builds one early-round row: names and team views, vote buttons, win marks, the live button,
    /// the bye state and a hide on the player's own match. It reads the current round directly from
    /// VSInfo, so it must only run after UpdatePrePanel has confirmed that entry.
    /// </summary>
    void OnInitVSPairInfo(GameObject item, PackBestTeam.best_team_js_vs_info info)
    {
        bool is_started = TimeUtils.GetServerTimeSec() >= _current_pre_start_time;
        int self_team_id = PluginMM.best_team.model.GetSelfTeamID();

        mygui_ext.SetText(item, "Team1_Name", info.team1_title);
        mygui_ext.SetText(item, "Team2_Name", info.team2_title);
        mygui_ext.SetActive(item, "Team1", true, true);
        mygui_ext.SetActive(item, "Team2", true, true);
        mygui_ext.SetData(mygui_ext.FindChild(item, "Team1", false), new ViewTeamData(info.team1_id));
        mygui_ext.SetData(mygui_ext.FindChild(item, "Team2", false), new ViewTeamData(info.team2_id));

        int total;
        total = info.team1_score + info.team2_score;

        bool is_null;
        // Voting is closed once the cached round start has passed, or when either team id is 0.
        is_null = is_started || info.team1_id == 0 || info.team2_id == 0;
        if (is_null)
        {
            mygui_ext.SetActive(item, "Team1_Vote", false, true);
            mygui_ext.SetActive(item, "Team2_Vote", false, true);
        }
        else if (PluginMM.func_open.IsFuncOpen(177))
        {
            mygui_ext.SetActive(item, "Team1_Vote", true, true);
            mygui_ext.SetActive(item, "Team2_Vote", true, true);

            int top_n;
            top_n = PluginMM.bt_js.model.GetLevelTopn(_level_key);

            mygui_ext.SetData(mygui_ext.FindChild(item, "Team1_Vote", false), new XiazhuTeamData(info.team1_id, info.key, info.team1_title, top_n));
            mygui_ext.SetData(mygui_ext.FindChild(item, "Team2_Vote", false), new XiazhuTeamData(info.team2_id, info.key, info.team2_title, top_n));
        }

        // A combined score under 3 means no result, so both win marks hide. The live button is
        // turned on here, but the round-window check below may turn it off again.
        is_null = total < 3;
        if (is_null)
        {
            mygui_ext.SetActive(item, "Team1_Win", false, true);
            mygui_ext.SetActive(item, "Team2_Win", false, true);
            mygui_ext.SetActive(item, "Btn_joinlive", true, true);
        }
        else
        {
            bool is_team2_win;
            // Ties mark team 2 as winner, same as in SetFinalItem.
            is_team2_win = info.team1_score <= info.team2_score;
            mygui_ext.SetActive(item, "Team1_Win", !is_team2_win, true);
            mygui_ext.SetActive(item, "Team2_Win", is_team2_win, true);
        }

        PackBestTeam.best_team_round roundInfo;
        roundInfo = PluginMM.bt_js.model.VSInfo[_level_key][PluginMM.bt_js.model.GetLevelTopn(_level_key)];
        int now = TimeUtils.GetServerTimeSec();

        // Live only strictly inside the round window; the live button carries the match so OnClick
        // can open its scene.
        bool before_start = now <= roundInfo.start_time;
        bool after_end = now >= roundInfo.end_time;
        is_null = before_start || after_end;
        if (is_null)
        {
            mygui_ext.SetActive(item, "Btn_joinlive", false, true);
        }
        else
        {
            mygui_ext.SetData(mygui_ext.FindChild(item, "Btn_joinlive", false), info);
            mygui_ext.SetActive(item, "Btn_joinlive", true, true);
        }

        // A team2 id of 0 is drawn as an empty opponent: the empty marker shows and both the live
        // button and the second team hide.
        is_null = info.team2_id == 0;
        if (is_null)
        {
            mygui_ext.SetActive(item, "empty", true, true);
            mygui_ext.SetActive(item, "Btn_joinlive", false, true);
            mygui_ext.SetActive(item, "Team2", false, true);
        }
        else
        {
            mygui_ext.SetActive(item, "empty", false, true);
        }

        // Steps below only apply when the player has a team id above zero and it is one of this
        // row's two teams; in that case the live button is hidden.
        if (self_team_id <= 0)
            return;

        is_null = self_team_id != info.team1_id && self_team_id != info.team2_id;
        if (is_null)
            return;

        mygui_ext.SetActive(item, "Btn_joinlive", false, true);
    }


    /// <summary>
    /// Toggles the zone picker. A second press closes it. Otherwise it lists every config zone
    /// except the one on screen and adds an all-zones entry with key -1 unless -1 is already
    /// showing.
    /// </summary>
    void ShowSaiquList()
    {
		var ref_go = FindChild ("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/PagePanel", false);
		if (UnityEngine.ugui_ext.IsActive(ref_go)) {
			SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/PagePanel", false);
			return;
		}

		var zone_list = new List<PackBestTeam.level_zone_conf>();
		foreach (var zone in _model.Config.level_zone)
		{
			if (zone.level_key == _level_key)
				continue;
			zone_list.Add(zone);
		}

		if (_level_key != -1)
		{
			// The synthetic entry only sets level_key; OnInitZone checks for -1 before reading any
			// level fields, so the rest can stay at their defaults.
			var all_zone = new PackBestTeam.level_zone_conf();
			all_zone.level_key = -1;
			zone_list.Add(all_zone);
		}

		// An empty list means the config has no other zones and -1 is already showing. A loading
		// tip is shown and the picker stays closed.
		if (zone_list.Count == 0)
		{
			BaseMM.notice.ShowTip(Lang.GetString ("BT_UI_LOADING"), false, false);
			return;
		}

		SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/PagePanel", true);
		_saiqu_list.UpdateItems<PackBestTeam.level_zone_conf>(zone_list, OnInitZone);
    }

    /// <summary>
    /// Labels one zone entry with the same range rules as the bracket panel, then attaches the
    /// config so a click on the item can read it back.
    /// </summary>
    void OnInitZone(GameObject item, PackBestTeam.level_zone_conf conf)
    {
        bool is_null = conf.level_key == -1;
        if (is_null)
        {
            mygui_ext.SetText(item, "Label", Lang.GetString("ui_bt_juesai_all_zone"));
        }
        else
        {
            is_null = !conf.dashi_end_lv.HasValue || conf.dashi_end_lv.Value == 0;
            if (is_null)
            {
                if (conf.end_level != PluginMM.best_team.model.MAX_LEVEL)
                    mygui_ext.SetText(item, "Label", Lang.GetString("ui_bt_juesai_zone_level_range", conf.start_level, conf.end_level));
                else
                    mygui_ext.SetText(item, "Label", Lang.GetString("ui_bt_juesai_zone_level_above", conf.start_level));
            }
            else
            {
                if (conf.dashi_end_lv.Value != PluginMM.best_team.model.MAX_DASHI_LEVEL)
                    mygui_ext.SetText(item, "Label", Lang.GetString("ui_bt_juesai_zone_dashi_range", conf.dashi_start_lv.Value, conf.dashi_end_lv.Value));
                else
                    mygui_ext.SetText(item, "Label", Lang.GetString("ui_bt_juesai_zone_dashi_above", conf.dashi_start_lv.Value));
            }
        }

        mygui_ext.SetData(item, conf);
    }

    /// <summary>
    /// Zone picks are matched by name prefix before the exact-name switch. Every other handler
    /// reads the data attached to the clicked widget and does nothing when it is missing or of
    /// another type.
    /// </summary>
    protected override void OnClick(string str)
    {
        bool is_null;
        is_null = str.StartsWith("SaiquItem");
        if (is_null)
        {
            // Switching zones resets the page, clears and closes the picker, requests data for the
            // new key and redraws. Because _level_key is no longer -999, InitLevelKey keeps this
            // choice.
            var param = mygui_ext.GetData(_cur_sender) as PackBestTeam.level_zone_conf;
            _level_key = param.level_key;
            _current_page = 1;
            _saiqu_list.RemoveAllItems(false);
            SetActive("Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/PagePanel", false);
            CheckRefreshData();
            UpdateUI();
            return;
        }

        switch (str)
        {
            case "Panel_xuanshou_bisai/bencibisai/Panel_return/OpenDay_Tip":
                {
                    _model.control.ShowSupportLog();
                }                
                break;
            // All three names carry XiazhuTeamData, set on support buttons in both panels, and the
            // zone on screen is passed along with it.
            case "BtView":
            case "Left_Xiazhu":
            case "Right_Xiazhu":
                {
                    var param = mygui_ext.GetData(_cur_sender) as XiazhuTeamData;
                    is_null = param == null;
                    if (is_null)
                        return;

                    PluginMM.best_team.SupportTeam(param.team_id, _level_key, param.key, param.team_title, param.top_n);
                }
                break;
            // These widgets carry ClickTeamParam from SetFinalItem; blank slots carry null, and
            // ids of 0 or below are ignored.
            case "Left_Team":
            case "Right_Team":
            case "Button_touch":
                {
                    var param = mygui_ext.GetData(_cur_sender) as ClickTeamParam;
                    is_null = param == null;
                    if (is_null)
                        return;

                    var team_id = param.team_id;
                    is_null = (team_id <= 0);
                    if (is_null) return;

                    PluginMM.best_team.ViewOtherTeam(team_id);
                }
                break;
            case "Btn_look_result":
                {
                    // Handles two kinds of attached data: ViewTeamData opens a team view, and
                    // match data opens the result report.
                    var view_data = mygui_ext.GetData(_cur_sender) as ViewTeamData;
                    is_null = view_data == null;
                    if (!is_null)
                    {
                        PluginMM.best_team.ViewOtherTeam(view_data.team_id);
                        return;
                    }

                    var vs_info = mygui_ext.GetData(_cur_sender) as PackBestTeam.best_team_js_vs_info;
                    is_null = vs_info == null;
                    if (is_null)
                        return;

                    PluginMM.bt_js.ViewResultReport(vs_info);
                }
                break;
            case "Btn_joinlive":
                {
                    var param = mygui_ext.GetData(_cur_sender) as PackBestTeam.best_team_js_vs_info;
                    is_null = param == null;
                    if (is_null)
                        return;

                    PluginMM.bt_js.model.ViewSceneFight(param.key);
                }
                break;
            // Paging only moves the counter and redraws. The arrows' visibility in UpdatePrePanel
            // limits how far it can go.
            case "Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/Effect/jiantou/R_jiantou_text":
                {
                    _current_page++;
                    UpdateUI();
                }                
                break;
            case "Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_fuzhu/Effect/jiantou/L_jiantou_text":
                {
                    _current_page--;
                    UpdateUI();
                }                
                break;
            case "Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_reward_tip/Alert_Btn_First":
                {
                    PluginMM.bt_js.ShowAnpaiPanel();
                }
                break;
            case "Panel_xuanshou_bisai/bencibisai/Panel_return/Panel_reward_tip/Btn_look_report":
                {
                    PluginMM.dynamic_pk.EnterGame(16, false);
                }
                break;
            case "Panel_xuanshou_bisai/bencibisai/Panel_return/ButtonHelp":
                {
                    CommonHelpPanel.ShowHelp(Lang.GetString("bt_jinsai_jueshengsai"), TextAnchor.UpperLeft);
                }
                break;
            // The same button closes the picker when it is already open; see ShowSaiquList.
            case "Panel_return/Panel_head_title/ShowList":
                {
                    ShowSaiquList();
                }
                break;
        }
    }
}
