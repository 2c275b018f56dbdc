/*
 * Drives the old-player activation panel. It reads state from the shared OldPlayerModel and
 * switches between a code-entry layout and a layout that shows the friend code. It also runs a
 * countdown to the end time of the activity in cur_opeinfo. On btn_ok it passes the trimmed input
 * to the model, and the model's update event redraws the panel.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using mygui2;
using UnityEngine.UI;

class OldPlayerActiveLogic : UILogic
{
    OldPlayerModel _model;
    GameObject _go_code_input;
    InputField _input_txt;
    GameObject _expire;
    /// <summary>
    /// Must be set before the panel is shown; otherwise the countdown logs an error and stops.
    /// </summary>
    public OpeActivityMenu cur_opeinfo;

    protected override void OnInit()
    {
        _model = PluginMM.old_player.model;
        _go_code_input = FindChild("pas_content/read_code", false, true);
        _expire = FindChild("Pas_timer_txt", false, true);
        _input_txt = _go_code_input.GetComponent<InputField>();
    }

    protected override void OnShow()
    {
        // Subscribe before the first draw so later replies redraw the panel; OnHide removes the
        // handler.
        _model.EventUpdate += UpdateUI;
        UpdateUI();
        // The placeholder shows only while the input is empty.
        _go_code_input.FindChild("input_placeholder", false, true).SetActive(_input_txt.text == "");
    }

    protected override void OnHide()
    {
        _model.EventUpdate -= UpdateUI;
    }
    private void UpdateUI()
    {
        //没激活
        if (_model.Info == null)
        {
            BaseMM.notice.ShowTip("你不是老玩家,玩家发展功能关闭!");
            return;
        }

        StartTask("times", _TimeCount());

        // An empty invitor code selects the entry layout; the code text block appears only when
        // is_old_player is false.
        if(string.IsNullOrEmpty(_model.Info.invitor_code))
        {
            SetActive("con", true);
            SetActive("cont_bg/conent_con", false);
            SetActive("icon_code", false);
            SetActive("content_code", _model.Info.is_old_player == false);
            SetActive("pas_content/read_code", true);
            SetActive("btn_ok", true);
        }
        else
        {
            SetActive("con", true);
            SetActive("cont_bg/conent_con", true);
            SetActive("icon_code", true);
            SetText("icon_code", Lang.GetString("你的好友代码:{0}", _model.Info.invitor_code));
            SetActive("content_code", false);
            SetActive("pas_content/read_code", false);
            SetActive("btn_ok", false);
        }
    }

    IEnumerator _TimeCount()
    {
        if(cur_opeinfo == null)
        {
            Log.LogError("缺少活动配置");
            yield break;
        }
        entity.OpeActivity ope_info = PluginMM.ope_act_comm.model.ope_act_bases_dic[cur_opeinfo.id];
        if (ope_info == null)
        {
            Log.LogError("缺少配置:id:{0}", cur_opeinfo.id);
            yield break;
        }
        // The end time is an absolute server time in seconds, so the remainder is recomputed on
        // every loop.
        int rest_time = ope_info.c__etime_sec;
        while (true)
        {
            int server_time = TimeUtils.GetServerTimeSec();
            int delta_time = rest_time - server_time;   //差值 请求跟现在的时间
            if (delta_time <= 0)
            {
                _expire.SetText("倒计时为零");
                yield break;
            }
            string time_str = "";
            // Days are split off only when strictly over one day: 90000 gives 1 day plus 3600
            // seconds, while exactly 86400 gets no day part.
            if (delta_time > 86400)
            {
                int day = delta_time / 86400;
                time_str = Lang.GetString("{0}天", day);
                delta_time -= day * 60 * 60 * 24; //减去天数直接的秒数
            }
            time_str += TimeUtils.Format_Time_By_Seconds(delta_time, true);
            _expire.SetText(string.Format("老玩家发展倒计时:{0}", time_str));
            // Hands 500 to the task runner as the wait between refreshes.
            yield return 500;
        }
    }

    protected override void OnClick(string id)
    {
        if (id == null)
            return;
        if (id == "btn_ok")
        {
            string act_code = _input_txt.text.Trim();

            // Because the input is trimmed, whitespace-only entries are refused and never sent.
            bool is_ok = !string.IsNullOrEmpty(act_code);
            if (false == is_ok)
            {
                BaseMM.notice.ShowTip(Lang.GetString("玩家发展码不能为空"));
                return;
            }

            _model.Active(act_code);
        }
        else if (id == "input_placeholder")
        {
            _go_code_input.FindChild("input_placeholder", false, true).SetActive(false);
            _input_txt.Select();
        }

    }

    protected override void OnChange(string id)
    {
    }
}
