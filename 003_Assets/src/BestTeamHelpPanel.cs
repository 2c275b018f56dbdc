/*
 * Shows the best-team event help panel: a schedule text, an intro text and two reward lists. On
 * show it subscribes to the model's schedule-update event, requests time details for the player's
 * team level, selects toggle "0" and renders any schedule already cached. Later updates re-render
 * through the same handler until OnHide unsubscribes. The reward lists and the intro text are
 * built lazily on the first click of their tabs. They are cached in fields that OnHide clears, so
 * they rebuild on the next show.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using UnityEngine.UI;
using System.Text;
using entity;

public class BestTeamHelpPanel : MyPanel2
{
    /// <summary>
    /// Holds the list filled from sort id 1. Once it is non-null, InitRewardInfo skips rebuilding
    /// it.
    /// </summary>
    private UnityEngine.UI.List _king_list;
    private UnityEngine.UI.List _level_list;
    /// <summary>
    /// Guards InitIntroText so the intro is set at most once per show; OnHide resets it.
    /// </summary>
    private bool _text_inited = false;

    protected override void OnShow()
    {
        // Subscribing before the request below lets a schedule reply reach UpdateSchedule; OnHide
        // removes this handler.
        PluginMM.best_team.model.EventDetailScheduleUpdate += UpdateSchedule;
        GetSchedule();
        ToggleGroup tp_group = FindChild<ToggleGroup>("bg/toggle_group/", false, true);
        tp_group.SelectItemById("0");
        // Draws from data the model may already hold; UpdateSchedule returns without touching the
        // text when no schedule is cached.
        UpdateSchedule();
    }

    protected override void OnInitComp(string id)
    {

    }

    private void GetSchedule()
    {
        PackBestTeam.PKB2C_BEST_TEAM_GET_MY_TEAM_INFO info = PluginMM.best_team.model.SelfTeam;
        if(info == null)
            return;

        // Sent as -1 when the player has no team info or the team has no level key.
        int level_key = -1;
        bool none_team = info.team_info == null || !info.team_info.level_key.HasValue;
        if(!none_team)
        {
            level_key = info.team_info.level_key.Value;
        }

        PluginMM.best_team.model.GetDetailTimeInfo(level_key);
    }

    private void UpdateSchedule()
    {
        PackBestTeam.PKB2C_BEST_TEAM_GET_SCHEDULE info = PluginMM.best_team.model.DetailSchedule;
        if(info == null)
            return;

        PackBestTeam.B2C_BEST_TEAM_GET_TIME_INFO time = PluginMM.best_team.model.TimeInfo;
        StringBuilder desc = new StringBuilder();

        desc.Append(PluginMM.best_team.model.GetSaiquString(info.level_key));
        desc.Append(" ");
        desc.Append(Lang.GetString("best_team_help_sign_up"));
        desc.Append(" ");
        desc.Append(string.Format("{0} - {1} ", FormatTime(time.baoming.start_time), FormatTime(time.baoming.end_time)));
        desc.Append(" ");

        desc.Append(" ");
        desc.Append(Lang.GetString("best_team_help_no_season"));
        desc.Append(" ");
        desc.Append(Lang.GetString("best_team_help_text_1", FormatTime(time.chusai.start_time)));
        desc.Append(" ");
        desc.Append(" ");

        if(info.schedules != null && info.schedules.Count > 0)
        {
            // Only the first schedule with top_n 0 is printed here, as its own line ahead of the
            // knockout rounds.
            PackBestTeam.schedule curr_schedule = null;
            foreach(PackBestTeam.schedule cur in info.schedules)
            {
                if(cur.top_n == 0)
                {
                    curr_schedule = cur;
                    break;
                }
            }

            if(curr_schedule != null)
            {
                desc.Append(Lang.GetString("best_team_help_text_4"));
                desc.Append(" ");
                desc.Append(string.Format("{0} - {1} ", FormatTime(curr_schedule.start_time_timestamp), FormatTime(curr_schedule.end_time_timestamp)));
                desc.Append(" ");
                desc.Append(" ");
            }

            // Sorts the model's list in place by descending top_n, so 8, 2, 0, 4 becomes 8, 4, 2,
            // 0 and the text runs from the widest round to the final.
            info.schedules.Sort(delegate(PackBestTeam.schedule a, PackBestTeam.schedule b) { return b.top_n - a.top_n; });

            foreach(PackBestTeam.schedule cur in info.schedules)
            {
                // The top_n 0 entry was already printed above. 2 maps to the final and 4 to the
                // semifinal. Any other value passes top_n / 2, so 16 is labelled with 8.
                if(cur.top_n == 0)
                    continue;
                else if(cur.top_n == 2)
                    desc.Append(Lang.GetString("best_team_help_final_match"));
                else if(cur.top_n == 4)
                    desc.Append(Lang.GetString("best_team_help_semi_final_match"));
                else
                    desc.Append(Lang.GetString("best_team_help_top_match", (int)(cur.top_n / 2)));

                desc.Append(" ");
                desc.Append(string.Format("{0} - {1} ", FormatTime(cur.start_time_timestamp), FormatTime(cur.end_time_timestamp)));
                desc.Append(" ");
                desc.Append(" ");
            }
        }

        base.SetText("gbg_schedule/Text", desc.ToString());
    }

    /// <summary>
    /// Takes a timestamp in server seconds and formats it as month and time through TimeUtils.
    /// </summary>
    string FormatTime(int time)
    {
        return TimeUtils.Format_MonthTime_ServerSec(time);
    }

    protected override void OnHide()
    {
        PluginMM.best_team.model.EventDetailScheduleUpdate -= UpdateSchedule;
        // Clearing the cached lists and flag makes the next show rebuild reward lists and intro
        // text from current data.
        _king_list = null;
        _level_list = null;
        _text_inited = false;
    }

    private void InitRewardInfo(int sort_id)
    {
        // Sort id 1 fills the "right/KingReward" list; every other id fills "right/LevelReward".
        if(sort_id == 1)
        {
            if(_king_list != null)
                return;

            _king_list = FindChild<UnityEngine.UI.List>("right/KingReward", false, true);
            _king_list.UpdateItems<PanelRewardInfo>(GetDatalist(sort_id), OnInitReward);
        }
        else
        {
            if(_level_list != null)
                return;

            _level_list = FindChild<UnityEngine.UI.List>("right/LevelReward", false, true);
            _level_list.UpdateItems<PanelRewardInfo>(GetDatalist(sort_id), OnInitReward);
        }
    }

    private List<PanelRewardInfo> GetDatalist(int sort_id)
    {
        List<PanelRewardInfo> ret = new List<PanelRewardInfo>();
        // Falls back to series 1 when the model has no config.
        int reward_series_id = 1;
        PackBestTeam.PKB2C_BEST_TEAM_GET_CONFIG config = PluginMM.best_team.model.Config;
        if(config != null)
        {
            reward_series_id = config.series_id;
        }

        foreach(BestTeamReward cur in DB.BestTeamRewardList)
        {
            if(cur.sort_id == sort_id && cur.series_id == reward_series_id)
            {
                // Rows above the configured top_max are dropped; without a config every row of the
                // sort and series is kept.
                if(config != null && cur.top_n > config.top_max)
                    continue;

                PanelRewardInfo item = new PanelRewardInfo();
                item.title = cur.intro;
                item.rewards = new List<EquipItem>();
                // Each entry is an ArrayList whose element 0 is the equip id and element 1 the
                // stack count, both converted through their string form.
                foreach(object e in cur.reward_equips_list)
                {
                    ArrayList value = (ArrayList)e;
                    int equip_id = ConvertUtils.ToInt(value[0].ToString());
                    int equip_num = ConvertUtils.ToInt(value[1].ToString());

                    EquipItem equip = new EquipItem();
                    equip.equip_id = equip_id;
                    equip.stack_num = equip_num;
                    item.rewards.Add(equip);
                }
                ret.Add(item);
            }
        }

        return ret;
    }

    public class PanelRewardInfo
    {
        public string title;
        public List<EquipItem> rewards;
    }

    void InitIntroText()
    {
        bool show = !_text_inited;
        if (show)
        {
            // The intro text is filled with the preliminary round's start time.
            base.SetText("Text", Lang.GetString("best_team_help_text", TimeUtils.Format_MonthTime_ServerSec(PluginMM.best_team.model.TimeInfo.chusai.start_time)));
            _text_inited = true;
        }
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            // The "title_reward" tab loads sort id 1 and "title_king" loads sort id 2; each list
            // builds only on its first click.
            case "title_reward":
                {
                    InitRewardInfo(1);
                    break;
                }

            case "title_describe":
                {
                    InitIntroText();
                    break;
                }
            case "title_king":
                {
                    InitRewardInfo(2);
                    break;
                }
        }
    }


    /// <summary>
    /// Row callback for both reward lists: sets the row title, then fills the row's nested "List"
    /// with one equip box per reward.
    /// </summary>
    private void OnInitReward(GameObject item, PanelRewardInfo info)
    {
        UnityEngine.UI.List _reward_list = null;
        mygui_ext.SetText(item, "title", info.title);
        _reward_list = mygui_ext.FindChild<UnityEngine.UI.List>(item, "List", false, true);
        _reward_list.UpdateItems<EquipItem>(info.rewards, OnInitRewardDetail);
    }

    private void OnInitRewardDetail(GameObject item, EquipItem info)
    {
        // Only equip id and stack count come from the data; the remaining display arguments are
        // fixed for every reward box.
        equip_ext.SetEquipBoxUI(item, info.equip_id, info.stack_num, 0, 2, true, false, true, -1);
    }
}
