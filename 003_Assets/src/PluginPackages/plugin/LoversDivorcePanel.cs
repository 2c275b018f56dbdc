/*
 * A Unity panel that shows a couple's divorce state and sends the player's divorce requests. It
 * subscribes to the lovers model's info-update event between OnInit and OnTerm, and each update or
 * show rebuilds the view through UpdateUI. UpdateUI picks one of three layouts from divorce_status
 * and records the viewed status in player prefs. OnClick chooses the request to send from the
 * clicked button's label, so the labels UpdateUI sets decide what each button does. During a
 * pending timed divorce, a dynamic-text callback recomputes the remaining seconds and switches to
 * the ended layout when they run out.
 */
#region

using System;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

#endregion

internal class LoversDivorcePanel : MyPanel2
{
    private LoversControl _lovers_ctrl;

    /// <summary>
    /// Raised at the end of every UpdateUI that runs while visible with a nonzero divorce_status.
    /// </summary>
    public event Action DivorceViewedEvent;

    protected override void OnInit()
    {
        _lovers_ctrl.model.LoversInfoUpEvent += LoversInfoUpEvent;
    }

    /// <summary>
    /// Removes the same handler OnInit added, so the model stops refreshing a terminated panel.
    /// </summary>
    protected override void OnTerm()
    {
        _lovers_ctrl.model.LoversInfoUpEvent -= LoversInfoUpEvent;
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
        // Only the two footer buttons are handled, and both are dispatched below by their current
        // label rather than their id.
        if (id != UI_Name.BtnClose && id != UI_Name.BtnOk)
            return;

        // Each footer button carries different labels in different layouts, so a label changed in
        // UpdateUI must also be matched here or its click does nothing.
        string text = mygui_ext.GetText(_cur_sender);
        if (text == Lang.GetString(UI_Name.TxtBtnConfirm))
        {
            base.PlayHide();
        }
        else if (text == Lang.GetString(UI_Name.BtnLike))
        {
            // The cost in the confirmation text is read once here; the gold check inside the
            // callback runs only when the player confirms, against the gold held at that moment.
            int need_gold = PluginMM.equipControl.model.GetEquipPrice(UI_Name.ItemShenHun, 99999);
            string str = Lang.GetString(UI_Name.TxtLikeDivorceTips, TipsUtils.GetConsumeTips(need_gold, true));
            // If gold is short, a tip is shown and no request is sent.
            CommonMessagePanel.ShowNoYesCancel("", str, null, () =>
            {
                if (PluginMM.role.model.role.gold >= need_gold)
                    _lovers_ctrl.model.SendApplyDivorce(true);
                else
                    BaseMM.notice.ShowTip(Lang.GetString(UI_Name.GoldNotEnough), false, false);
            }, "");
        }
        else if (text == Lang.GetString(UI_Name.BtnOpen))
        {
            // The plain application passes false, while the paid path above passes true.
            _lovers_ctrl.model.SendApplyDivorce(false);
        }
        else if (text == Lang.GetString(UI_Name.BtnDisAgree) ||
                 text == Lang.GetString(UI_Name.BtnCancel))
        {
            // Disagree (partner) and Cancel (requester) send the same cancel request.
            _lovers_ctrl.model.SendCancleDivorce();
        }
        else if (text == Lang.GetString(UI_Name.BtnAgree))
        {
            _lovers_ctrl.model.SendAgreeDivorce();
        }
    }

    #region

    private void LoversInfoUpEvent()
    {
        UpdateUI();
    }

    private void RecvCancleDivorceEvent()
    {
        UpdateUI();
    }

    #endregion

    #region

