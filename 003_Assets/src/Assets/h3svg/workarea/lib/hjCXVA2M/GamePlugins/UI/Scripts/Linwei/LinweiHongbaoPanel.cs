/*
 * Runs a red-envelope grab panel. On show it starts a coroutine that counts down to the model's
 * rob_stime, then lets the main button grab, or grabs on its own if the result section is still
 * hidden. A grab asks the model to fetch, reveals the result section and redraws at once; each
 * later HongbaoDetail update event redraws the list again. The player's own row and the top
 * equip_num row are marked. Other clicks close the panel only after a one-second delay following
 * the grab, and hiding opens the task result panel.
 */
using mygui2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class LinweiHongbaoPanel : MyPanel2
{
    LinWeiTaskModel _model;
    List _item_list;
    /// <summary>
    /// Reset on show and set only when the countdown ends; the main button does nothing before
    /// that.
    /// </summary>
    bool _can_qiang_hongbao;
    /// <summary>
    /// Game-time ms after which a non-main click may close the panel; 0 means no grab yet, so those
    /// clicks are ignored.
    /// </summary>
    long _exit_time;
    /// <summary>
    /// Written while building the list and read by OnInitItem, so it must be set before UpdateItems
    /// runs.
    /// </summary>
    long _best_gcid;
    /// <summary>
    /// Seconds from rob start until all envelopes were taken; 0 means not yet known. Show does not
    /// reset it, so it is computed at most once per panel instance.
    /// </summary>
    int _qingwan_time;

    protected override void OnInit()
    {
        _model = PluginMM.linwei_task.model;
        // Paired with the removal in OnTerm so the model does not keep calling a terminated panel.
        _model.EventOnHongbaoDetailUpdate += UpdateHongbaoResult;
        _item_list = FindChild<List>("Panel_Main/sv_gold_paolu/ScrollView");
    }

    protected override void OnTerm()
    {
        _model.EventOnHongbaoDetailUpdate -= UpdateHongbaoResult;
    }

    protected override void OnShow()
    {
        _exit_time = 0;
        _can_qiang_hongbao = false;

        if (_model.HongbaoInfo != null)
        {
            PlayEffect("UiEffectLinwei/hechengTX/bodybody/hechengUiTX", FindChild("button_main"), Vector2.zero, 3f, 10);
            SetActive("Panel_Main/section2", false);
            SetActive("Panel_Main/button_main/Text_Time", true);
            StartTask("_WaitReward", _WaitReward());
        }
        else
        {
            Log.LogError("红包已经不存在了！你点的太慢啦！");
            Hide();
        }
    }

    protected override void OnHide()
    {
        base.OnHide();
        PluginMM.linwei_task.ShowResultPanel();
        PluginMM.rating.CheckRateEvent(4);
    }

    IEnumerator _WaitReward()
    {
        long rob_stime = _model.HongbaoInfo.rob_stime;
        GameObject waitingBtn = FindChild("Panel_Main/button_main/Icon_Time");
        GameObject timetxt = FindChild("Panel_Main/button_main/Text_Time/TimeNum");
        timetxt.SetActive(true);
        int last_wait = -1;

        // Polls server time every frame; only whole-second changes touch the UI.
        while (TimeUtils.GetServerTimeMs() < rob_stime)
        {
            // Example: rob_stime 2500 ms ahead gives 2500/1000 + 1 = 3; 400 ms ahead gives 0 + 1 =
            // 1. Values above 3 are capped.
            var wait = (int)((rob_stime - TimeUtils.GetServerTimeMs()) / 1000) + 1;
            if (wait > 3)
                wait = 3;
            if (wait != last_wait)
            {
                last_wait = wait;
                switch (wait)
                {
                    case 3: waitingBtn.SetSprite("UiTuKu/linwei/task/linweiTask/linweiTaskBG/lwsgdh"); timetxt.SetText(Lang.GetString("LINWEI_GRAB_WAIT", 3));break;
                    case 2: waitingBtn.SetSprite("UiTuKu/linwei/task/linweiTask/linweiTaskBG/lwsgdh"); timetxt.SetText(Lang.GetString("LINWEI_GRAB_WAIT", 2));break;
                    case 1:waitingBtn.SetSprite("UiTuKu/linwei/task/linweiTask/linweiTaskBG/lwsgdh");timetxt.SetText(Lang.GetString("LINWEI_GRAB_WAIT", 1));break;
                    default:waitingBtn.SetSprite("UiTuKu/linwei/task/linweiTask/linweiTaskBG/lwsgdh");timetxt.SetText(Lang.GetString("LINWEI_GRAB_WAIT", 1));break;
                }
            }
            yield return null;
        }

        timetxt.SetActive(false);
        _can_qiang_hongbao = true;
        waitingBtn.SetSprite("UiTuKu/linwei/task/linweiTask/linweiTaskBG/lwsgkqdh");

        yield return 5000;

        // section2 is turned on by a grab, so this grabs only for a player who has not clicked.
        if (!ugui_ext.IsActive(FindChild("Panel_Main/section2")))
            QiangHongbao();
    }

    protected override void OnClick(string id)
    {
        if ("button_main" == id)
        {
            if (!_can_qiang_hongbao)
                return;

            QiangHongbao();
        }
        else
        {
            // Blocks closing until a grab has set _exit_time and one second of game time has
            // passed.
            if (_exit_time <= 0 || TimeUtils.GetGameTimeMs() <= _exit_time)
                return;

            Hide();
        }
    }

    void QiangHongbao()
    {
        _model.FetchHongBao();
        SetActive("Panel_Main/section2", true);
        SetActive("Panel_Main/button_main/Text_Time", false);
        // Draws at once with whatever detail the model already holds; later updates arrive through
        // the event.
        UpdateHongbaoResult();
        _exit_time = TimeUtils.GetGameTimeMs() + 1000;
    }

    void UpdateHongbaoResult()
    {
        // The event can fire while the panel is hidden, and nothing is drawn then.
        if (!Visible)
            return;

        try
        {
            if (_item_list.gameObject == null)
                return;
            if (!ugui_ext.IsActive(_item_list.gameObject))
                return;
            if (_model.HongbaoInfo == null)
            {
                Log.LogError("红包已经不存在了！你点的太慢啦！");
                Hide();
                return;
            }

            var detail = _model.HongbaoDetail;
            if (detail == null || detail.Count == 0)
                return;

            List<PackRewardHongbao.M2C_REWARD_HONGBAO_FETCH> items = new List<PackRewardHongbao.M2C_REWARD_HONGBAO_FETCH>();
            int max_num = 0;
            PackRewardHongbao.M2C_REWARD_HONGBAO_FETCH me = null;
            foreach (var item in detail)
            {
                // gcid is cast to ulong to compare with the role's gcid.
                if ((ulong)item.Value.gcid == PluginMM.role.model.role.gcid)
                    me = item.Value;
				items.Add(item.Value);

				// Strict > keeps the first of equal maxima, and entries with equip_num 0 never
				// become best.
				if (item.Value.equip_num > max_num)
                {
                    max_num = item.Value.equip_num;
                    _best_gcid = item.Value.gcid;
                }
            }

            if (detail.Count == _model.HongbaoInfo.total_num)
                if (_qingwan_time == 0)
                {
                    // Example: rob start 12000 ms ago gives 12; anything under one second is
                    // clamped to 1.
                    _qingwan_time = (int)((TimeUtils.GetServerTimeMs() - _model.HongbaoInfo.rob_stime) / 1000);
                    if (_qingwan_time < 1)
                        _qingwan_time = 1;
                }

            SetActive("Panel_Main/section2", true);
            if (_item_list.gameObject != null)
                _item_list.gameObject.SetActive(true);

            _item_list.UpdateItems(items, OnInitItem);

            SetActive("Panel_Main/other_title", false);
            SetActive("Panel_Main/my_title", true);

            if (me != null)
            {
                SetText("Panel_Main/my_title/my_num", String.Format("{0}", me.equip_num));
            }
            else
            {
                // Without an own entry, a full list means the player missed out, so the other
                // title shows; otherwise 0 is shown while grabbing may still succeed.
                if (items.Count >= _model.HongbaoInfo.total_num)
                {
                    SetActive("Panel_Main/my_title", false);
                    SetActive("Panel_Main/other_title", true);
                }
                else
                {
                    SetText("Panel_Main/my_title/my_num", String.Format("{0}", 0));
                }
            }
            var text = Lang.GetString("HONGBAO_TOTAL_NUM", _model.HongbaoInfo.total_num);
            if (_qingwan_time > 0)
            {
                // The clear-time note is appended only once _qingwan_time is known.
                text = text + string.Format("<color=#ffde8a> | </color>{0}", Lang.GetString("LINWEI_TIAN_QINGWAN", _qingwan_time));
            }

            SetText("Panel_Main/my_title/other_title/tititle", text);

        }
        catch (Exception ex)
        {
            // Any failure while drawing is logged and closes the panel.
            Log.LogError(ex.Message);
            Hide();
        }
    }

    void OnInitItem(GameObject item, PackRewardHongbao.M2C_REWARD_HONGBAO_FETCH info)
    {
        GameObject parent = item.FindChild("panel_left", false, true);

		var textstyle = TextStyleId.shbt_font301;
		// The player's own row uses a different text style.
		if ((ulong)info.gcid == PluginMM.role.model.role.gcid)
		{
			textstyle = TextStyleId.shbt_font401;
		}

		parent.SetTextAndStyle("name_string", info.nick, textstyle);
		parent.SetTextAndStyle("BestIcon", Lang.GetString("LINWEI_TEQUANSHOUQIANG"), textstyle);
		parent.SetTextAndStyle("number", info.equip_num.ToString(), textstyle);
		// Compares against the _best_gcid found in the last redraw.
		item.SetActive("panel_left/best_mark", info.gcid == _best_gcid, true);
    }
}
