/*
 * Shows a countdown panel with both sides' war scores. ShowMMSS stores the start values and calls
 * Show. OnShow subscribes to the model's base-info update event, starts the countdown, shows the
 * side slots for the main role's camp and schedules one score refresh. OnHide removes the
 * subscription, and when the countdown ends the camera shakes, the callback runs and the panel
 * hides itself.
 */
using System;
using UnityEngine;
using mygui2;
using System.Collections;

class JunbeiZhenyinTimePanel : mygui2.MyPanel2 {
    private GameObject _time_text;

    private Action _callback;
    private int _second;
    private int _initsecond;
    private string _title;
    private bool _auto_count;

    private JunbeiModel _model;


    /// <summary>
    /// The object arguments are cast directly, so a non-string title or a non-Action callback
    /// throws; null passes both casts, and a null callback is skipped at the end.
    /// </summary>
    public static JunbeiZhenyinTimePanel ShowMMSS(object title, int second, object callback, bool auto_count = true)
    {
        var panel = new JunbeiZhenyinTimePanel();
        panel._ShowMMSS((string)title, second, (Action)callback, auto_count);
        return panel;
    }

    protected override void OnInit() {
        this._time_text = FindChild("Time_Text");

        _model = PluginMM.junbei.model;
    }

    void HandleEventJWarBaseInfoUpdate()
    {
        // Entries with camp id 1 go to the "me" label and every other entry to the enemy label, so
        // with several non-1 entries the last one wins.
        for (var i = 0; i < _model._war_base_info.zhen_yin_score.Count; ++i)
        {
            if (_model._war_base_info.zhen_yin_score[i].zhen_yin_id == 1)
            {
                var me_score = FindChild("Me_Score_Text");
                var score = _model._war_base_info.zhen_yin_score[i].score;
                mygui_ext.SetText(me_score, score.ToString());
                continue;
            }

            var enemy_score = FindChild("Enemy_Score_Text");
            var score2 = _model._war_base_info.zhen_yin_score[i].score;
            mygui_ext.SetText(enemy_score, score2.ToString());
        }
    }

    private void _ShowMMSS(string title, int second, Action callback, bool auto_count) {
        _second = second;
        _title = title;
        _initsecond = second;
        _callback = callback;
        _auto_count = auto_count;
        Show();
    }

    protected override void OnShow() {
        // Paired with the removal in OnHide so repeated show and hide do not stack handlers.
        PluginMM.junbei.model.EventJWarBaseInfoUpdate += HandleEventJWarBaseInfoUpdate;

        this.StartTask("showeffect", this.ShowEffect());

        var zhenYing = PluginMM.mainRole.GetMainRoleZhenYing();
        // Camp 1 shows the left slot and attack placeholder; any other value shows the right slot
        // and defend placeholder.
        if (zhenYing == 1)
        {
            this.FindChild("Left_Slot").SetActive(true);
            this.FindChild("null_defend_icon").SetActive(false);
            this.FindChild("Right_Slot").SetActive(false);
            this.FindChild("null_attack_icon").SetActive(true);
        }
        else
        {
            this.FindChild("Left_Slot").SetActive(false);
            this.FindChild("null_defend_icon").SetActive(true);
            this.FindChild("Right_Slot").SetActive(true);
            this.FindChild("null_attack_icon").SetActive(false);
        }

        StartTask("updatewarinfo", UpdateWarInfo());
    }

    protected override void OnHide() {
       PluginMM.junbei.model.EventJWarBaseInfoUpdate -= HandleEventJWarBaseInfoUpdate;
    }

    public override bool OnPressBack() {

        return true;
    }

    private IEnumerator UpdateWarInfo()
    {
        yield return 1000;

        // Fills the scores once after the wait, even if no update event arrives.
        this.HandleEventJWarBaseInfoUpdate();
    }

    private IEnumerator ShowEffect()
    {
        // With second 3 the text shows 3, 2, 1 before the loop exits; a start of 0 or less goes
        // straight to the shake.
        while (_second > 0)
        {
            mygui_ext.SetText(_time_text, TimeUtils.Format_Time_By_Seconds(_second, false));

            yield return 1000;

            _second--;
        }

        PluginMM.camera.PlayShock();

        yield return 1000;

        if (_callback != null)
        {
            _callback();
        }

        Hide();
    }
}
