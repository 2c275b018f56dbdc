/*
 * Runs a bonus wheel round in a Unity panel. On show it subscribes to the model's bonus-update
 * event and starts an intro effect coroutine whose leave callback refreshes the UI from model
 * state. Clicks on the two choice buttons send a play request while spins remain, and the result
 * event drives a pointer spin. Two flags block clicks while either coroutine is running, and each
 * leave callback clears its flag and calls UpdateUI. When no spins remain, a click opens the
 * high-score panel or triggers a model update, then hides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using UnityEngine.UI;

public class LabaBonusPanel : MyPanel2
{
    private LabaModel _model;

    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.laba.model;
        _depth = 3000;
        _score = this.FindChild<ArtText>("score");
        _pointer = FindChild("pointer");
    }

    private ArtText _score;
    private GameObject _pointer;

    protected override void OnShow()
    {
        // Cleared on every show so a high-score reward from an earlier showing is not reused by
        // OnClick.
        _last_result = null;
        PluginMM.laba.model.EventBonusUpdate += HandleEventBonusUpdate;
        PlayEffect("N726%d", FindChild("but_jhsure"), Vector2.zero, float.MaxValue, -5);
        PlayEffect("N726%d", FindChild("but_jhcancel"), Vector2.zero, float.MaxValue, -5);
        _now_choose = -1;
        StartTask("efect", _Effect());
    }

    bool _play_show_effect = false;
    IEnumerator _Effect()
    {
        // The leave callback restores the other UI roots and reads the model only after the intro
        // wait, which keeps _last_pos and _last_multy current before any spin.
        Task.SetLeave(() =>
        {
            _play_show_effect = false;
            SetActive("UIRootOthers", true);
            UpdateUI();
        });
        _play_show_effect = true;
        SetActive("UIRootOthers", false);
        PluginMM.mainui.PlayEffect("ui_commongetframeeffect5", 0);
        yield return 1330;
    }

    protected override void OnHide()
    {
        PluginMM.laba.model.EventBonusUpdate -= HandleEventBonusUpdate;
    }



    void HandleEventBonusUpdate(PackLaba.M2C_LABA_BONUS_PLAY t1)
    {
        StartTask("update", _PlayRewardEffect(t1));
    }

    IEnumerator _PlayRewardEffect(PackLaba.M2C_LABA_BONUS_PLAY result)
    {
        LabaScorePanel score_panel = null;
        _last_result = result;

        int result_pos = result.result_pos;
        // Each slot spans 45 degrees, with position 1 at 0; result_pos 3 gives -90.
        float rot2 = -45 * (result_pos - 1);
        float cur_rot = -45 * (_last_pos - 1);
        int rounds = 3;
        // Subtracting three full turns makes the pointer spin clockwise at least three times; with
        // result 3 the target is -90 - 1080 = -1170.
        rot2 -= rounds * 360;

        Task.SetLeave(() =>
        {
            _is_play_anim = false;
            if (score_panel != null)
                score_panel.Hide();
            UpdateUI();
        });
        _is_play_anim = true;

        float speed = 1080;
        float start_rot = cur_rot;
        float acc_range = 180;

        while (cur_rot >= rot2)
        {
            float cur_v = speed;
            if (start_rot - cur_rot < acc_range)
            {
                // Over the first 180 degrees the speed ramps linearly, with a floor of 30; after
                // 90 degrees it is 540.
                cur_v = speed * (start_rot - cur_rot) / acc_range;
                if (cur_v < 30f)
                    cur_v = 30;
            }
            else if (rot2 - cur_rot > -540f)
            {
                // Inside the last 540 degrees, speed equals the remaining angle, so it slows to a
                // floor of 20; with 270 degrees left it is 270.
                cur_v = cur_v * (cur_rot - rot2) / speed;
                if (cur_v < 20f)
                    cur_v = 20;
            }
            cur_rot -= Time.deltaTime * cur_v * 2f;
            _pointer.transform.eulerAngles = new Vector3(0, 0, cur_rot);
            yield return null;
        }

        // The final step overshoots the target, so the pointer is snapped to the exact slot.
        _pointer.transform.eulerAngles = new Vector3(0, 0, rot2);
        yield return null;

        // _last_multy was stored by UpdateUI before this spin, so an equal value means the
        // multiplier did not rise.
        if (result.laba.bonus.now_multi == _last_multy)
        {
            BaseMM.notice.ShowTip(Lang.GetString("laba_bonus_tip"), false, false);
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString("获得额外JP倍数x{0}", result.laba.bonus.now_multi), false, false);
        }

        // While spins remain, the coroutine ends here and the leave callback refreshes the UI. The
        // score panel appears only after the last spin.
        if (result.laba.bonus.times > 0)
            yield break;

        PackLaba.M2C_LABA_GET_INFO info = _model.LabaInfo;
        PackLaba.bonus_info bi = info.bonus;

        score_panel = LabaScorePanel.ShowScore(bi.score * bi.now_multi);
        yield return 1000;
    }

    void UpdateUI()
    {
        PackLaba.M2C_LABA_GET_INFO info = _model.LabaInfo;

        PackLaba.bonus_info bi = info.bonus;

        if (bi == null)
        {
            Log.LogError("未successnote_bonus_info");
            return;
        }
        SetText("times", Lang.GetString("剩余额外旋转次数：{0}", bi.times));

        _pointer.transform.eulerAngles = new Vector3(0, 0, -45 * (bi.now_pos - 1));
        // but_c2 is shown only once all spins are used up.
        SetActive("but_c2", bi.times <= 0);
        SetActive("but_c1", _now_choose == 0);
        SetActive("but_c3", _now_choose == 1);

        _last_pos = bi.now_pos;
        _score.text = (bi.score * bi.now_multi).ToString();
        _last_multy = bi.now_multi;
    }

    int _now_choose;
    int _last_pos;
    bool _is_play_anim;
    PackLaba.M2C_LABA_BONUS_PLAY _last_result;
    int _last_multy;

    protected override void OnClick(string id)
    {
        if (_play_show_effect)
            return;
        if (_is_play_anim)
            return;

        // While spins remain, the panel stays open and the chosen button sends request 1 or 2. The
        // result arrives later through HandleEventBonusUpdate.
        if (_model.LabaInfo.bonus.times > 0)
        {
            if (id == "but_jhsure")
            {
                _now_choose = 0;
                SetActive("but_c1", _now_choose == 0);
                SetActive("but_c3", _now_choose == 1);
                _model.BonusPlay(1);
            }
            else if (id == "but_jhcancel")
            {
                _now_choose = 1;
                SetActive("but_c1", _now_choose == 0);
                SetActive("but_c3", _now_choose == 1);
                _model.BonusPlay(2);
            }
            return;
        }

        // A positive reward id from the last spin opens the high-score panel; otherwise the model
        // is told to raise its update event.
        if (_last_result != null && _last_result.high_score_reward_id > 0)
        {
            LabaGaofenPanel panel = new LabaGaofenPanel();
            panel.RewardID = _last_result.high_score_reward_id;
            panel.Score = _last_result.score;
            panel.Show();
        }
        else
        {
            _model.TiggerEventUpdate();
        }
        Hide();
    }
}
