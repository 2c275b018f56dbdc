/*
 * Shows the current match's two team scores, a title chosen from the bracket size, and a countdown
 * to the match start. UpdateInfo runs on show and on every prepare-info update event, then starts
 * the countdown coroutine under the task name time_event. OnPressBack returns false, so back
 * presses are not consumed.
 */
using System.Collections;
using UnityEngine;
using mygui2;

public class BT_js_prepare_top_panel : MyPanel2
{
	protected override void OnInit ()
	{
	}

    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnShow()
    {
        PluginMM.bt_js.model.EventPrepareInfoUpdate += UpdateInfo;
        UpdateInfo();
    }
        
    protected override void OnHide()
    {
        PluginMM.bt_js.model.EventPrepareInfoUpdate -= UpdateInfo;
    }
        

	public void UpdateInfo()
	{
        var prepare_info = PluginMM.bt_js.model.PrepareInfo;
        if (prepare_info == null)
            return;

        SetText("team1_score", string.Format("[{0}] {1}", prepare_info.vs_info.team1_title, prepare_info.vs_info.team1_score));
        SetText("team2_score", string.Format("[{0}] {1}", prepare_info.vs_info.team2_title, prepare_info.vs_info.team2_score));

        // A top_n of 2 uses the final title and 4 uses the semifinal title. Any other size passes
        // half of top_n into the format, so 8 gives 4.
        if (prepare_info.top_n == 2)
        {
            SetText("big_title", Lang.GetString("best_team_js_final_title"));
        } else if (prepare_info.top_n == 4)
        {
            SetText("big_title", Lang.GetString("best_team_js_semifinal_title"));
        } else
        {
            SetText("big_title", Lang.GetString("best_team_js_prepare_title", prepare_info.top_n/2));
        }

        StartTask("time_event", _CountTime());
	}

    private IEnumerator _CountTime()
    {
        const int PERIOD = 500;
        // The start time is read once, when the coroutine begins. The remaining time is the start
        // time minus the current server seconds, clamped to 0 after the start. For example, a
        // start of 1000 read at 940 shows 60.
        int last_time = PluginMM.bt_js.model.PrepareInfo.start_time;
        while(true)
        {
            int now_time = TimeUtils.GetServerTimeSec();
            int use_time = last_time - now_time;
            if ( use_time < 0 )
                use_time = 0;

            SetText("time_txt", Lang.GetString("best_team_js_time", TimeUtils.Format_Time_By_Seconds(use_time, false)));

            yield return PERIOD;
        }
    }
}
