/*
 * Shows a match title, a countdown to the fight's end time, and up to ten life markers per camp,
 * all read from the bt_js model. OnShow subscribes UpdateUI to two model events and calls it once,
 * and OnHide removes the same handlers. UpdateUI needs both StartFightInfo and FightLifeInfo, then
 * restarts the named countdown task. The file also declares two plain team-data holders.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using PackBestTeam;
using mygui2;

public class BT_js_score_panel : MyPanel2
{
    GameObject _time;

    List<GameObject> _left_node;
    List<GameObject> _right_node;

    BT_CSModel _model;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        base.OnInit();

        _model = PluginMM.bt_cs.model;

        _time = FindChild("$time");

        _left_node = new List<GameObject>();
        _right_node = new List<GameObject>();
        // Marker i for the left camp is "$score_r" + i and for the right camp is "$score_" + i,
        // stored at list index i - 1.
        for (int i = 1; i <= 10; i++)
        {
            _left_node.Add(FindChild("$score_r" + i.ToString()));
            _right_node.Add(FindChild("$score_" + i.ToString()));
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool OnPressBack()
    {
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        PluginMM.bt_js.model.EventStartPKInfoUpdate += UpdateUI;
        PluginMM.bt_js.model.EventFightLifeUpdate += UpdateUI;
        UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
        PluginMM.bt_js.model.EventStartPKInfoUpdate -= UpdateUI;
        PluginMM.bt_js.model.EventFightLifeUpdate -= UpdateUI;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateUI()
    {
        string name = "";
        PackBestTeam.PKM2C_BEST_TEAM_JS_VS_INFO cdata = PluginMM.bt_js.model.StartFightInfo;
        // If either model object is still null, nothing is updated: the title, timer and markers
        // all keep their previous state.
        if (cdata == null)
        {
            return;
        }
        PackBestTeam.PKM2C_BEST_TEAM_JS_UPDATE cdata1 = PluginMM.bt_js.model.FightLifeInfo;
        if (cdata1 == null)
        {
            return;
        }

        // A top_n of 2 or 4 picks a fixed title plus a round suffix. Any other value passes top_n
        // / 2 and the round into one format; for example, top_n 16 passes 8.
        int sum = cdata.top_n;
        if (sum == 2)
        {
            name = Lang.GetString("最佳团队间商-{0}");

            name += Lang.GetString("第{0}轮", cdata.round);
            SetText("$name", name);
        }
        else if (sum == 4)
        {
            name = Lang.GetString("最佳团队跨服商-{0}");

            name += Lang.GetString("第{0}轮", cdata.round);
            SetText("$name", name);
        }
        else
        {
            SetText("$name", Lang.GetString("最佳团队全民商-{0}第{1}轮", sum / 2, cdata.round));
        }
        StartTask("FIGHT_TIME", _checktime());

        // Every marker is hidden before the current counts are shown, so a drop in life also hides
        // the extra markers. For example, a camp1_life of 3 leaves only $score_r1 to $score_r3
        // visible.
        for (int index = 0; index < 10; index++)
        {
            _left_node[index].SetActive(false);
            _right_node[index].SetActive(false);
        }

        int camp1_number = cdata1.camp1_life;
        int camp2_number = cdata1.camp2_life;

        for (int i = 1; i <= camp1_number; i++)
        {
            _left_node[i - 1].SetActive(true);
        }

        for (int i = 1; i <= camp2_number; i++)
        {
            _right_node[i - 1].SetActive(true);
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator _checktime()
    {
        // The info object is read once when the task first runs, so the loop keeps using that
        // object's end_time.
        PackBestTeam.PKM2C_BEST_TEAM_JS_VS_INFO cdata = PluginMM.bt_js.model.StartFightInfo;

        while (true)
        {
            int t1 = cdata.end_time;
            int second = 0;
            second = t1 - TimeUtils.GetServerTimeSec();
            // If the end time has already passed, the timer is clamped to show zero instead of a
            // negative value.
            if (second <= 0)
                second = 0;
            // The loop stops once _time is null.
            if (_time != null)
                mygui_ext.SetText(_time, TimeUtils.Format_Time_By_Seconds(second, false));
            else
                break;
            yield return 500;
        }
    }
}

public class ViewTeamData
{
    public int team_id;

    public ViewTeamData(int team_id)
    {
        this.team_id = team_id;
    }
}

public class XiazhuTeamData
{
    public int team_id;
    public int key;
    public string team_title;
    public int top_n;

    public XiazhuTeamData(int team_id, int key, string team_title, int top_n)
    {
        this.team_id = team_id;
        this.key = key;
        this.team_title = team_title;
        this.top_n = top_n;
    }
}
