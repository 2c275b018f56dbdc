/*
 * Lists the player's mineral war battle logs and lets them mark the opponent from a log as an
 * enemy. Init subscribes the redraw to both the history event and the enemy-list event, then
 * requests the history. The enemy event matters because each row's Btn_Plot is shown only while
 * that opponent is absent from enemy_list. Each row's text comes from a localization key built
 * from the log's fields.
 */
using mygui2;
using System;
using UnityEngine;

class MineralWarLogPanel : mygui2.MyPanel2
{

    private UnityEngine.UI.List _ui_list;
    private GameObject _ui_no_log;
    protected override void OnInit()
    {
        _ui_list = FindChild<UnityEngine.UI.List>("Bg/jiluList", false);
        _ui_no_log = FindChild("Text_no_log", false);

        PluginMM.minera_war.model.HistoryChangeEvent += UpdateUI;
        // History is requested once at init, not on each show; OnShow only redraws from what the
        // model holds.
        PluginMM.minera_war.model.SendGetHistory();
        PluginMM.minera_war.model.OnEenemyUpdate += UpdateUI;
    }

    protected override void OnTerm()
    {
        PluginMM.minera_war.model.HistoryChangeEvent -= UpdateUI;
        PluginMM.minera_war.model.OnEenemyUpdate -= UpdateUI;
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnClick(string id)
    {
        Action action = null;
        if(id == "Btn_Plot")
        {
            var mylog = mygui_ext.GetData(_cur_sender) as PackMineralWar.pk_log;
            {
                action = (() =>
                {
                    PluginMM.minera_war.model.SendOperateEnemy(mylog.mcid.Value, false);
                });
                // After the player confirms, the mcid is sent with the false flag, which goes with
                // the add prompt; a later enemy update hides the button once the opponent is
                // listed.
                CommonMessagePanel.ShowYesNo("", Lang.GetString("MineralWar_Enemy_Add_Query"), action, null);
                return;
            }
        }
    }

    /// <summary>
    /// 更新UI
    /// </summary>
    void UpdateUI()
    {
        if (!Visible)
        {
            return;
        }

        var info = PluginMM.minera_war.model.war_info;
        if (info == null)
        {
            // With no war info loaded, the panel closes itself instead of showing an empty list.
            Hide();
            return;
        }

        var logs = info.log_list;
        bool visible = logs != null && logs.Count != 0;
        if (visible)
        {
            _ui_no_log.SetActive(false);
            _ui_list.UpdateItems<PackMineralWar.pk_log>(logs, UpdateLogItem);
        }
        else
        {
            _ui_no_log.SetActive(true);
            _ui_list.RemoveAllItems(false);
        }
    }

    void UpdateLogItem(GameObject go, PackMineralWar.pk_log data)
    {
        // An is_win of 0 selects the "hui" background; any other value selects "zhen".
        bool win = (data.is_win == 0);

        string bg_sprite = (win ? "hui" : "zhen");
        mygui_ext.SetSprite(go, "panel", bg_sprite);
        string log_desc = GetLogDesc(data);
        mygui_ext.SetText(go, "label", log_desc);
        var timeStr = TimeUtils.DateTimeToDisplayStr(TimeUtils.GetServerTimeAsDateTime_AtSec(data.created));
        mygui_ext.SetText(go, "time", timeStr);

        var plot = mygui_ext.FindChild(go, "Btn_Plot", false, false);
        // Rows without a Btn_Plot child skip the enemy check.
        if (null != plot)
        {
            var enmeyListData = PluginMM.minera_war.model.enemy_list;
            // The log's mcid is matched against enemy ids, and the button stays visible only when
            // nothing matches, so an opponent who is already listed is not offered again.
            var enemy =  enmeyListData.Find((x) => 
            {
                return x.id == data.mcid;
            });

            mygui_ext.SetData(plot, data);
            plot.SetActive(enemy==null);

        }
    }

    private static string GetLogDesc(object data)
    {
        int atk = 0;
        int has_defender = 0;
        int lost = 0;
        string result;

        atk = ((PackMineralWar.pk_log)data).attack_type;
        has_defender = (string.IsNullOrEmpty(((PackMineralWar.pk_log)data).defender_nick) ? 0 : 1);
        lost = (((PackMineralWar.pk_log)data).is_win != 0 ? 1 : 0);

        // For example, attack_type 2, a non-empty defender_nick and an is_win of 1 give "###t=2
        // with attck=1 def=1".
        string template = string.Format("###t={0} with attck={1} def={2}", atk, has_defender, lost);
        string tagettr = ((PackMineralWar.pk_log)data).nick;
        int FightCapacity = ((PackMineralWar.pk_log)data).fight_capacity.GetValueOrDefault();

        // With a positive fight_capacity, the nick is wrapped with that number, and also with the
        // gang title when one is set; otherwise the bare nick is used.
        if (FightCapacity > 0)
        {
            string gang_title = ((PackMineralWar.pk_log)data).gang_title;
            if (string.IsNullOrEmpty(gang_title))
            {
                tagettr = Lang.GetString("MineralWar_timelog_2", tagettr, FightCapacity);
            }
            else
            {
                tagettr = Lang.GetString("MineralWar_timelog_5", gang_title, tagettr, FightCapacity);
            }
        }

        // The built key is resolved with the target text, the defender nick and the log's value as
        // arguments.
        result = Lang.GetString(template, tagettr, ((PackMineralWar.pk_log)data).defender_nick, ((PackMineralWar.pk_log)data).value);
        return result;
    }
}
