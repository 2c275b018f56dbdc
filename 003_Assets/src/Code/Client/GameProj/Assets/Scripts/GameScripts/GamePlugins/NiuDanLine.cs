/*
 * A panel for a gashapon activity. It reads the model's BaseInfo and CountInfo to show the active
 * or ended state, a countdown, the draw prices and up to ten prize items in three rows. Draw
 * clicks go through Niudan, which decides between drawing with owned equipment, sending the player
 * to a shop tip, or asking to pay gold for the shortfall. PlayNiudanAnim runs the knob and ball
 * animation. OnShow subscribes UpdateUI to model and package events and sets the static Instance;
 * OnHide undoes both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using easing;
using mygui2;
using PackGashapon;
using UnityEngine;
using UnityEngine.UI;

internal class NiuDanLogic : UILogic {
    private NiuDanModel _model;
    private List _first_line;
    private List _second_line;
    private List _third_line;
    private Animation _anim;
    private GameObject _xuanniu;
    private GameObject _btn_one;
    private GameObject _btn_ten;
    private GameObject _down_ball;

    /// <summary>
    /// Set in OnShow and cleared in OnHide, so it is null whenever the panel is hidden and outside
    /// callers must check it.
    /// </summary>
    public static NiuDanLogic Instance;
    /// <summary>
    /// True from the start of the draw animation until its leave callback; while it is set, Niudan
    /// ignores requests.
    /// </summary>
    bool _is_play_anim = false;
    /// <summary>
    /// Anchored positions of the dropped ball: where it rests, and where the animation tweens it
    /// to.
    /// </summary>
    Vector2 DOWN_BALL_START_POS = new Vector2(-32, 25);
    Vector2 DOWN_BALL_End_POS = new Vector2(-40, -26);

    protected override void OnInit()
    {
        _first_line = FindChild<List>("first_line");
        _second_line = FindChild<List>("second_line");
        _third_line = FindChild<List>("third_line");

        _xuanniu = FindChild("xuanniu");
        _anim = FindChild<Animation>("xuanniu/anim");
        _btn_one = FindChild("btn_one");
        _btn_ten = FindChild("btn_ten");

        _down_ball = FindChild("btn_ten/down_ball");
        _model = PluginMM.niudan.model;
    }

    protected override void OnShow()
    {        
        Instance = this;
        // Keeps the knob animation from playing on show; _NiudanAnim enables it only when a draw
        // plays.
        _anim.enabled = false;
        _anim.playAutomatically = false;
        // OnHide removes these same two handlers, so model or package changes after hiding do not
        // reach this panel.
        PluginMM.niudan.model.EventUpdate += UpdateUI;
        PluginMM.packageControl.model.OnPackageUpdate += this.UpdateUI;
        var down_ball_rect = _down_ball.transform as RectTransform;
        down_ball_rect.anchoredPosition = DOWN_BALL_START_POS;
        UpdateUI();
    }

    protected override void OnHide()
    {
        Instance = null;
        PluginMM.niudan.model.EventUpdate -= UpdateUI;
        PluginMM.packageControl.model.OnPackageUpdate -= this.UpdateUI;
    }

    void UpdateUI()
    {
        // The subscribed events can still arrive while the panel is not visible, so the rebuild is
        // skipped then.
        if (!Visible)
            return;

        SetActive("shop_tip", PluginMM.shop.model.is_active_shopOpen());
        
        var data = _model.BaseInfo;
        if (data == null)
        {
            SetAcitivtyEnd(true);
            return;
        }

        var now = (uint)TimeUtils.GetServerTimeSec();
        // Both bounds are inclusive. With start 100 and end 200, now values 100 and 200 are
        // running, and 201 is ended.
        var is_end = now < data.start_time || now > data.end_time;
        if (is_end)
        {
            SetAcitivtyEnd(true);
            return;
        }
        SetAcitivtyEnd(false);

        // No gashapon data leaves the panel in its running state with only a tip shown.
        if (data.gashapons == null)
        {
            BaseMM.notice.ShowTip("ACTIVITY_IS_END");
            return;
        }
        StartTask("end_task", _UpdateTime((int)data.end_time));

        var equip_id = data.gashapons.equip_id;
        var once_num = data.gashapons.equip_num;
        var equip_data = DB.EquipBaseMap[equip_id];
        var is_use_gold = data.gashapons.is_use_gold;
        var equip_num = PluginMM.packageControl.model.GetEquipNumberByID(equip_id);

        // The equipment cost is shown when the player owns any of the equipment or gold is not
        // allowed. With once_num 2 that is 2 and 20, plus the owned count. Otherwise gold is
        // shown: a unit price of 50 gives 100 and 1000.
        if (equip_num > 0 || !is_use_gold)
        {
            SetText("txt_price_1", Lang.GetString("GASHAPON_EQUIP_INFO", equip_data.rich_text, once_num, equip_num));
            SetText("txt_price_10", Lang.GetString("GASHAPON_EQUIP_INFO", equip_data.rich_text, once_num * 10, equip_num));
        }
        else
        {
            var price = PluginMM.equipControl.model.GetEquipPrice(equip_id) * once_num;
            SetText("txt_price_1", Lang.GetString("PACKAGE_INFO_TI", price));
            SetText("txt_price_10", Lang.GetString("PACKAGE_INFO_TI", price * 10));
        }

        _first_line.RemoveAllItems();
        _second_line.RemoveAllItems();
        _third_line.RemoveAllItems();
        var list1 = new List<gashapon_equip>();
        var list2 = new List<gashapon_equip>();
        var list3 =  new List<gashapon_equip>();
        // Gold items fill the first row up to 2. The others fill the second row up to 4, then the
        // third up to 4, and the rest are dropped. For example, 3 gold and 9 others give rows of
        // 2, 4 and 4.
        foreach (var p in data.gashapons.equips)
        {
            if (p.is_gold == 1)
            {
                if (list1.Count < 2)
                    list1.Add(p);
                continue;
            }
            if (list2.Count < 4)
            {
                list2.Add(p);
                continue;
            }
            if (list3.Count >= 4)
                continue;
            list3.Add(p);
        }
        _first_line.UpdateItems(list1, OnInitEquip);
        _second_line.UpdateItems(list2, OnInitEquip);
        _third_line.UpdateItems(list3, OnInitEquip);
    }

    private void OnInitEquip(GameObject item, gashapon_equip equip)
    {
        // OnClick reads this equip id back when the item's icon is clicked.
        item.SetData(equip.equip_id);

        var is_gold = equip.is_gold == 1;
        if (is_gold)
            item.SetSprite("bg_niudan_quality_gold");
        else
            item.SetSprite("bg_niudan_quality_silver");

        equip_ext.SetEquipIconAndActive(item.FindChild("equipbar_icon"), equip.equip_id);

        // Only the active state of "new" from this branch lasts, because the limit text set below
        // replaces its text.
        var is_once = equip.once_num <= 1;
        if (is_once)
        {
            item.SetActive("new", false);
        }
        else
        {
            item.SetActive("new", true);
            item.SetText("new", Lang.GetString("EQUIP_GACHAPON_RARE", equip.once_num));
        }

        int count = 0;
        var count_info = _model.CountInfo;
        // With no count info, count stays 0, so every item shows its full totel_times as
        // remaining.
        var is_data_none = count_info == null || count_info.cnts == null;
        if (!is_data_none)
        {
            foreach(var p in _model.CountInfo.cnts)
            {
                if (p.id != equip.id)
                    continue;
                count = p.use_times;
                break;
            }
        }

        var left_count = equip.totel_times - count;
        item.SetText("new", Lang.GetString("GASHAPON_LIMIT_COUNT_DETAIL", left_count, equip.totel_times));
        // An item is greyed only when its limit is used up exactly, for example 5 of 5.
        ugui_ext.SetGrayAll(item, left_count == 0);
    }

    private IEnumerator _UpdateTime(int end_time)
    {
        var txt = FindChild("time");
        while(true)
        {
            var left_time = end_time - TimeUtils.GetServerTimeSec();
            // When the end time passes, the panel switches to its ended state and the countdown
            // stops.
            if (left_time <= 0)
            {
                SetAcitivtyEnd(true);
                yield break;
            }
            var time_str = TimeUtils.Format_Time_By_Seconds(left_time, true);
            txt.SetText(time_str);
            yield return 500;
        }
    }

    private void SetAcitivtyEnd(bool end)
    {
        SetActive("txt_end", end);
        SetActive("main", !end);
        // The matching operations-activity entry gets its is_fetch_finished flag set to the same
        // ended state.
        var ope_info = PluginMM.opeActivity.model.GetOpeInfo_bybaseid(entity.OpeActiveDefs.OPE_ACTIVE_ID_GASHAPON);
        if (ope_info == null) return;
        ope_info.is_fetch_finished = end;
    }
    public void PlayNiudanAnim(Action callback, bool has_gold)
    {
        StartTask("_NiudanAnim", _NiudanAnim(callback, has_gold));
    }

    IEnumerator _NiudanAnim(Action callback, bool has_gold)
    {
        var down_ball_rect = _down_ball.transform as RectTransform;
        // The cleanup passed to Task.SetLeave undoes every change this animation makes, then
        // rebuilds the UI.
        Task.SetLeave(() =>
        {
            _is_play_anim = false;
            ugui_ext.SetGrayAll(_btn_one, false);
            ugui_ext.SetGrayAll(_btn_ten, false);
            _anim.Stop();
            _anim.enabled = false;
            down_ball_rect.anchoredPosition = DOWN_BALL_START_POS;
            UpdateUI();
        });

        _is_play_anim = true;
        var btn_one = _btn_one;
        var btn_ten = _btn_ten;
        ugui_ext.SetGrayAll(btn_one, true);
        ugui_ext.SetGrayAll(btn_ten, true);
        var xuanniu = _xuanniu;
        var start_r = xuanniu.transform.eulerAngles.z;
        // The knob turns 180 degrees back over 0.5, for example from 0 to -180.
        var end_r = start_r - 180;
        yield return Task.Call(TweenUtils.RotateZ(xuanniu.transform, start_r, end_r, 0.5f, false, null));

        _anim.enabled = true;
        // The knob clip plays twice in a row, and the loop waits each frame until the clip stops.
        for (var i = 1; i <= 2; i++)
        {
            _anim.Stop();
            _anim.Play();
            while (_anim.isPlaying)
                yield return null;
        }
        yield return 200;

        var down_ball = _down_ball;
        // A gold ball shows when the draw result includes a gold item.
        down_ball.SetSprite(has_gold ? "bg_niudan_quality_gold" : "bg_niudan_quality_silver");
        yield return Task.Call(TweenUtils.MovePos(down_ball_rect, DOWN_BALL_End_POS, 0.2f, false, Back.easeOut));
        yield return 500;

        // The ball is reset before the callback runs, so the callback sees the resting layout.
        down_ball_rect.anchoredPosition = DOWN_BALL_START_POS;
        if (callback != null)
            callback();
    }

    protected override void OnClick(string id)
    {
        if (id.StartsWith("icon_equip_"))
        {
            var equip_id = (int)((Component)_cur_sender).gameObject.GetData();
            PluginMM.packageControl.ShowItemTip(equip_id);
        }
        else if(id == "btn_one" || id == "xuanniu")
        {
            Niudan(1);
        }
        else if(id == "btn_ten")
        {
            Niudan(10);
        }
        else if(id == "shop_tip")
        {
            PluginMM.reward_ctrl.ShowRewardLog(entity.ShopDefs.ACTIVE_RANDOM_TYPE_GASHAPON);
        }
    }

    public void Niudan(int times)
    {
        // TimeUtils.CheckFreq throttles requests under this key; a rejected click does nothing.
        if (!TimeUtils.CheckFreq("GACHA_REEQUEST", 1000))
            return;

        var data = _model.BaseInfo;
        if (data == null)
            return;

        if (_is_play_anim)
            return;

        var left_reward = _model.GetLeftRewardNumber();
        if (left_reward <= 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString("GASHAPON_NO_ENOUGH_COUNTTIMES"));
            return;
        }

        var act_time = times;
        // Draws are capped by the remaining rewards: a request for 10 with 3 left draws 3.
        if (act_time > left_reward)
            act_time = left_reward;

        var equip_id = data.gashapons.equip_id;
        // This is the total equipment needed: equip_num 2 times 3 draws needs 6.
        var if_no_enough = data.gashapons.equip_num * act_time;
        var is_use_gold = data.gashapons.is_use_gold;

        var equip_data = DB.EquipBaseMap[equip_id];
        var equip_num = PluginMM.packageControl.model.GetEquipNumberByID(equip_id);

        // If there is not enough equipment and gold is not allowed, the shop tip shows. If there
        // is enough, the draw happens at once. Otherwise gold pays for the shortfall after
        // confirmation.
        if (if_no_enough > equip_num && !is_use_gold)
        {
            PluginMM.shop.model.GoActiveShopTip(equip_id);
            return;
        }

        if (if_no_enough <= equip_num)
        {
            _model.NiuDan(act_time);
            return;
        }

        var price = PluginMM.equipControl.model.GetEquipPrice(equip_id);
        // The gold covers only the missing units: need 6, own 4, unit price 50, so 100.
        price *= (if_no_enough - equip_num);

        var content = Lang.GetString("GASHAPON_BUY_CONFIRM", TipsUtils.GetConsumeTips(price, true), act_time);
        // The confirm callback uses the capped act_time, not the requested times.
        CommonMessagePanel.ShowYesNo("", content, () => _model.NiuDan(act_time), null, "", 0);
    }
}
