/*
 * Drives a couple panel: two 3D character previews in GuiAppearRoom instances, names, a summary
 * line and a group of action buttons, all filled from the lovers model, with clicks routed to the
 * lovers, wedding, title and chat controllers. OnInit subscribes to the model's two update events
 * and creates both rooms. OnTerm undoes both steps, so the two must stay paired. OnShow requests
 * ring purchase info and redraws at once, and each later model event redraws again through
 * UpdateUI. UpdateUI branches on IsMarried: married shows the player and partner side by side,
 * while unmarried shows one preview avatar in both gender slots.
 */
using entity;
using mygui2;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

class LoversLogic : UILogic
{
    /// <summary>
    /// Maps click ids to switch cases. It is built lazily on the first OnClick and, being static,
    /// is shared by every instance. Most keys are the same child names UpdateUI looks up, so a
    /// button's click id equals its object name.
    /// </summary>
    static Dictionary<string, int> _click_ids;

    /// <summary>
    /// Source of the model and of most panel actions. OnInit, OnShow, OnTerm and the handlers all
    /// read it without a null check, so it must be set before OnInit runs.
    /// </summary>
    LoversControl _lovers_ctrl;
    /// <summary>
    /// Male-slot preview room. Whether the player or the partner lands here depends on the player's
    /// gender in UpdateUI.
    /// </summary>
    GuiAppearRoom _room_man;
    /// <summary>
    /// Female-slot preview room, filled in the opposite way from _room_man.
    /// </summary>
    GuiAppearRoom _room_woman;

