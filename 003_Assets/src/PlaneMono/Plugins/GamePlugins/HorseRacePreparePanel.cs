/*
 * Shows the pre-race panel. If the cached main race info says betting is open, it labels one slot
 * per horse with its configured title and country picture. It then starts a task that keeps
 * showing the time left until the race begins.
 */
using mygui2;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class HorseRacePreparePanel : MyPanel2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        base.OnInit();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        PackHorseRace.B2C_HORSE_RACE_MAIN model = PluginMM.horse_race.model.HorseRaceInfo;
        // is_game_time must equal exactly 1. A missing reply counts as closed, and then only a tip
        // appears and no countdown starts.
        bool is_open_bet = model != null && model.is_game_time == 1;
        if (!is_open_bet)
        {
            BaseMM.notice.ShowTip("643520", false, false);
            return;
        }

        int i = 1;
        foreach (var horse_info in model.horses)
        {
            var horse_config = DB.HorseRaceMap[horse_info.horse_id];
            // Slots are found by the names uno_image1, uno_image2, and so on, following the
            // model's order_by sorting.
            var go = FindChild("uno_image" + i.ToString(), false, true);
            mygui_ext.SetText(go, "uno_text", horse_config.title);
            mygui_ext.SetSprite(mygui_ext.FindChild(go, "uno_soul", false, true), HorseRaceControl.GetHorseCountryPic(horse_config.country_id));
            i++;
        }
        StartTask("CountTime", _CountTime());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _CountTime()
    {
        // Captured once, so a later main reply that replaces HorseRaceInfo does not change what
        // this loop counts toward.
        var m = PluginMM.horse_race.model.HorseRaceInfo;
        while (true)
        {
            // Recomputed from server time on each pass, e.g. a begin time of 1000 and a current
            // time of 940 give 60. The loop has no exit and runs until the task is stopped.
            int left_seconds = m.game_begin_time - TimeUtils.GetServerTimeSec();
            string left_text = TimeUtils.Format_Time_By_Seconds(left_seconds, false);
            SetText("uno_text_end", left_text);
            yield return 1000;
        }
    }
}
