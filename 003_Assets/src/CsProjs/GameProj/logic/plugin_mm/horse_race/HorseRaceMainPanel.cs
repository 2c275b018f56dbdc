/*
 * Shows a panel with four horse rows while the race model reports game time, and hides it at any
 * other time. OnShow subscribes UpdateUI to the model's race-info event and OnHide unsubscribes
 * it. Each update refills the rows from the model's horses and starts the "_update_time" title
 * task. That task counts down the betting time, then offers a one-off prompt that calls Enter, and
 * hides the panel once the game begins. Clicking a horse opens the betting panel only for roles
 * holding at least 1000 silver.
 */
using PackHorseRace;
using entity;
using System.Collections;
using mygui2;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;


public class HorseRaceMainPanel : MyPanel2
{
    protected override void OnInit()
    {
        base.OnInit();

    }

    protected override void OnShow()
    {
        // The handler stays live only while the panel is shown, and the direct call fills the rows
        // without waiting for an event.
        PluginMM.horse_race.model.EventRaceInfoUpdate += UpdateUI;
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.horse_race.model.EventRaceInfoUpdate -= UpdateUI;
    }

    void UpdateUI()
    {
        B2C_HORSE_RACE_MAIN race_data = PluginMM.horse_race.model.HorseRaceInfo;
        bool is_game_time = race_data != null && race_data.is_game_time == 1;
        if (is_game_time == false)
        {
            Hide();
            return;
        }

        StartTask("_update_time", _UpdateTime());

        // Objects item_1 to item_4 take horses[0] to horses[3], so the model must supply at least
        // four horses.
        for (int i = 1; i <= 4; ++i)
        {
            GameObject cur_item = FindChild("item_" + i.ToString());

            PackHorseRace.HorseRaceHorseInfo info = race_data.horses[i - 1];
            UpdateHorse(cur_item, info);
        }
    }

    void UpdateHorse(GameObject obj, PackHorseRace.HorseRaceHorseInfo info)
    {
        HorseRace race_data = DB.HorseRaceMap[info.horse_id];

        obj.FindChild("country").SetSprite(HorseRaceControl.GetHorseCountryPic(race_data.country_id));
        obj.SetText("title", race_data.title);

        obj.SetText("head_cnt", info.champion_cnt.ToString());

        GameObject speed_title = obj.FindChild("speed");
        // Physical and explosive are divided by 10 and state by 4 to give slider values; for
        // example, physical 7 gives 0.7.
        speed_title.FindChild<ClipSlider>("bg").Value = race_data.physical / 10.0f;

        GameObject power_title = obj.FindChild("potentiality");
        power_title.FindChild<ClipSlider>("bg").Value = race_data.explosive / 10.0f;

        GameObject confidence_title = obj.FindChild("bg");
        confidence_title.FindChild<ClipSlider>("bg").Value = info.state / 4.0f;

        // A null or zero bet_total shows the odds alone; otherwise the odds are shown with the bet
        // total.
        bool is_bet = info.bet_total != null && info.bet_total > 0;
        if (is_bet)
        {
            obj.SetText("dan", Lang.GetString("horse_race_xiazhu2", info.odds, info.bet_total.Value));
        }
        else
        {
            obj.SetText("dan", Lang.GetString("horse_race_odds", info.odds));
        }

        // bet_high_num is read with .Value, so it must be set whenever a nick is present.
        if (info.bet_high_nick != null && !string.IsNullOrEmpty(info.bet_high_nick))
        {
            obj.SetActive("footer_2", true);

            obj.FindChild("footer_2").GetComponentInChildren<Text>(true).text = string.Format("{0}({1})", info.bet_high_nick, Lang.GetString("horse_race_xiazhu", info.bet_high_num.Value));
        }
        else
        {
            obj.SetActive("footer_2", false);
        }

        GameObject select_tip = obj.FindChild("horse_list");
        // Attaching info here lets OnClick get the clicked horse back through GetData.
        select_tip.SetData(info);

        // A null or zero bet_my_num leaves the label blank.
        bool is_selected = info.bet_my_num != null && info.bet_my_num != 0;
        obj.SetText("bet_my_num", is_selected ? string.Format("{0}", info.bet_my_num.Value) : "");
    }

    IEnumerator _UpdateTime()
    {
        bool is_tip_shown = false;
        CommonMessagePanel timeout_tip_panel = null;

        while (true)
        {
            int now = TimeUtils.GetServerTimeSec();
            B2C_HORSE_RACE_MAIN race_data = PluginMM.horse_race.model.HorseRaceInfo;

            // Inside the inclusive window from bet_begin_time to bet_end_time, the title shows the
            // start time and the minutes left, rounded up; for example, 61 seconds left gives 2.
            bool is_out_of_bet = now < race_data.bet_begin_time || now > race_data.bet_end_time;
            if (is_out_of_bet == false)
            {
                DateTime game_begin_time = TimeUtils.GetServerTimeAsDateTime_AtSec(race_data.game_begin_time);
                string title = Lang.GetString("horse_race_title", game_begin_time.ToString("HH:mm"), UnityEngine.Mathf.CeilToInt((race_data.bet_end_time - now) / 60.0f));

                SetText("title", title);

                yield return 1000;
                continue;
            }

            // Outside the window, including before betting opens, the panel closes once the game
            // has begun and hides any open prompt with it.
            if (now >= race_data.game_begin_time)
            {
                if (timeout_tip_panel != null)
                {
                    timeout_tip_panel.Hide();
                }
                Hide();
                yield break;
            }

            // is_tip_shown limits the prompt to once per run of this loop; answering yes calls the
            // model's Enter.
            if (is_tip_shown == false)
            {
                is_tip_shown = true;
                timeout_tip_panel = CommonMessagePanel.ShowYesNo("", Lang.GetString("horse_race_timeout_tip"), () => PluginMM.horse_race.model.Enter(), null, "", 0);
            }

            // Until the game begins, the title counts down the seconds to game_begin_time.
            int time = race_data.game_begin_time - now;
            SetText("title", Lang.GetString("horse_race_title_time", TimeUtils.Format_Time_By_Seconds(time, false)));

            yield return 1000;
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "help")
        {
            CommonHelpPanel.ShowHelp(Lang.GetString("horse_race_help"),TextAnchor.UpperLeft);
        }
        else if (id == "help_close")
        {
            Hide();
            return;
        }
        else if (id == "horse_list")
        {
            // _cur_sender is the clicked horse_list object, whose data UpdateHorse set.
            PackHorseRace.HorseRaceHorseInfo info = mygui_ext.GetData(_cur_sender) as PackHorseRace.HorseRaceHorseInfo;

            // Roles with less than 1000 silver get a tip instead of the betting panel.
            bool is_silver = PluginMM.role.model.role.silver >= 1000;
            if (is_silver == false)
            {
                BaseMM.notice.ShowTip(Lang.GetString("horse_race_silver_not_enough"), false, false);
                return;
            }

            HorseRaceXiazhuPanel.ShowXiazhu(info.horse_id);
        }
    }
}
