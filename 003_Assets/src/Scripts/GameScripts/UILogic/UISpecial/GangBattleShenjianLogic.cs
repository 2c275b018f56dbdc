/*
 * Shows the state of a gang-battle banner. When the panel is shown, and whenever the gang-battle
 * model raises its banner update event, it picks a state from the model's next create time, next
 * disappear time and holder name. It then writes the name text and binds the timer text to a
 * callback that works out a countdown from server time. The timer callback reads only the state
 * field set by the refresh to choose which time to count down to. A position button walks the main
 * role to the small-map facility with sort id 15.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class GangBattleShenjianLogic : UILogic
{
    int m_shengjianstate;
    protected override void OnInit()
    {
        // Subscribing here and unsubscribing in OnTerm stops the handler from firing after the
        // panel is torn down.
        PluginMM.gangbattlenew.model.OnBattleShengJianUpdate += updateview;
    }

    protected override void OnTerm()
    {
        PluginMM.gangbattlenew.model.OnBattleShengJianUpdate -= updateview;
    }
    protected override void OnShow()
    {
        updateview();
    }

    void updateview()
    {
        updateShengjian();
    }

    void updateShengjian()
    {
        // A hidden panel skips the refresh, and OnShow runs it again when the panel appears.
        if (!Visible)
            return;

        var vGangBattleNewModel = PluginMM.gangbattlenew.model;
        // State 0 applies when the next creation is no later than the next disappearance, for
        // example create 1000 and disappear 1200. Otherwise the state is 2 if a holder name is
        // set, or 1 if not.
        if (vGangBattleNewModel.next_sj_create_time <= vGangBattleNewModel.next_sj_dispeare_time)
        {
            m_shengjianstate = 0;
            var nick = this.FindChild("nametext", false, true);
            mygui_ext.SetText(nick, Lang.GetString("10035"));
        }
        else if (vGangBattleNewModel.sj_player_nick != "")
        {
            m_shengjianstate = 2;
            var nick = this.FindChild("nametext", false, true);
            mygui_ext.SetText(nick, vGangBattleNewModel.sj_player_nick);
        }
        else
        {
            m_shengjianstate = 1;
            var nick = this.FindChild("nametext", false, true);
            mygui_ext.SetText(nick, Lang.GetString("10035"));
        }

        var timertxt = this.FindChild("TimerText", false, true);
        // The callback is bound again on every refresh, with 0.5 passed, so the countdown follows
        // the state chosen above.
        mygui_ext.SetDynText(timertxt.GetComponent<UnityEngine.UI.Text>(), updatetimerstring, null, 0.5f);

    }

    string updatetimerstring(Text text, object data)
    {

        var vGangBattleNewModel = PluginMM.gangbattlenew.model;
        var m_serverTimeSec = TimeUtils.GetServerTimeSec();
        string timerText = "";
        long remain;

        // Before the battle starts the timer shows nothing, whatever the state.
        if (!PluginMM.gangbattlenew.isGameStart())
        {
            return timerText;
        }

        switch (m_shengjianstate)
        {
            case 0:
                // Counts down to creation: with next create 1000 and server time 970 the text
                // reads 30, and it goes negative once that time passes. State 2 has no case, so
                // its text stays empty.
                remain = vGangBattleNewModel.next_sj_create_time - m_serverTimeSec;
                timerText = remain.ToString();

                break;
            case 1:
                remain = vGangBattleNewModel.next_sj_dispeare_time - m_serverTimeSec;
                timerText = remain.ToString();

                break;
            case 3:
                remain = vGangBattleNewModel.next_sj_dispeare_time - m_serverTimeSec;
                timerText = remain.ToString();

                break;
        }

        return timerText;
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_position")
        {
            if (!PluginMM.gangbattlenew.isGameStart())
            {
                Log.LogInfo("义军圣旗 id not found");
                return;
            }

            var facility_dict = PluginMM.small_map.model.items;

            // Only the first facility with sort id 15 is used, and if none is found the role does
            // not move.
            foreach (var iter in facility_dict)
            {
                if (iter.Value.sort_id != 15) continue;

                var role = PluginMM.mainRole.GetMainRole();
                role.StartMoveTo(iter.Value.x, iter.Value.y, null, 0u, true);
                Log.LogInfo("义军圣旗: send move");
                break;
            }
        }
    }
}
