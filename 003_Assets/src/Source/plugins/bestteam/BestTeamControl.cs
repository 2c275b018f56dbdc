/*
 * Runs the best-team feature on the client. It keeps a top-menu entry and its red-dot flag in step
 * with events from the model and from other plugins. It opens the main panel only after a
 * pk-server connection callback, and it builds a preview string that depends on the current
 * status. Panels are cached in private fields and reused. A support request stores its arguments
 * in a nested object whose ShowInput method becomes the confirm callback of a yes/no dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class BestTeamControl : Control
{
    /// <summary>
    /// After these subscriptions, CheckOpenMenuOpeAct reruns when the function-open state or the
    /// time info changes. CheckRedDot reruns on login info, time info or own-team updates. A
    /// time-info update fires both handlers.
    /// </summary>
    public override void OnAppInit()
    {
        PluginMM.func_open.model.OpenChangeEvent += CheckOpenMenuOpeAct;
        PluginMM.dynamic_pk.model.EventLoginInfo += CheckRedDot;

        model.EventTimeInfoUpdate += CheckOpenMenuOpeAct;
        model.EventTimeInfoUpdate += CheckRedDot;
        model.EventSelfTeamUpdate += CheckRedDot;
    }

    public void CheckIsOpen()
    {
        // Two gates are checked in order: the function-open check first, then the model status.
        // Only when both pass does the call reach ShowMainPanel, which connects to the server
        // before anything is shown.
        if (!PluginMM.func_open.IsFuncOpen(177))
        {
            BaseMM.notice.ShowTip(Lang.GetString("bttitle_tip_funcclose"), false);
            return;
        }
        BestTeamStatus s = model.GetBestTeamStatus();
        if (s == BestTeamStatus.Invalid)
        {
            BaseMM.notice.ShowTip(Lang.GetString("bttitle_tip_notopen"), false); 
            return;
        }
        PluginMM.best_team.ShowMainPanel();
    }

    public bool IsGuanzhan()
    {
        return PluginMM.scene.model.scene_base.scene_sort_id == 39;
    }

    /// <summary>
    /// Traced cases: b true with a hidden cached panel connects and returns. b true with the panel
    /// visible or not yet created falls through to the final branch and connects. b false hides a
    /// visible panel and otherwise does nothing.
    /// </summary>
    public void ShowMainPanel(bool b = true)
    {
        if (null != _main_panel)
        {
            if (b && !_main_panel.Visible)
            {
                PluginMM.dynamic_pk.ConnectPkServer(16, ConnectedCallBack);
                return;
            }
            else if (!b && _main_panel.Visible)
            {
                _main_panel.Hide();
            }
        }

        if (b)
        {
            PluginMM.dynamic_pk.ConnectPkServer(16, ConnectedCallBack);
        }
    }

    /// <summary>
    /// Three model requests are issued before ShowPanel runs, so the panel opens after they have
    /// been requested.
    /// </summary>
    private void ConnectedCallBack()
    {
        model.GetSelfTeamInfo();
        model.GetPrepareTeamList();
        model.GetSaiquConfig();
        ShowPanel<BestTeamMainPanel>(ref _main_panel);
    }

    /// <summary>
    /// Returns true for scene sort ids 36, 37, 38 and 39. Id 39 is the same id that IsGuanzhan
    /// tests.
    /// </summary>
    public bool IsCurrentBestTeamScene()
    {
        if (PluginMM.scene.model.scene_base.scene_sort_id == 37 ||
            PluginMM.scene.model.scene_base.scene_sort_id == 38 ||
            PluginMM.scene.model.scene_base.scene_sort_id == 36)
        {
            return true;
        }

        if (PluginMM.scene.model.scene_base.scene_sort_id == 39)
        {
            return true;
        }
        return false;
    }

    public void ShowHelpPanel()
    {
        ShowPanel<BestTeamHelpPanel>(ref _help_panel);
    }

    public void ShowCreateTeamPanel(bool in_create_team = true)
    {
        ShowPanel<BestTeamCreatePanel>(ref _create_team_panel, in_create_team);
    }

    /// <summary>
    /// When the function is closed this returns early and leaves the menu's logic-open state
    /// untouched. When it is open, the entry is logically open for every status except Invalid.
    /// </summary>
    public void CheckOpenMenuOpeAct()
    {
        if (!PluginMM.func_open.IsFuncOpen(177))
        {
            return;
        }
        BestTeamStatus status = model.GetBestTeamStatus();

        mainui.MenuBar_Top2 top_menu = PluginMM.mainui.top_menu2;
        top_menu.SetLogicOpen(TopMenuType2.best_team, !(status == BestTeamStatus.Invalid));
    }

    public void ViewOtherTeam(int team_id)
    {

        // Team data is requested only when the OtherTeamInfo dictionary is null or has no entry
        // for this id; otherwise the cached data is reused.
        if (null == model.OtherTeamInfo || !model.OtherTeamInfo.ContainsKey(team_id))
        {
            model.GetOtherTeamData(team_id);
        }

        if (null == _view_other_team_panel)
        {
            _view_other_team_panel = new BTViewOtherTeamPanel();
        }

        // The one panel instance is reused, so TeamId must be set before each Show to switch which
        // team it displays.
        _view_other_team_panel.TeamId = team_id;
        _view_other_team_panel.Show();
    }

    /// <summary>
    /// Adds or removes the red-dot flag on the best-team top-menu entry.
    /// </summary>
    private void CheckRedDot()
    {
        string uiFlag = MainUIUtils.GetMenu2FlagId(TopMenuType2.best_team);

        BestTeamStatus status = model.GetBestTeamStatus();

        bool bCanCreateTeam = false;
        if (BestTeamStatus.Prepare == status)
        {
            // All of these must hold for the dot: Prepare status, role level at least
            // TimeInfo.level, and server time before registration ends. For example, level 50
            // against a requirement of 40, before end_time, passes.
            bool bLevelSuit = PluginMM.role.model.role.level >= model.TimeInfo.level;
            bool bToday = bLevelSuit && TimeUtils.GetServerTimeSec() < model.TimeInfo.baoming.end_time;
            if (bLevelSuit && bToday)
            {
                // Membership comes from SelfTeam.team_info once SelfTeam exists, otherwise from
                // the pk login info. Missing login info counts as unable to create, so no dot
                // appears.
                if (null == model.SelfTeam)
                {
                    PackPKServer.B2C_OTHER_PKSERVER_LOGIN_INFO loginInfo = PluginMM.dynamic_pk.model.LoginInfo;
                    bCanCreateTeam = null != loginInfo && !loginInfo.bestteam_is_in_team;
                }
                else
                {
                    bCanCreateTeam = null == model.SelfTeam.team_info;
                }
            }
        }

        if (!bCanCreateTeam)
        {
            mygui2.UILogic.RemoveFlag(uiFlag);
            return;
        }

        mygui2.UILogic.AddFlag(uiFlag, mygui2.FlagType.RedDot, null);
    }

    /// <summary>
    /// Stores the arguments in a SupportRequest, then runs two checks before any dialog appears.
    /// </summary>
    public void SupportTeam(int team_id, int level_key, int key, string team_title, int top_n)
    {
        SupportRequest request = new SupportRequest();
        request.team_id = team_id;
        request.level_key = level_key;
        request.key = key;
        request.team_title = team_title;
        request.top_n = top_n;
        // A positive id means a team is already supported for this level_key and top_n, so the
        // request stops with a tip.
        if(model.GetSupportTeamID(level_key, top_n) > 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString("bestteam_support_tip5"), false);
            return;
        }

        // 1000000 is the fallback when no config row matches top_n. The loop takes the first
        // matching row's max_silver.
        int max_silver = 1000000;
        List<entity.BestTeamSupport>.Enumerator it = DB.BestTeamSupportList.GetEnumerator();
        try
        {
            while (it.MoveNext())
            {
                entity.BestTeamSupport cfg = it.Current;
                if (cfg.top_n != top_n)
                    continue;
                max_silver = cfg.max_silver;
                break;
            }
        }
        finally
        {
            it.Dispose();
        }

        // Example: max_silver 500000 with 500000 already supported gives remain 0, so tip1 is
        // shown and no dialog opens. Any positive remainder opens the yes/no dialog, whose confirm
        // opens the input panel.
        int remain = max_silver - PluginMM.best_team.model.GetTopSupportedSilver(top_n);
        if(remain > 0)
        {
            CommonMessagePanel.ShowYesNo("", Lang.GetString("bestteam_support_tip2"),
                                     request.ShowInput, null, "", 0);
            return;
        }
        BaseMM.notice.ShowTip(Lang.GetString("bestteam_support_tip1"), false);
    }

    /// <summary>
    /// Holds the support arguments so that the parameterless confirm callback can pass them on.
    /// Show takes them in a different order than the fields are declared: team_id, key, team_title,
    /// level_key, top_n.
    /// </summary>
    private sealed class SupportRequest {
        public int team_id;
        public int level_key;
        public int key;
        public string team_title;
        public int top_n;
        public void ShowInput() {
            BTSupportInputPanel BTSupportInputPanel = new BTSupportInputPanel();
            BTSupportInputPanel.Show(team_id, key, team_title, level_key, top_n);
        }
    }

    public void ShowSupportLog() {
        // The log is requested before the panel is shown.
        model.GetSupportLog();
        ShowPanel<BTSupportLogPanel>(ref _support_log_panel);
    }

    /// <summary>
    /// Returns null when no case produces a tip: statuses other than the three handled, a missing
    /// or stopped preview, or times outside every window.
    /// </summary>
    public string GetPreviewString()
    {
        string str = null;

        PackBestTeam.M2C_BEST_TEAM_PREVIEW preview_data = model.PreviewData;
        int curTimeSec = TimeUtils.GetServerTimeSec();

        switch(model.GetBestTeamStatus())
        {
            case BestTeamStatus.Prepare:
                {
                    // Once registration has ended, Prepare yields null. Before then, tip3 with the
                    // end time is shown only to players not in a team, using the same membership
                    // rule as CheckRedDot.
                    if (curTimeSec >= model.TimeInfo.baoming.end_time)
                    {
                        break;
                    }

                    bool bHasTeam = false;
                    if (null == model.SelfTeam)
                    {
                        PackPKServer.B2C_OTHER_PKSERVER_LOGIN_INFO loginInfo = PluginMM.dynamic_pk.model.LoginInfo;
                        bHasTeam = null != loginInfo && loginInfo.bestteam_is_in_team;
                    }
                    else
                    {
                        bHasTeam = null != model.SelfTeam.team_info;
                    }

                    if (!bHasTeam)
                    {
                        str = Lang.GetString("bestteam_preview_tip3",
                            TimeUtils.Format_MonthTime_ServerSec(model.TimeInfo.baoming.end_time));
                    }
                }
                break;
            case BestTeamStatus.PreWar:
                {
                    if (null == preview_data || preview_data.is_stop)
                    {
                        break;
                    }

                    PackBestTeam.schedule match = null;

                    // PreWar uses the first schedule with top_n 0. Before its start it shows tip13
                    // with the start time, during it tip14, and after it null.
                    foreach (var item in preview_data.schedules)
                    {
                        if(item.top_n != 0)
                            continue;
                        match = item;
                        break;
                    }

                    if (null == match)
                    {
                        break;
                    }

                    if (curTimeSec < match.start_time_timestamp)
                    {
                        str = Lang.GetString("bestteam_preview_tip13",TimeUtils.Format_MonthTime_ServerSec(match.start_time_timestamp));
                    }
                    else if (curTimeSec < match.end_time_timestamp)
                    {
                        str = Lang.GetString("bestteam_preview_tip14");
                    }
                }
                break;
            case BestTeamStatus.FinalWar:
                {
                    if (null == preview_data || preview_data.is_stop)
                    {
                        break;
                    }

                    PackBestTeam.schedule next_battle = null;
                    PackBestTeam.schedule current_battle = null;

                    // Entries with top_n 0 are skipped here. next_battle is the earliest entry
                    // starting at or after now. current_battle is the last listed entry whose
                    // window contains now, and it is only set while StopN is 0.
                    foreach (var item in preview_data.schedules)
                    {
                        if (item.top_n == 0)
                            continue;

                        if (item.start_time_timestamp >= curTimeSec &&
                            (null == next_battle || item.start_time_timestamp < next_battle.start_time_timestamp))
                        {
                            next_battle = item;
                        }

                        if (curTimeSec >= item.start_time_timestamp && curTimeSec < item.end_time_timestamp &&
                            0 == PluginMM.bt_js.model.StopN)
                        {
                            current_battle = item;
                        }
                    }

                    // A running battle takes priority over an upcoming one. top_n 4 and 2 have
                    // their own strings; other values pass top_n / 2, so top_n 16 gives 8.
                    if (null != current_battle)
                    {
                        if (current_battle.top_n == 4)
                        {
                            str = Lang.GetString("bestteam_preview_tipmatch12");
                        }
                        else if (current_battle.top_n == 2)
                        {
                            str = Lang.GetString("bestteam_preview_tipmatch11");
                        }
                        else
                        {
                            str = Lang.GetString("bestteam_preview_tipmatch10", current_battle.top_n / 2);
                        }
                    }
                    else if (null != next_battle && curTimeSec < next_battle.start_time_timestamp)
                    {
                        if (next_battle.top_n == 4)
                        {
                            str = Lang.GetString("bestteam_preview_tipmatch9", TimeUtils.Format_MonthTime_ServerSec(next_battle.start_time_timestamp));
                        }
                        else if (next_battle.top_n == 2)
                        {
                            str = Lang.GetString("bestteam_preview_tipmatch8", TimeUtils.Format_MonthTime_ServerSec(next_battle.start_time_timestamp));
                        }
                        else
                        {
                            str = Lang.GetString("bestteam_preview_tipmatch7", TimeUtils.Format_MonthTime_ServerSec(next_battle.start_time_timestamp),
                                next_battle.top_n / 2);
                        }
                    }
                }
                break;
            default:
                break;
        }

        return str;
    }
    private BestTeamMainPanel _main_panel;
    private BestTeamHelpPanel _help_panel;
    private BestTeamCreatePanel _create_team_panel;

    private BTViewOtherTeamPanel _view_other_team_panel;
    private BTSupportLogPanel _support_log_panel;
    /// <summary>
    /// Every method reads model, and OnAppInit subscribes to its events, so it must be assigned
    /// before OnAppInit runs.
    /// </summary>
    public BestTeamModel model; 
}
