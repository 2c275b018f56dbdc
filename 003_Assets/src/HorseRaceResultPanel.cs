/*
 * Shows a horse race result once the shared model reports game time, treating the horse with the
 * lowest rank value as the winner. It fills the panel with that horse's country icon, title, the
 * player's winnings, the total payout and the top bettor's winnings, each computed as a bet amount
 * times the horse's odds. Closing hides the panel and then leaves the current scene behaviour.
 */
using UnityEngine;
using PackScene;
using PackWorldCup;
using PackHorseRace;
using entity;
using mygui2;

public class HorseRaceResultPanel : MyPanel2
{
    protected override void OnInit()
    {
        base.OnInit();
    }

    protected override void OnShow()
    {
        HorseRaceModel model = PluginMM.horse_race.model;

        B2C_HORSE_RACE_MAIN mainInfo = model.HorseRaceInfo;

        // Without race info, or while is_game_time is not 1, only a tip is shown and the texts
        // keep their previous values.
        if (mainInfo == null || mainInfo.is_game_time != 1)
        {
            BaseMM.notice.ShowTip("horse_race_result_not_ready", false, false);
            return;
        }

        PackHorseRace.HorseRaceHorseInfo horseInfo = null;
        foreach (PackHorseRace.HorseRaceHorseInfo info in mainInfo.horses)
        {
            // The strict comparison keeps the first horse listed when ranks tie.
            if (horseInfo == null || info.rank < horseInfo.rank)
            {
                horseInfo = info;
            }
        }

        HorseRace horseConfig = DB.HorseRaceMap[horseInfo.horse_id];

        mygui_ext.SetSprite(FindChild("iconCountry", false, true), HorseRaceControl.GetHorseCountryPic(horseConfig.country_id));

        SetText("txt_title", horseConfig.title);

        float cur_win = 0;
        if (horseInfo.bet_my_num != null)
        {
            // A bet of 100 at odds 2.5 gives 250; a null bet leaves 0.
            cur_win = horseInfo.bet_my_num.Value * horseInfo.odds;
        }
        SetText("txt_win", Lang.GetString("world_cup_lotto_win_tip1", cur_win));

        float total_win = 0;
        if (horseInfo.bet_total != null)
        {
            total_win = horseInfo.bet_total.Value * horseInfo.odds;
        }

        string nick = horseInfo.bet_high_nick;
        float max_win = 0;
        if (horseInfo.bet_high_num != null)
        {
            max_win = horseInfo.bet_high_num.Value * horseInfo.odds;
        }
        // Only the nickname falls back; max_win still comes from bet_high_num.
        if (string.IsNullOrEmpty(horseInfo.bet_high_nick))
        {
            nick = Lang.GetString("world_cup_lotto_unknow");
        }

        SetText("txt_record", Lang.GetString("world_cup_lotto_record_all2", horseInfo.odds, total_win, nick, max_win));
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "btn_close":
                {
                    Hide();
                    PluginMM.scene.LeaveCurrentBehaviour();
                    break;
                }
        }
    }
}