    protected override void OnInit()
    {
        // Both subscriptions are removed again in OnTerm.
        _lovers_ctrl.model.LoversInfoUpEvent += LoversInfoUpEvent;
        _lovers_ctrl.model.LoverRingBuyInfoUpdate += LoverRingBuyInfoUpdate;
        // The room is created under the same name UpdateUI later looks up as parent_persons. It
        // renders into a RawImage child, takes input from a separate touch-area child and starts
        // with no rotation.
        _room_man = CustomRoom.CreateRoom<GuiAppearRoom>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388036));
        _room_man.SetImage(FindChild<RawImage>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388066), false));
        _room_man.SetTouchArea(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388116), false));
        _room_man.ViewType = AppearViewType.All;
        _room_man.RotateY = 0.0f;

        // Created under the name UpdateUI looks up as marry_pre, and set up the same way as the
        // male-slot room.
        _room_woman = CustomRoom.CreateRoom<GuiAppearRoom>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388178));
        _room_woman.SetImage(FindChild<RawImage>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388212), false));
        _room_woman.SetTouchArea(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388266), false));
        _room_woman.ViewType = AppearViewType.All;
        _room_woman.RotateY = 0.0f;
    }

    protected override void OnShow()
    {
        // UpdateUI runs right after this with whatever ring data the model already holds. The
        // LoverRingBuyInfoUpdate event triggers another redraw later.
        _lovers_ctrl.model.SendGetLoverRingBuyInfo();
        UpdateUI();
    }

    protected override void OnHide()
    {

    }

    protected override void OnTerm()
    {
        // Mirrors OnInit's subscriptions. Each room is destroyed and then nulled, so a repeated
        // OnTerm skips it.
        _lovers_ctrl.model.LoversInfoUpEvent -= LoversInfoUpEvent;
        _lovers_ctrl.model.LoverRingBuyInfoUpdate -= LoverRingBuyInfoUpdate;
        base.OnTerm();

        if (null != _room_man)
        {
            _room_man.Destroy();
            _room_man = null;
        }

        if (null != _room_woman)
        {
            _room_woman.Destroy();
            _room_woman = null;
        }
    }

    protected override void OnClick(string id)
    {
        // Null ids and ids missing from the table are ignored.
        if (id == null) return;

        if (_click_ids == null)
        {
            _click_ids = new Dictionary<string, int>(11)
            {
                { JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388332),  0},
                { JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388364),  1},
                { JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388390),  2},
                { JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(221004),  3},
                { JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388418),  4},
                { JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388452),  5},
                { JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232954),  6},
                { JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388500),  7},
                { JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388528),  8},
                { JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388554),  9},
                { JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388576), 10}
            };
        }

        int um;
        if (!_click_ids.TryGetValue(id, out um)) return;

        switch (um)
        {
            case 0: _lovers_ctrl.DoFetchMarryGift(); break;
            case 1: _lovers_ctrl.ShowDivorcePanel(); break;
            case 2: DoTransfer(); break;
            case 3: DoChat(); break;
            case 4:
                {
                    (GetRootLogic() as MyPanel2).PlayHide();
                    _lovers_ctrl.DoApplyMarry();
                }
                break;
            case 5://求婚按钮
                {
                    _lovers_ctrl.ShowMarryGiftPreviewPanel();
                };break;
            case 6:
                {
                    // Married shows only the two online bonus fractions as rounded percents, so
                    // 0.15 becomes 15. Unmarried also shows two values read from entry 1 of the
                    // intimacy map.
                    PackLovers.M2C_LOVERS_ONLINE_STATUS status = this._lovers_ctrl.model.lover_online_status;
                    Hashtable intimacy_map = this._lovers_ctrl.model.lovers_info.act_add_initmacy_map;

                    if (_lovers_ctrl.model.IsMarried())
                    {
                        CommonHelpPanel.ShowHelp(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388648), Mathf.Round(status.add_percent * 100f), Mathf.Round(status.add_percent_team * 100f)), TextAnchor.UpperLeft);
                    }
                    else
                    {
                        // Hashtable values are boxed, so Convert.ToInt32 turns whatever numeric
                        // type is stored into an int. A missing key gives 0.
                        int add_intimacy = intimacy_map.ContainsKey(1) ? Convert.ToInt32(intimacy_map[1]) : 0;
                        int add_count = intimacy_map.ContainsKey(1) ? Convert.ToInt32(intimacy_map[1]) : 0;
                        CommonHelpPanel.ShowHelp(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388604), add_intimacy, add_count, Mathf.Round(status.add_percent * 100f), Mathf.Round(status.add_percent_team * 100f)), TextAnchor.UpperLeft);
                    }
                }
                break;
            case 7:
                {
                    _lovers_ctrl.ShowLoversRingBuyPanel();
                };break;
            // Clicking the tip text opens DoWedding, whose checks match the ones UpdateUI uses to
            // choose the tip's wording.
            case 8:
                {
					// 成婚按钮
                    DoWedding();
                };break;
            case 9:
                {
                    PluginMM.lovertitle.showTitlePanel();
                }
                break;
            case 10:
                {
                    // Shows a help panel with a title and a body, both taken from localized keys.
                    CommonHelpPanel.ShowHelp(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388686)), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388742)));
                }
                break;
        }
    }

    protected override void OnChange(string id)
    {

    }

    protected override void ModifyFlags(List<FlagInfo> list)
    {
        // Any non-empty flag list turns the friend panel's left-side flag on. A null or empty list
        // turns it off.
        if (list != null && list.Count > 0)
        {
            FriendPanel.AddLeftFlags(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388796), true);
        }
        else
        {
            FriendPanel.AddLeftFlags(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388796), false);
        }
    }

    /// <summary>
    /// Both model events lead to a full redraw. UpdateUI ignores them while the panel is hidden.
    /// </summary>
    void LoversInfoUpEvent()
    {
        UpdateUI();
    }

    void LoverRingBuyInfoUpdate()
    {
        UpdateUI();
    }

    void DoChat()
    {
        LoversInfo linfo = _lovers_ctrl.model.lovers_info;

        // The chat target id combines the local player's own area_id with the lover's character
        // id.
        ulong tcgcid = ObjUtils.GetGcid(PluginMM.role.model.role.area_id, linfo.lover_cid);

        PluginMM.chat_sys.OpenChatSecret(tcgcid, linfo.lover_unique_key, linfo.lover_nick, linfo.lover_vip, linfo.lover_gender, linfo.lover_prof, linfo.head_id);
    }

    void DoTransfer()
    {

    }

    private void UpdateUI()
    {
        // Events can arrive while the panel is hidden. OnShow redraws every time the panel
        // appears, so a skipped update is not lost.
        if (!Visible) return;

        LoversInfo linfo = _lovers_ctrl.model.lovers_info;

        int avatarid;
        int hairColor;
        int haratyle;
        int cloth_color;

        // This and marry_pre use the same names as the two rooms created in OnInit. The name
        // frames under them are toggled per branch.
        GameObject parent_persons = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388036),false);

        GameObject marry_pre = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388178), false);

        GameObject summary = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388812),false);

        GameObject btn_weddinginvite = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(234616),false);

        // Several buttons are children of btn_weddinginvite. That container's children are all
        // hidden as a group below, and then only the ones that apply are turned back on.
        GameObject btn_ring = mygui_ext.FindChild(btn_weddinginvite, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388576), false);

        GameObject had_buy = mygui_ext.FindChild(btn_weddinginvite, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388332), false);

        GameObject btn_diakai = mygui_ext.FindChild(btn_weddinginvite, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388364), false);

        GameObject btn_send = mygui_ext.FindChild(btn_weddinginvite, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(221004), false);

        GameObject main = mygui_ext.FindChild(btn_weddinginvite, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388418),false);

        GameObject btn_propose = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388452), false);

        GameObject text_tip = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388528), false);

        GameObject btn_intimacy = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232954), false);

        GameObject buyitem = mygui_ext.FindChild(btn_weddinginvite, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388500), false);

        GameObject time_start = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388848),false);

        Character trole = PluginMM.role.model.role;

        PackWedding.B2C_WEDDING_WEDRING_INFO ring_info = _lovers_ctrl.model.lover_ring_buyinfo;

        GameObject haveaction = mygui_ext.FindChild(btn_weddinginvite, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388554), false, false);

        btn_intimacy.SetActive(true);

        // Clears any earlier effect so the married branch's PlayEffect does not stack one per
        // redraw. The unmarried branch leaves it cleared.
        ClearEffect(time_start);

        //有情侣
        if (_lovers_ctrl.model.IsMarried())
        {
            GameObject image_bg = mygui_ext.FindChild(parent_persons, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68206),false);

            GameObject image_bg2 = mygui_ext.FindChild(marry_pre, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68206),false);

            GameObject text_name = mygui_ext.FindChild(image_bg, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(283706),false);

            GameObject text_name2 = mygui_ext.FindChild(image_bg2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(283706),false);

            // The player's own appearance comes from the other-role model, keyed by gcid. The
            // partner's comes directly from linfo.appear.
            avatarid = PluginMM.other_role.model.GetCharacterAvatar(trole.gcid);
            hairColor = PluginMM.role_appear.model.GetRoleHairColor(avatarid);
            haratyle = PluginMM.role_appear.model.GetRoleHairStyle(avatarid);
            cloth_color = PluginMM.role_appear.model.GetRoleClothColor(avatarid);

            // Gender 1 puts the player in the male-slot room with the name under parent_persons.
            // Otherwise the slots swap, so each name stays with its character.
            if (trole.gender == 1)
            {
                UpdateRoleUI(_room_man, avatarid, trole.gender, trole.prof, hairColor, haratyle, cloth_color);

                UpdateRoleUI(_room_woman, (int)linfo.appear.avatar, linfo.lover_gender, linfo.lover_prof, linfo.appear.hair_color, linfo.appear.hairstyle, linfo.appear.cloth_color);

                mygui_ext.SetText(text_name, trole.nick);

                mygui_ext.SetText(text_name2, linfo.lover_nick);
            }
            else
            {
                UpdateRoleUI(_room_woman, avatarid, trole.gender, trole.prof, hairColor, haratyle, cloth_color);

                UpdateRoleUI(_room_man, (int)linfo.appear.avatar, linfo.lover_gender, linfo.lover_prof, linfo.appear.hair_color, linfo.appear.hairstyle, linfo.appear.cloth_color);

                mygui_ext.SetText(text_name2, trole.nick);

                mygui_ext.SetText(text_name, linfo.lover_nick);
            }

            mygui_ext.SetText(summary, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388914), TimeUtils.Format_DateTime_ServerSec(linfo.marry_time)));

            btn_propose.SetActive(false);

            mygui_ext.SetChildsActive(btn_weddinginvite, false);

            btn_send.SetActive(true);

            btn_ring.SetActive(true);

            // The buy button shows while fewer rings are bought than offered: 2 of 3 bought shows
            // it, and 3 of 3 hides it.
            buyitem.SetActive(ring_info.had_buy_item.Count < ring_info.ring_ids.Count);

            had_buy.SetActive(!linfo.is_fetched_gift);

            // Only divorce_status 1 or 2 shows the divorce button while married.
            btn_diakai.SetActive(linfo.divorce_status == 1 || linfo.divorce_status == 2);

            PlayEffect(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388970), time_start, Vector2.zero, 0f, -5);

            int servertime = TimeUtils.GetServerTimeSec();

            int roleid = PluginMM.role.model.role.id;

            WeddingOrder order = PluginMM.wedding.model.my_orderinfo;

            // These three values are computed the same way in DoWedding, so the tip shown here
            // matches what clicking it does.
            int ringcount = PluginMM.packageControl.model.GetEquipNumberByID(21010338);

            // With no order, both overtime and choosemarry are false.
            bool overtime = order != null ? (order.end_time < servertime) : false;

            bool choosemarry = order != null ? (order.male_cid == roleid || order.female_cid == roleid) : false;

            // Holding the item shows the tip. Otherwise it shows only for the player's own order
            // that has not ended. With no item and no order, it stays hidden.
            text_tip.SetActive(ringcount > 0 || (choosemarry && !overtime));

            // If the player's own order has not started, a dynamic countdown is set on a Text
            // child. If it has started but not ended, a fixed text is used. If it has ended and
            // the item is held, the same text as the else branch is used. An ended own order with
            // no item sets nothing, but the tip is hidden in that case.
            if (choosemarry || ringcount <= 0)
            {
                if (choosemarry && order.start_time > servertime)
                {
                    mygui_ext.SetDynText(mygui_ext.FindChild<Text>(text_tip, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994), false), WeddingStartGetDeyTxt, order.start_time, 0.5f);
                }
                else if (choosemarry && !overtime)
                {
                    mygui_ext.SetText(text_tip, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(389034)));
                }
                else if (overtime && ringcount > 0)
                {
                    mygui_ext.SetText(text_tip, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388990)));
                }
            }
            else
            {
                mygui_ext.SetText(text_tip, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388990)));
            }

            // This camera adjustment is applied only in the married branch.
            _room_woman.SetCameraAdjust(0.12f, 1f, 0f);

            if (haveaction != null)
            {
                haveaction.SetActive(true);
            }
        }
        //无情侣
        else
        {
            // No pair exists, so both name frames are hidden.
            mygui_ext.FindChild(parent_persons, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68206), false).SetActive(false);

            mygui_ext.FindChild(marry_pre, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68206), false).SetActive(false);

            // A single avatar from the controller is rendered in both rooms as gender 1 and gender
            // 2, both with the player's own profession.
            avatarid = _lovers_ctrl.GetMarryAvatarId();
            hairColor = PluginMM.role_appear.model.GetRoleHairColor(avatarid);
            haratyle = PluginMM.role_appear.model.GetRoleHairStyle(avatarid);
            cloth_color = PluginMM.role_appear.model.GetRoleClothColor(avatarid);

            UpdateRoleUI(_room_man, avatarid, 1, trole.prof, hairColor, haratyle, cloth_color);

            UpdateRoleUI(_room_woman, avatarid, 2, trole.prof, hairColor, haratyle, cloth_color);

            mygui_ext.SetText(summary, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388876), 1314));

            mygui_ext.SetChildsActive(btn_weddinginvite, false);

            //主动申请按钮
            main.SetActive(true);

            btn_propose.SetActive(true);

            buyitem.SetActive(false);

            text_tip.SetActive(false);

            btn_ring.SetActive(false);

            // The key joins area, role id, divorce status and divorce timeout with a separator. A
            // new status or timeout produces a new key, so a value stored for an earlier divorce
            // state no longer applies.
            string divorce_key = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(385916) + PluginMM.mainRole.model.area_id + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226552) + trole.id + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226552) + linfo.divorce_status + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226552) + linfo.divorce_timeout_time;

            // While unmarried, the divorce button shows only if divorce_status is non-zero and the
            // value stored under this key differs from the compared marker.
            if (linfo.divorce_status != 0 && MyPlayerPrefs.GetString(divorce_key, "") != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230366))
            {
                btn_diakai.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Countdown callback, where data is the start time in server seconds. With a start of 1000 and
    /// a current time of 940, it appends 60 formatted seconds after the label. Once the start has
    /// passed, it returns the label alone.
    /// </summary>
    public string WeddingStartGetDeyTxt(Text text, object data)
    {
        int servertime = TimeUtils.GetServerTimeSec();

        int wetime = Convert.ToInt32(data);

        if(wetime > servertime)
        {
            string time = TimeUtils.Format_Time_By_Seconds(wetime - servertime, true);

            return Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(389034)) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(204864) + time;
        }
        else
        {
            return Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(389034));
        }
    }

    void UpdateRoleUI(GuiAppearRoom room, int avatar_id, int gender,int prof, int? hair_color, int? hair_style, int? cloth_color)
    {
        // Resets any rotation left over from before each redraw.
        room.RotateY = 0.0f;
        RoleAppearData data = new RoleAppearData();
        {
            data.gender = (byte)gender;
            data.prof = (byte)prof;
            // Wing, weapon and expiry fields are zeroed for every preview.
            data.wing_equip_id = 0;
            data.weaponid = 0;

            data.avatar_id = avatar_id;
            data.partical_expire = 0;
            data.weapon_expire = 0;

            // A null appearance value falls back to 1.
            data.hair_color = (hair_color == null ? 1 : (int)hair_color);
            data.hairstyle = (hair_style == null ? 1 : (int)hair_style);
            data.cloth_color = (cloth_color == null ? 1 : (int)cloth_color);
        }
        room.SetAppearData(data);
    }

    /// <summary>
    /// The checks run in a fixed order. Holding the item without an own order opens the main panel
    /// before any order timing is checked. An own order that has not started opens the invite
    /// panel. A running own order enters the wedding scene. Everything else, including an expired
    /// own order or no order at all, falls through to the main panel.
    /// </summary>
    void DoWedding()
    {
        int ritual_timeout = TimeUtils.GetServerTimeSec();

        int roleid = PluginMM.role.model.role.id;

        WeddingOrder order = PluginMM.wedding.model.my_orderinfo;

        int ringcount = PluginMM.packageControl.model.GetEquipNumberByID(21010338);

        bool overtime = order != null ? (order.end_time < ritual_timeout) : false;

        bool choosemarry = order != null ? (order.male_cid == roleid || order.female_cid == roleid) : false;

        WeddingControl weding = PluginMM.wedding;

        //有宝石，但婚约不是我的
        if (!choosemarry && ringcount > 0)
        {
            weding.showMainpanel();
            return;
        }

        //庆典还没开始
        if (choosemarry && order.start_time > ritual_timeout)
        {
            weding.showinvitepanel(true);
            return;
        }

        //可以参加庆典了，庆典开始了
        if (choosemarry && !overtime)
        {
            weding.EnterScene(order.weding_id);
            return;
        }

        weding.showMainpanel();
    }

}