    private void UpdateUI()
    {
        // A hidden panel skips the rebuild; OnShow calls UpdateUI again, so nothing is lost.
        if (!base.Visible)
            return;

        var LoversInfo = _lovers_ctrl.model.lovers_info;
        GameObject go_permanent_bind = base.FindChild("permanent_bind", false, true);
        GameObject go_state_ing = mygui_ext.FindChild(go_permanent_bind, "state_ing", false, true);
        GameObject go_state_no_ing1 = mygui_ext.FindChild(go_permanent_bind, "state_no_ing1", false, true);
        GameObject go_state_no_ing2 = mygui_ext.FindChild(go_permanent_bind, "state_no_ing2", false, true);
        GameObject obj_divorce_tips = base.FindChild("main_tips", false, true);
        GameObject obj_btn_left = mygui_ext.FindChild(obj_divorce_tips, UI_Name.BtnClose, false, true);
        GameObject obj_btn_right = mygui_ext.FindChild(obj_divorce_tips, UI_Name.BtnOk, false, true);
        GameObject obj_tips = base.FindChild("divorce_text", false, true);
        GameObject obj_cd = base.FindChild("text_cd", false, true);
        GameObject txt_reason = base.FindChild("text_reason", false, true);
        GameObject obj_tips_image = mygui_ext.FindChild(obj_divorce_tips, "divorce_face", false, true);

        var role = PluginMM.role.model.role;
        int area_id = PluginMM.mainRole.model.area_id;

        // Every optional widget starts hidden, so each branch enables only what its layout needs.
        obj_tips_image.SetActive(false);
        txt_reason.SetActive(false);
        obj_tips.SetActive(false);
        obj_cd.SetActive(false);
        obj_btn_left.SetActive(false);
        obj_btn_right.SetActive(false);

        // Key per area, role, status and timeout, e.g. area 5, role 1001, status 2, timeout 3600
        // gives LabelStr+"5"+KeySep+"1001"+KeySep+"2"+KeySep+"3600".
        string content = string.Concat(UI_Name.LabelStr, area_id, UI_Name.KeySep, role.id, UI_Name.KeySep,
            LoversInfo.divorce_status, UI_Name.KeySep, LoversInfo.divorce_timeout_time);

        bool show_apply;
        // Status 0 always shows the apply layout. Status 2 shows it only after this exact key was
        // marked, so the first view of a status-2 record goes to the third branch. Any other
        // status never shows it.
        if (LoversInfo.divorce_status == 0)
            show_apply = true;
        else if (LoversInfo.divorce_status == 2)
            show_apply = MyPlayerPrefs.GetString(content, "") == UI_Name.ValueShow;
        else
            show_apply = false;

        if (show_apply)
        {
            UpdateProcessUI(go_state_ing, go_state_no_ing1, go_state_no_ing2);
            mygui_ext.SetTextAndActive(txt_reason,
                Lang.GetString(UI_Name.DivorceGiftNum, _lovers_ctrl.GetDivorceGiftNum()));
            mygui_ext.SetTextAndActive(obj_tips, Lang.GetString(UI_Name.DivorceOpen));
            mygui_ext.SetTextAndActive(obj_btn_left, Lang.GetString(UI_Name.BtnLike));
            mygui_ext.SetTextAndActive(obj_btn_right, Lang.GetString(UI_Name.BtnOpen));
            obj_tips_image.SetActive(true);
        }
        else if (LoversInfo.divorce_status == 1 && LoversInfo.divorce_timeout_time > TimeUtils.GetServerTimeSec())
        {
            UpdateProcessUI(go_state_no_ing1, go_state_ing, go_state_no_ing2);
            mygui_ext.SetTextAndActive(txt_reason,
                Lang.GetString(UI_Name.DivorceGiftNum, _lovers_ctrl.GetDivorceGiftNum()));
            int divorce_price = PluginMM.equipControl.model.GetEquipPrice(UI_Name.ItemShenHun, 99999);
            obj_cd.SetActive(true);
            // The countdown callback ignores the price passed as data and rebuilds its text from
            // lovers_info.
            mygui_ext.SetDynText(obj_cd.GetComponent<Text>(), GetDivorceWaitDynText, divorce_price, 0.5f);

            // The requester can pay to finish early or cancel; the partner can disagree or agree.
            if (LoversInfo.divorce_req_cid == role.id)
            {
                mygui_ext.SetTextAndActive(obj_btn_left, Lang.GetString(UI_Name.BtnLike));
                mygui_ext.SetTextAndActive(obj_btn_right, Lang.GetString(UI_Name.BtnCancel));
                obj_tips_image.SetActive(true);
            }
            else
            {
                mygui_ext.SetTextAndActive(obj_btn_left, Lang.GetString(UI_Name.BtnDisAgree));
                mygui_ext.SetTextAndActive(obj_btn_right, Lang.GetString(UI_Name.BtnAgree));
            }
        }
        else if (LoversInfo.divorce_status >= 1 && LoversInfo.divorce_status <= 3)
        {
            var tips = "";
            var is_me_request = LoversInfo.divorce_req_cid == role.id;
            if (LoversInfo.divorce_status == 3)
            {
                UpdateProcessUI(go_state_no_ing2, go_state_no_ing1, go_state_ing);
                // Forced divorces word the tip by who asked. Agreed ones show the requester
                // DivorceWaitAgree and the partner DivorceTipsForce. Otherwise the tip is
                // DivorceWaitForCancle.
                if (LoversInfo.is_force_divorce)
                {
                    tips = Lang.GetString(is_me_request ? UI_Name.DivorceTipsForce : UI_Name.DivorceTipsBeForced);
                }
                else if (LoversInfo.is_agree_divorce)
                {
                    tips = Lang.GetString(is_me_request ? UI_Name.DivorceWaitAgree : UI_Name.DivorceTipsForce);
                }
                else
                {
                    tips = Lang.GetString(UI_Name.DivorceWaitForCancle);
                }
            }
            else
            {
                // Status 1 here leaves the stage markers as set earlier.
                if (LoversInfo.divorce_status == 2)
                    UpdateProcessUI(go_state_no_ing2, go_state_no_ing1, go_state_ing);

                bool is_me_cancel = LoversInfo.divorce_cancel_cid == role.id;
                // A requester of a status-2 record sees wait-image tips; everyone else sees the
                // cancel or single tip, chosen by who cancelled.
                if (LoversInfo.divorce_status == 2 && is_me_request)
                {
                    tips = Lang.GetString(is_me_cancel ? UI_Name.ImgWaitTipsToAgree : UI_Name.ImgWaitTipsToApply);
                }
                else
                {
                    tips = Lang.GetString(is_me_cancel ? UI_Name.DivorceCancleTips : UI_Name.DivorceTipsSingle);
                }
            }

            // Only the left button is shown, labelled confirm, which OnClick maps to hiding the
            // panel.
            mygui_ext.SetTextAndActive(obj_btn_left, Lang.GetString(UI_Name.TxtBtnConfirm));
            obj_cd.SetActive(true);
            mygui_ext.SetDynText(obj_cd.GetComponent<Text>(), GetDefaultDynText, tips, 0.5f);
        }

        // Status 0 writes no key and raises no event.
        if (LoversInfo.divorce_status == 0)
            return;

        // Marks this status and timeout as seen, which turns a later status-2 rebuild into the
        // apply layout.
        MyPlayerPrefs.SetString(content, UI_Name.ValueShow);

        if (this.DivorceViewedEvent != null)
            this.DivorceViewedEvent();
    }

