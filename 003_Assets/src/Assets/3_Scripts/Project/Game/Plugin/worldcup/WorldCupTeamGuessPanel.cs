/*
 * Shows a guessing panel that pages through rounds of matches and draws each match in the chosen
 * round on one of four fixed cards. Each card shows a guess button or odds, the side already
 * picked and the stake. On show, the panel subscribes to the model's team-guess update event,
 * picks a starting round from server time and draws; on hide, it unsubscribes. UpdateRoundInfo
 * sets the arrows and the status label, asks the model for the round's guess list, then calls
 * UpdateRoundResult. The update event also calls UpdateRoundResult to redraw the cards. A card's
 * guess button opens the betting panel, prefilled with any earlier pick and stake.
 */
using System;
using System.Collections.Generic;
using entity;
using mygui2;
using PackWorldCup;
using UnityEngine;

//世界杯竞猜面板
public class WorldCupTeamGuessPanel :MyPanel2
{
    /// <summary>
    /// Cached in OnInit and used by every other method, so OnInit must run before OnShow.
    /// </summary>
    WorldCupModel _model;
    //当前显示的轮次, 信息的索引
    int _round_index = 0;

    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.worldcup.model;
    }

    protected override void OnShow()
    {
       
        // Subscribed before the null check, so an early return still leaves it paired with the
        // removal in OnHide.
        _model.EventTeamGuessUpdate += UpdateRoundResult;

        var team_guesd_result = _model.TeamGuessInfo;
        if (team_guesd_result == null)
            return;

        var list = _model.GetTeamRoundInfo();

        //默认显示第一个轮数
        _round_index = -1;
        //算出当前时间 落在哪个轮次
        var server_time = TimeUtils.GetServerBeijingTime();
        //最后一个已结束的轮次
        for (int i = 0; i < list.Count; i++)
        {
            var round = list[i];
            // Keeps the highest index whose end time has already passed, without assuming the list
            // is sorted.
            if (server_time >= TimeUtils.Parse_DateTime(round.end_time))
            {
                _round_index = i;
            }
        }
        //显示已结束轮次的下一轮
        if (_round_index < list.Count - 1)
            _round_index++;
        // With three rounds where the first two have ended, the index ends at 1 and becomes 2. If
        // all three ended, it stays at 2. If none ended, it goes from -1 to 0.
        UpdateUI();
    }

   
    protected override void OnHide()
    {
       
        _model.EventTeamGuessUpdate -= UpdateRoundResult;
    }

    void UpdateUI()
    {
        UpdateRoundInfo();
    }

    //左右箭头切换轮次信息
    void UpdateRoundInfo()
    {
        var team_round = _model.GetTeamRoundInfo();

        // _round_index must lie inside the round list; OnShow and the arrow handlers keep it
        // there.
        var round_info = team_round[_round_index];

        if (_round_index > 0)
            SetActive("Button_Left", true);
        else
            SetActive("Button_Left", false);
        SetActive("Button_Right", _round_index < team_round.Count - 1);

        //收集当前轮次可竞猜的队伍id, 刷新下竞猜详情
        var ids = new List<string>();
        foreach (var c in round_info.competitons)
        {
            ids.Add(c.unique_key.ToString());
        }
        // Requests guess details for every match key in this round; when the model raises its
        // update event, UpdateRoundResult redraws the cards.
        _model.GetTeamGuessList(ids);

        var now = TimeUtils.GetServerBeijingTime();

        // At exactly the end time the round counts as closed, and at exactly the start time as
        // open. Shown times are converted with BeijingTimeToServerTime before formatting.
        if (now >= TimeUtils.Parse_DateTime(round_info.end_time))
        {
            SetText("Label_GuanBi", Lang.GetString("WorldCup_Competition_Close"));
        }
        else if (now < TimeUtils.Parse_DateTime(round_info.start_time))
        {
            var local_time = TimeUtils.BeijingTimeToServerTime(TimeUtils.Parse_DateTime(round_info.start_time));
            SetText("Label_GuanBi", Lang.GetString("WorldCup_Competition_TimeNotOpen",local_time.ToString("yyyy # MM # dd H : mm"))); //活动开启时间
        }
        else
        {
            var local_time = TimeUtils.BeijingTimeToServerTime(TimeUtils.Parse_DateTime(round_info.end_time));
            SetText("Label_GuanBi", Lang.GetString("WorldCup_Competition_TimeOpen",local_time.ToString("yyyy # MM # dd H : mm"))); //活动结束时间
        }

        UpdateRoundResult();
    }
    void UpdateRoundResult()
    {
        // The win and lose totals come from the model as a whole, not from the shown round.
        SetText("Label_WinLose", Lang.GetString("WorldCup_TeamGuess_WinLose", _model.TeamGuessWinNum, _model.TeamGuessLoseNum));

        var list = _model.GetTeamRoundInfo();
        var round = list[_round_index];
   
        // Card slots are named team1 to team4. A round with two matches shows team1 and team2 and
        // hides the rest. Matches past the fourth are not drawn.
        for (int i = 1; i <= 4; i++)
        {
            UnityEngine.GameObject go = FindChild("team"+i);

            if (i > round.competitons.Count)
            {
                go.SetActive(false);
                continue;
            }
            go.SetActive(true);

            var team = round.competitons[i-1]; //竞猜队伍
            // Attaches the match to the card so OnClick can read it back from the clicked object.
            mygui_ext.SetData(go,team);
            var team_result = _model.GetTeamGuessResult(team.unique_key); //竞猜结果

            //本垒信息
            mygui_ext.SetSprite(mygui_ext.FindChild(go,"Image_logo1"), "Map/" + team.country_id1);

            //客队信息
            mygui_ext.SetSprite(mygui_ext.FindChild(go,"Image_logo2"), "Map/" + team.country_id2);

            // A missing result or missing ratio shows the guess button; otherwise the ratio text
            // replaces it.
            if (team_result == null || team_result.ratio == null)
            {
                mygui_ext.SetActive(go, "Button_Guess",true,true);
                mygui_ext.SetActive(go, "Label_BiFen",false,true);
            }
            else
            {
                mygui_ext.SetActive(go, "Button_Guess",false,true);
                mygui_ext.SetActive(go, "Label_BiFen",true,true);
                mygui_ext.SetText(go, "Label_BiFen",team_result.ratio);
            }

            //结果 时间还没到之前没有结果
            bool is_win = team_result != null && (team_result.is_win ?? false);
            mygui_ext.SetActive(go, "Image_Win",is_win,true); //押中

            // With no chosen country, all pick and stake markers are hidden and the rest of this
            // card is skipped.
            if (team_result == null || team_result.country_id == null)
            {
                mygui_ext.SetActive(go, "Image_win",false,true);
                mygui_ext.SetActive(go, "Image_lose",false,true);
                mygui_ext.SetActive(go, "Image_jz",false,true);
                mygui_ext.SetActive(go, "Image_YiTouZhu",false,true);
                mygui_ext.SetActive(go, "Label_Money",false,true);
                continue;
            }

            // The first country lights Image_win and the second lights Image_lose. For any other
            // id, the error branch leaves these three images unchanged, but the staked marker and
            // amount below are still shown.
            if (team_result.country_id.Value == team.country_id1)
            {
                mygui_ext.SetActive(go, "Image_win",true,true);
                mygui_ext.SetActive(go, "Image_lose",false,true);
                mygui_ext.SetActive(go, "Image_jz",false,true);
            }
            else if (team_result.country_id.Value == team.country_id2)
            {
                mygui_ext.SetActive(go, "Image_win",false,true);
                mygui_ext.SetActive(go, "Image_lose",true,true);
                mygui_ext.SetActive(go, "Image_jz",false,true);
            }
            else if (team_result.country_id.Value == 9999) //平局投注
            {
                mygui_ext.SetActive(go, "Image_win",false,true);
                mygui_ext.SetActive(go, "Image_lose",false,true);
                mygui_ext.SetActive(go, "Image_jz",true,true);
            }
            else
            {
                Log.LogError("数据处理异常, {0} {1} {2}", team.country_id1, team.country_id2, team_result.country_id.Value);
            }

            mygui_ext.SetActive(go, "Image_YiTouZhu",true,true);
            mygui_ext.SetActive(go, "Label_Money", true, true);
            // A null stake is shown as "+0".
            mygui_ext.SetText(go, "Label_Money",$"+{team_result.equip_num ?? 0}");
        }
    }

    protected override void OnClick(string id)
    {
        // Matches every button id that begins with Button_Guess, so each card's button lands here.
        if (id.StartsWith("Button_Guess"))
        {
            var rounds = _model.GetTeamRoundInfo();
            var round = rounds[_round_index];
            var now = TimeUtils.GetServerBeijingTime();
            //不在竞猜时间内
            if (!(now > TimeUtils.Parse_DateTime(round.start_time) && now < TimeUtils.Parse_DateTime(round.end_time)))
            {
                BaseMM.notice.ShowTip (Lang.GetString ("WorldCup_NotOpen"), false, false);
                return;
            }
            //竞猜结果界面
            var date = mygui_ext.FindData<WorldCupTeamBase>(_cur_sender);
            var result = _model.GetTeamGuessResult(date.unique_key);
            // A stake already at 9999 or more blocks further betting on this match.
            if(result != null && result.equip_num != null && result.equip_num >= 9999)
            {
                BaseMM.notice.ShowTip (Lang.GetString ("WorldCup_Bounty_Max"), false, false);
                return;
            }
            // Zero is passed for both pick and amount when there is no earlier guess.
            int country_id = 0;
            if (result != null && result.country_id != null)
                country_id = result.country_id.Value;
            int default_value = 0;
            if (result != null && result.equip_num != null)
                default_value = result.equip_num.Value;
            WorldCupXiazhuPanel.ShowXiazhu(
                date.unique_key/*pk*/,
                date.country_id1,
                date.country_id2,
                true/*是队伍*/,
                country_id,
                default_value/*默认输入金额*/,
                null
                 );
            return;
        }

        switch (id)
        {
            case "Button_Close":
                Hide();
                break;
            case "Button_Left":

                // Each arrow moves by one within the list's bounds, then redraws and asks the
                // model for the new round's guess list again.
                if (_round_index <= 0) return;
                _round_index--;
                UpdateRoundInfo();
                break;
            case "Button_Right":

                var round_team = _model.GetTeamRoundInfo();
                if (_round_index >= round_team.Count - 1) return;
                _round_index++;
                UpdateRoundInfo();
                break;
        }
        
    }
}
