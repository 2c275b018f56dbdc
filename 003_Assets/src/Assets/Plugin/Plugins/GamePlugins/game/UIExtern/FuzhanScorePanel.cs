/*
 * Shows the live score of a two-camp battle from the shared fuzhan model. OnShow subscribes to the
 * model's battle and role events and draws once. UpdateTop splits the scores into own and enemy
 * camp by comparing each camp with the main role's, fills the bars and top list, and starts a
 * single countdown task. UpdateSelf shows the player's own score, and a back press leaves the
 * current scene behaviour.
 */
using System.Collections;
using System.Collections.Generic;
using mygui2;
using PackFuzhan;
using UnityEngine;
using UnityEngine.UI;

public class FuzhanScorePanel : MyPanel2
{
    private FuzhanModel _model;

    protected override void OnInit()
    {
        _model = PluginMM.fuzhan.model;
    }

    protected override void OnShow()
    {
        _model.OnReceiveBattleInfo += UpdateTop;
        _model.OnReceiveRoleInfo += UpdateSelf;
        UpdateTop();
    }

    protected override void OnHide()
    {
    }

    private void UpdateTop()
    {
        // Event handlers may fire while the panel is hidden, and they skip drawing then.
        if (!Visible)
            return;

        var obj = FindChild("Data");
        var hh = obj.FindChild("H_Left");
        var h = obj.FindChild("H_Right");
        var list = FindChild("Content").FindChild("Scroll_View/Viewport/Content").GetComponent<List>();

        int b = 0, s = 0;

        // Exactly two camps are expected; otherwise nothing is drawn and the countdown is not
        // started.
        if (_model._battle_info.vs_info.Count != 2)
            return;

        int pzy = PluginMM.mainRole.GetMainRoleZhenYing();

        if (_model._battle_info.vs_info[0].zhenying == pzy)
        {
            s = _model._battle_info.vs_info[0].score;
            b = _model._battle_info.vs_info[1].score;
        }
        else
        {
            s = _model._battle_info.vs_info[1].score;
            b = _model._battle_info.vs_info[0].score;
        }

        // With s = 30, b = 40 and max_score 100, the left bar gets (0.7, 1) and the right bar gets
        // (0, 0.4).
        hh.FindChild("Slider").GetComponent<ClipSlider>().SetValues(1 - 1f * s / _model._battle_info.max_score, 1);
        h.FindChild("Slider").GetComponent<ClipSlider>().SetValues(0, 1f * b / _model._battle_info.max_score);

        hh.FindChild("Text4").SetText(s + "\\" + _model._battle_info.max_score);
        h.FindChild("Text4").SetText(b + "\\" + _model._battle_info.max_score);
        list.UpdateItems(_model._battle_info.toplist, UpdateList);

        // Battle updates arrive repeatedly, and only one countdown task is kept running.
        if (IsTaskRuning("time_down"))
            return;

        StartTask("time_down", TimeDown());
    }

    IEnumerator TimeDown()
    {
        if (!Visible)
            yield break;
        var o = FindChild("Name_Frame/Time/Text4");
        int end_time = _model._battle_info.end_time, now;

        // Server time is re-read on each pass, so the remaining seconds track end_time; once
        // end_time is reached, the text shows zero.
        while ((now = TimeUtils.GetServerTimeSec()) < end_time)
        {
            int time_down = end_time - now;
            o.SetText(TimeUtils.Format_Time_By_Seconds(time_down));
            yield return 1000;
        }

        o.SetText(TimeUtils.Format_Time_By_Seconds(0));
    }

    private void UpdateSelf()
    {
        if (!Visible)
            return;
        var o = FindChild("Content");
        o.FindChild("Score/Text4").SetText(_model._role_info.score.ToString());
    }

    private void UpdateList(GameObject item, battle_rank data)
    {
        Color c;

        // Rows from the player's own camp and rows from the other camp get two different text
        // colors.
        if (PluginMM.mainRole.GetMainRoleZhenYing() == data.zhenying)
        {
            c = new Color(0.53125f, 0.81640625f, 0.94921875f);
        }
        else
        {
            c = new Color(0.9375f, 0.41796875f, 0.4921875f);
        }

        item.FindChild("Text01").SetTextAndColor(data.nick, c);
        item.FindChild("Text8").SetTextAndColor(data.score.ToString(), c);
    }

    protected override void OnClick(string id)
    {
    }

    public override bool OnPressBack()
    {
        PluginMM.scene.LeaveCurrentBehaviour();
        return true;
    }
}