    /// <summary>
    /// Called from the countdown callback once no time remains; it moves the stage marker to
    /// state_ing and shows the wait-for-cancel text.
    /// </summary>
    private void UpdateDivorceTimeoutUI()
    {
        GameObject go_permanent_bind = base.FindChild("permanent_bind", false, true);
        GameObject go_state_ing = mygui_ext.FindChild(go_permanent_bind, "state_ing", false, true);
        GameObject go_state_no_ing1 = mygui_ext.FindChild(go_permanent_bind, "state_no_ing1", false, true);
        GameObject go_state_no_ing2 = mygui_ext.FindChild(go_permanent_bind, "state_no_ing2", false, true);
        GameObject go_btn_text = base.FindChild("btn_text", false, true);
        GameObject go_cd = base.FindChild("text_cd", false, true);

        UpdateProcessUI(go_state_no_ing2, go_state_no_ing1, go_state_ing);
        go_cd.SetActive(true);
        mygui_ext.SetDynText(go_cd.GetComponent<Text>(), GetDefaultDynText,
            Lang.GetString(UI_Name.DivorceWaitForCancle), 0.5f);
        mygui_ext.SetTextAndActive(go_btn_text, Lang.GetString(UI_Name.TxtBtnConfirm));
    }

    /// <summary>
    /// The first argument gets the highlighted sprite and black text, the other two the plain
    /// sprite and white text. Callers reorder the three stage objects to pick which one is current.
    /// </summary>
    private void UpdateProcessUI(GameObject go_state_ing, GameObject go_state_no_ing1, GameObject go_state_no_ing2)
    {
        mygui_ext.SetSprite(go_state_ing, "permanent_bind1");
        mygui_ext.SetSprite(go_state_no_ing1, "permanent_bind");
        mygui_ext.SetSprite(go_state_no_ing2, "permanent_bind");
        mygui_ext.SetTextAndStyle(go_state_ing, mygui_ext.GetText(go_state_ing), TextStyleId.TXT_BLACK);
        mygui_ext.SetTextAndStyle(go_state_no_ing1, mygui_ext.GetText(go_state_no_ing1), TextStyleId.TXT_WHITE);
        mygui_ext.SetTextAndStyle(go_state_no_ing2, mygui_ext.GetText(go_state_no_ing2), TextStyleId.TXT_WHITE);
    }

    private string GetDefaultDynText(Text text, object data)
    {
        // Shows the data object as a fixed string.
        return Convert.ToString(data);
    }

    private string GetDivorceWaitDynText(Text text, object data)
    {
        int remain_sec = Convert.ToInt32(data);

        LoversInfo info = _lovers_ctrl.model.lovers_info;
        // Remaining time is the timeout minus server time, e.g. timeout 1000 and server time 940
        // give 60 seconds.
        remain_sec = info.divorce_timeout_time - TimeUtils.GetServerTimeSec();
        var waitstr = "";
        if (remain_sec > 0)
        {
            string time_str = TimeUtils.Format_Time_By_Seconds(remain_sec, true);
            // The requester and the partner get different wording for the same remaining time.
            if (info.divorce_req_cid == PluginMM.role.model.role.id)
            {
                waitstr = Lang.GetString(UI_Name.DivorceWait, time_str);
            }
            else
            {
                waitstr = Lang.GetString(UI_Name.DivorceRed, time_str);
            }
        }
        else
        {
            // At zero or below, the success tip is shown and the panel switches to the ended
            // layout before the end text is returned.
            BaseMM.notice.ShowTip(Lang.GetString(UI_Name.DivorceSuccess), false, false);
            UpdateDivorceTimeoutUI();
            waitstr = UI_Name.DivorceEndText;
        }

        return waitstr;
    }

    #endregion
}
