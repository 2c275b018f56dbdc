/*
 * Lets the player pick countries inside eight group slots, found once at init, and send those
 * picks as a prediction. Each model update redraws every slot from the team data in order,
 * rebuilds the chosen-id list from the server's is_choice flags and decides whether the submit and
 * start buttons show. Clicks on country logos then edit that list locally, allowing at most two
 * countries per open group and only before the prediction end time. The guess button sends the
 * list through the model. OnShow does not draw, so the first drawing waits for an update event.
 */
using PackWorldCup;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class WorldCupTeamPredictPanel : mygui2.MyPanel2
{
    private WorldCupModel _model;
    private List<GameObject> _team_objects = new List<GameObject>();
    private List<int> _choose_ids = new List<int>();
    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.worldcup.model;
        _team_objects.Clear();
        _team_objects.Add(FindChild("FTantSgJtk9VLG5z0QI/group_1"));
        _team_objects.Add(FindChild("FTantSgJtk9VLG5z0QI/group_2"));
        _team_objects.Add(FindChild("FTantSgJtk9VLG5z0QI/group_3"));
        _team_objects.Add(FindChild("FTantSgJtk9VLG5z0QI/group_4"));
        _team_objects.Add(FindChild("FTantSgJtk9VLG5z0QI/group_5"));
        _team_objects.Add(FindChild("FTantSgJtk9VLG5z0QI/group_6"));
        _team_objects.Add(FindChild("FTantSgJtk9VLG5z0QI/group_7"));
        _team_objects.Add(FindChild("FTantSgJtk9VLG5z0QI/group_8"));
    }

    protected override void OnShow()
    {
        _choose_ids.Clear();
        _model.EventTeamPredictUpdate += UpdateUI;
    }

    protected override void OnHide()
    {
        _model.EventTeamPredictUpdate -= UpdateUI;
    }

    private void UpdateUI()
    {
        if (null == _model.TeamPredictInfo)
        {
            return;
        }

        // The prediction window is open while server time is still before the end time; afterwards
        // the submit button is hidden.
        bool is_predict = TimeUtils.GetServerTimeSec() < _model.TimeInfo.team_predict_end_time;

        if (is_predict)
        {
            base.SetText("sub_btn_txt", Lang.GetString("120_00006"));
            base.SetActive("btnGuess", true);
        }
        else
        {
            base.SetText("sub_btn_txt", Lang.GetString("120_00007"));
            base.SetActive("btnGuess", false);
        }

        int index = 0;
        var list = new List<string>();
        // UpdateTeamInfo adds back every country flagged is_choice, so local picks that were never
        // sent are replaced by the server's state.
        _choose_ids.Clear();
        foreach (var team in _model.TeamPredictInfo.team_info)
        {
            // Team entries map to slots by position, so team_info must hold at most eight entries,
            // in the same order as the group slots.
            GameObject obj = _team_objects[index];
            UpdateTeamInfo(obj, team);

            // Collects the names of the first two unopened groups in order. For example, if groups
            // 5 to 8 are unopened, the list holds the names of groups 5 and 6.
            if (false == team.is_open && list.Count < 2)
            {
                list.Add(obj.FindChild<Text>("txtTeam").text);
            }
            ++index;
        }

        // The start button needs an open window and exactly two unopened groups to name in its
        // text.
        is_predict = TimeUtils.GetServerTimeSec() < _model.TimeInfo.team_predict_end_time && list.Count == 2;
        if (is_predict)
        {
            base.SetActive("btnStart", true);
            base.SetText("btnStart", Lang.GetString("120_00013", list[0], list[1]));
        }
        else
        {
            base.SetActive("btnStart", false);
        }
    }

    private void UpdateTeamInfo(GameObject obj, WorldCupTeamInfo team)
    {
        var txt = obj.FindChild<Text>("txtTeam");
        if (!team.is_open)
        {
            txt.color = TextStyleUtils.GetColor(TextStyleId.TEAM_UNOPEN);
        }
        else
        {
            txt.color = TextStyleUtils.GetColor(TextStyleId.TEAM_NORMAL);
        }
        obj.SetActive("unopen", !team.is_open);
        // Logo children are numbered from 1 and follow the order of country_info.
        int index = 1;
        foreach (var country in team.country_info)
        {
            var item = obj.FindChild(string.Format("teamLogo_{0}", index));
            item.SetSprite("WorldCupCountryIcon/" + country.country_id);
            item.SetActive("imgFrame", country.is_choice);
            // The country stored here is what OnClick reads back from the clicked logo.
            item.SetData(country);
            if (country.is_choice)
            {
                _choose_ids.Add(country.country_id);
            }
            ++index;
        }
    }

    protected override void OnClick(string id)
    {
        if (id.StartsWith("teamLogo_"))
        {
            bool is_predict = TimeUtils.GetServerTimeSec() < _model.TimeInfo.team_predict_end_time;
            if (false == is_predict)
            {
                BaseMM.notice.ShowTip(Lang.GetString("120_00015"));
                return;
            }
            var data = _cur_sender.GetData() as WorldCupTeamCountryInfo;
            int cur_group_id = DB.WorldCupCountryBaseMap[data.country_id].group_id;
            // Group ids start at 1, so group 3 maps to team_info[2], which matches the slot order.
            var team = _model.TeamPredictInfo.team_info[cur_group_id - 1];
            if (false == team.is_open)
            {
                BaseMM.notice.ShowTip(Lang.GetString("120_00022"));
                return;
            }

            // Clicking a country that is already chosen deselects it instead of selecting it.
            if (_choose_ids.Contains(data.country_id))
            {
                _cur_sender.gameObject.SetActive("imgFrame", false);
                _choose_ids.Remove(data.country_id);
                return;
            }

            // Counts the picks already made in the clicked country's group. If group 2 holds two
            // picks, num is 2 and a third pick is rejected.
            int num = 0;
            foreach (var id_new in _choose_ids)
            {
                int group_id = DB.WorldCupCountryBaseMap[id_new].group_id;
                if (group_id != cur_group_id)
                {
                    continue;
                }
                ++num;
            }
            is_predict = num < 2;
            if (is_predict)
            {
                _cur_sender.gameObject.SetActive("imgFrame", true);
                BaseMM.notice.ShowTip(Lang.GetString("120_00021", DB.WorldCupCountryBaseMap[data.country_id].title));
                _choose_ids.Add(data.country_id);
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("120_00014"));
                return;
            }
        }
        else if (id == "SGAZ8aI0WJEYJnH1mOfB/back_btn")
        {
            Hide();
        }
        else if (id == "btnGuess")
        {
            // Sends the list as it stands; the count per group is only enforced by the click
            // checks above.
            _model.TeamPredict(_choose_ids);
        }
    }
}
