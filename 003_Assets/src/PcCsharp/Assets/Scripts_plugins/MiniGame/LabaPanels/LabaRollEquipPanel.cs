/*
 * Shows an eight-slot equipment roulette read from the laba model's roulette info, and spins a
 * pointer to the slot the server picked. OnShow subscribes to the model's roll-update event and
 * OnHide unsubscribes, so results only arrive while the panel is visible. A result with times == 1
 * runs the spin coroutine, which redraws through its leave callback when it ends; any other result
 * redraws at once. Clicks are ignored while the spin runs, spend one or all remaining times, or,
 * with none left, fire the model's update event and close the panel.
 */
using UnityEngine;
using mygui2;
using PackLaba;
using UnityEngine.UI;
using System.Collections;
using entity;
using System.Collections.Generic;
using UI = UnityEngine.UI;

public class LabaRollEquipPanel : MyPanel2
{
    LabaModel _model;
    GameObject _pointer;
    /// <summary>
    /// Set to 0 on show but not read in the code shown here.
    /// </summary>
    int _now_choose;
    /// <summary>
    /// Slot id the pointer was last drawn at (1-based; 0 means none), used as the starting angle of
    /// the next spin.
    /// </summary>
    int _last_pos;
    bool _is_play_anim = false;

    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.laba.model;
        _depth = 3000;
        _pointer = FindChild("GameMajorObj/StandBy", false, true);
    }

    protected override void OnShow()
    {
        PluginMM.laba.model.EventRollEquipUpdate += HandleEventBonusUpdate;

        _now_choose = 0;
        M2C_LABA_GET_INFO info = _model.LabaInfo;
        roulette_info roulette = info.roulette;
        //购买状态
        SetActive("GameMajorObj/LayerTimes", (roulette.times >= 5));
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.laba.model.EventRollEquipUpdate -= HandleEventBonusUpdate;
    }

    void HandleEventBonusUpdate(M2C_LABA_BX_ROLLETE t1)
    {
        // Only a single roll is animated; multi-roll results just refresh the display.
        if (t1.times == 1)
        {
            StartTask("EVT_ROLL_COIN_REWARD", _PlayRewardEffect(t1));
        }
        else
        {
            UpdateUI();
        }
    }

    IEnumerator _PlayRewardEffect(M2C_LABA_BX_ROLLETE result)
    {
        int now_id = result.laba.roulette.now_id;
        // Each of the eight slots spans 45 degrees, with slot n at -45*(n-1); three extra full
        // turns are added. Example: now_id 3 and _last_pos 1 give a spin from 0 to -90-1080 =
        // -1170. If _last_pos is 0, the start angle is 45.
        float end_anle = -45 * (now_id - 1);
        float now_anle = -45 * (_last_pos - 1);
        int add_round = 3;
        end_anle -= add_round * 360;

        // Runs when the task ends, clearing the flag and redrawing so the buttons reflect the new
        // times.
        Task.SetLeave(delegate()
        {
            _is_play_anim = false;
            UpdateUI();
        });

        _is_play_anim = true;

        float all_rote_degree = 1080;
        float start_anle = now_anle;
        float add_round_sec = 180f;
        float speed = 30f;

        while (now_anle >= end_anle)
        {
            // Speed is reset every frame, so each phase is computed from scratch. In the first 180
            // degrees it ramps up from 30 toward 1080.
            speed = all_rote_degree;
            if ((start_anle - now_anle) < add_round_sec)
            {
                speed = all_rote_degree * (start_anle - now_anle) / add_round_sec;
                if (speed < 30)
                {
                    speed = 30;
                }
            }
            else if ((end_anle - now_anle) > -540)
            {
                speed = speed * (now_anle - end_anle) / all_rote_degree;
                if (speed < 20)
                {
                    speed = 20;
                }
            }

            now_anle -= Time.deltaTime * speed * 2;
            _pointer.transform.eulerAngles = new Vector3(0, 0, now_anle);
            yield return null;
        }

        // The last step can overshoot, so the pointer is snapped to the exact slot angle.
        _pointer.transform.eulerAngles = new Vector3(0, 0, end_anle);
        yield return null;

        // now_id is 1-based, hence the -1 when indexing.
        roulette_equip reward = result.laba.roulette.choose_equips[result.laba.roulette.now_id - 1];

        string string_ = Lang.GetString("GFWTIP22", DB.EquipBaseMap[reward.equip_id].title, reward.equip_num);

        BaseMM.notice.ShowTip(string_, false, false);
    }

    void UpdateUI()
    {
        M2C_LABA_GET_INFO info = _model.LabaInfo;

        UI.List item_list = FindChild<UI.List>("XZWBJ", false, true);
        roulette_info roulette = info.roulette;
        if (roulette != null)
        {
            SetActive("GameMajorObj/NoTimes", (roulette.times <= 0));

            // A now_id of 0 leaves the pointer where it is, but _last_pos still becomes 0.
            if (roulette.now_id != 0)
            {
                _pointer.transform.eulerAngles = new Vector3(0, 0, -45 * (roulette.now_id - 1));
            }
            _last_pos = roulette.now_id;

            //可以购买的物品
            if (roulette.choose_equips.Count == 8)
            {
                for (int i = 0; i < 8; i++)
                {
                    roulette_equip info_1 = roulette.choose_equips[i];
                    GameObject item = FindChild("S_wpz" + (i + 1), false, true);
                    item.SetEquipBoxUI(info_1.equip_id, info_1.equip_num,0,2,true,false,true);
                }
            }
            else
            {
                Log.LogError("roulette choose_equips  num != 8");
            }


            UI.Button box_obj = FindChild<UI.Button>("YJHD", false, true);
            UI.Button btn_play = FindChild<UI.Button>("GameMajorObj/LayerTimes", false, true);
            // Both buttons are enabled and ungreyed only while times > 0.
            box_obj.interactable = _model.LabaInfo.roulette.times > 0;
            btn_play.interactable = _model.LabaInfo.roulette.times > 0;
            box_obj.gameObject.SetGrayAll(_model.LabaInfo.roulette.times <= 0);
            btn_play.gameObject.SetGrayAll(_model.LabaInfo.roulette.times <= 0);
            SetText("GameMajorObj/RewardHaveTimes", Lang.GetString("TGKY", roulette.times));

            if (roulette.geted_equips != null)
            {
                List<EquipItem> list = new List<EquipItem>();
                var it = roulette.geted_equips.GetEnumerator();
                try
                {
                    while (it.MoveNext())
                    {
                        // Entries arrive as DictionaryEntry; the key (equip id) and the value
                        // (count) are parsed to int through their string form.
                        DictionaryEntry cur = (DictionaryEntry)(it.Current);
                        EquipItem item = new EquipItem();
                        item.equip_id = (ConvertUtils.ToInt(cur.Key.ToString()));

                        item.stack_num = (ConvertUtils.ToInt(cur.Value.ToString()));
                        list.Add(item);
                    }
                    item_list.UpdateItems(list, OnInitRewardDetail);
                }
                finally
                {
                    if (it is System.IDisposable)
                        (it as System.IDisposable).Dispose();
                }

            }

        }
        else
        {
            Log.LogError("roulette == null");
        }
    }


    void OnInitRewardDetail(GameObject item, EquipItem info)
    {
        item.SetEquipBoxUI(info.equip_id, info.stack_num, 0, 2, true, false, true);
    }

    protected override void OnClick(string id)
    {
        // No input is accepted while the pointer spins.
        if (!_is_play_anim)
        {
            if (_model.LabaInfo.roulette.times > 0)
            {
                if (id == null)
                {
                    return;
                }

                if (id == "YJHD")
                {
                    _model.BoxAction(1);
                    return;
                }

                if (id == "GameMajorObj/LayerTimes")
                {
                    // Spends every remaining time in one request.
                    _model.BoxAction(_model.LabaInfo.roulette.times);
                }
            }
            else
            {
                //播放特效
                _model.TiggerEventUpdate();
                // With no times left, any click fires the model's update event and closes the
                // panel.
                base.Hide();
            }
        }
    }
}
