/*
 * Drives the right-hand side of a consumption ranking activity. It shows the player's total spend
 * and rank, a voucher countdown, and a claim button whose label and state depend on join counts.
 * OnInit subscribes to three model events and OnTerm removes them. OnShow requests the ranking
 * from the server and then redraws. Redraws go through UpdateUI, which checks visibility and that
 * the activity id is in ope_act_bases_dic before calling UpdateBottomUI. When the countdown
 * reaches zero, its callback hides the voucher panel and adds the expired notice to the reward
 * text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using UnityEngine.EventSystems;
using entity;

/// <summary>
/// 消费排行
/// </summary>
class OpeConsumeToplistLogic : UILogic, IfToplistSortId
{
    OpeActivityPanel _main_panel;

    ToplistControl _toplist_ctrl;

    public OpeActivityMenu cur_opeinfo;

    OpeActivityCommControl _ope_act_comm_ctrl;

    ToplistCommonLogic _toplist_logic;

    public int GetCurTopSortId() {
        return cur_top_sort_id;
    }

    /// <summary>
    /// Public and set from outside; this class only reads it, through GetCurTopSortId.
    /// </summary>
    public int cur_top_sort_id;
    public override void OnCollectDepends(ResPack pack) {

    }

    protected override void OnInit() {
        // Each subscription here is removed in OnTerm, so the model stops calling into this logic
        // once it is terminated.
        _ope_act_comm_ctrl.model.CTopMyTotalCGoldUpEvent += CTopMyTotalCGoldUpEvent;
        _ope_act_comm_ctrl.model.ChOpeActivityUpEvent += ChOpeActivityUpEvent;
        _ope_act_comm_ctrl.model.ConsumeToplistUpEvent += ConsumeToplistUpEvent;
    }

    protected override void OnShow() {
        // The request is sent before redrawing, so the first UpdateUI uses the data the model
        // already holds. ConsumeToplistUpEvent redraws again when the model raises it.
        _ope_act_comm_ctrl.model.SendGetConsumeToplist();
        // Cached for EnterBattleSuccessEvent, which hides this root panel.
        _main_panel = GetRootLogic() as OpeActivityPanel;
        UpdateUI();
    }

    protected override void OnHide() {
        
    }

    protected override void OnTerm() {
        base.OnTerm();
        _ope_act_comm_ctrl.model.CTopMyTotalCGoldUpEvent -= CTopMyTotalCGoldUpEvent;
        _ope_act_comm_ctrl.model.ChOpeActivityUpEvent -= ChOpeActivityUpEvent;
        _ope_act_comm_ctrl.model.ConsumeToplistUpEvent -= ConsumeToplistUpEvent;
    }

    protected override void OnChange(string id) {
        
    }

    protected override void OnClick(string id) {
        switch (id) {
            case "rule_des_btn":
                OpeActivityItem item = null;
                // The indexer requires cur_opeinfo.id to be present in ope_act_bases_dic.
                OpeActivity opeact = _ope_act_comm_ctrl.model.ope_act_bases_dic[cur_opeinfo.id];
                _ope_act_comm_ctrl.ShowCTopRewardPreviewPanel(opeact);

                break;
            case "get_btn":
                // Expects the sender to carry the OpeActivityItem that UpdateBottomUI attached to
                // get_btn, and joins that item once.
                item = mygui_ext.GetData(_cur_sender) as OpeActivityItem;
                _ope_act_comm_ctrl.model.SendJoin(item.activity_id, item.id, 1);
                break;
            default:
                break;
        }
    }

    void OpeActivityBaseUpEvent() {
        UpdateUI();
    }

    void ChOpeActivityUpEvent() {
        UpdateUI();
    }

    void ConsumeToplistUpEvent() {
        UpdateUI();
    }

    void CTopMyTotalCGoldUpEvent() {
        if (Visible) {
            // The bottom area is redrawn only while visible and while ope_act_base_data_uptime is
            // above -1.
            bool is_pass_ope_time = _ope_act_comm_ctrl.model.ope_act_base_data_uptime <= -1;
            if (is_pass_ope_time == false) {
                UpdateBottomUI();
            }
        }
    }

    void UpdateUI() {
        if (Visible == false) {
            return;
        }
        if (_ope_act_comm_ctrl.model.ope_act_bases_dic.ContainsKey(cur_opeinfo.id) == false) {
            return;
        }

        UpdateBottomUI();
    }

    void UpdateBottomUI() {
        GameObject btn_with_data = FindChild("Panel_Right/cost_gold_btn");
        GameObject btn_without_data = FindChild("Panel_Right/empty_toplist_btn");
        if (_ope_act_comm_ctrl.model.ope_act_bases_dic.ContainsKey(cur_opeinfo.id) == false) {
            Log.LogError("Ope consume toplist activity id {0} is not active !!!", cur_opeinfo.id);
            btn_with_data.SetActive(false);
            btn_without_data.SetActive(false);
            return;
        }
        btn_with_data.SetActive(true);
        btn_without_data.SetActive(true);

        OpeActivity opeact = _ope_act_comm_ctrl.model.ope_act_bases_dic[cur_opeinfo.id];
        List<OpeActivityItem> listPlug = _ope_act_comm_ctrl.model.GetOpeActivityItems(opeact.id,false,false,true);
        // Requires GetOpeActivityItems to return at least one item; its voucher end time drives
        // every time check below.
        OpeActivityItem cur_item = listPlug[0];
        // Server time in whole seconds, the same unit as c__voucher_etime.
        int now = (int)(TimeUtils.GetServerTimeMs()/1000);

        string my_rank_text;
        int cur_my_rank = _ope_act_comm_ctrl.model.GetCTopMyRank();
        if (cur_my_rank > 0) {
            my_rank_text = Lang.GetString(LangConstants.CONSUME_CTOP_MY_RANK_TEXT, cur_my_rank);
        }
        else {
            my_rank_text = Lang.GetString(LangConstants.TOPLIST_RANK_NO_LIST);
        }

        string reward_str = "";
        string my_rank_text2 =
            HtmlUtils.SetColor(LangConstants.CONSUME_CTOP_MY_TOTAL_CGOLD_TEXT + _ope_act_comm_ctrl.model.ctop_my_total_cgold + LangConstants.HTML_BREAK + my_rank_text + reward_str + LangConstants.HTML_BREAK, TextStyleId.DEFAULT_RED);
        string reward_text = Lang.GetString(LangConstants.HTML_2, my_rank_text2);

        KeyValuePair<int, int> slot = _ope_act_comm_ctrl.model.GetLowestEmptyConsumeTop(opeact);
        // The voucher tip needs a positive slot key and more than ten seconds of voucher time
        // left. For example, with now 1000 and end time 1005, 995 is not above 1000, so the tip is
        // left out.
        if (slot.Key > 0 && cur_item.c__voucher_etime - 10 > now) {
            reward_text = reward_text + LangConstants.HTML_BREAK + Lang.GetString(LangConstants.USE_VOUCHER_GET_TIP, slot.Value, slot.Key);
        }
        // Once the voucher has ended, the expired notice is placed in front of the rest of the
        // text.
        if (cur_item.c__voucher_etime <= now) {
            reward_text = LangConstants.HTML_BREAK + Lang.GetString("VOUCHER_EXPIRED_TEXT") + LangConstants.HTML_BREAK + reward_text;
        }
        mygui_ext.SetText(FindChild("Panel_Right/reward_text"), reward_text);

        GameObject voucher_panel = FindChild("Panel_Right/get_voucher_panel");
        voucher_panel.SetActive(cur_item.c__voucher_etime > now);
        // Refreshes every second through GetCountdownText, which receives the voucher end time as
        // its data.
        mygui_ext.SetDynText(mygui_ext.FindChild<Text>(voucher_panel, "countdown_text"), new GetDynTextHandler(GetCountdownText), cur_item.c__voucher_etime, 1f);

        GameObject get_btn = FindChild("get_btn");
        get_btn.SetData(cur_item);
        // The button stays hidden until ten seconds after the voucher ends. With end time 1000 it
        // is hidden at now 1009 and reaches the checks below at now 1010.
        if (cur_item.c__voucher_etime + 10 > now) {
            get_btn.SetActive(false);
            return;
        }

        Character role = PluginMM.role.model.role;
        bool has_join = false;
        // A player missing from consume_toplist_dic gets no button, and has_join stays false, so
        // the red dot is removed.
        if (!_ope_act_comm_ctrl.model.consume_toplist_dic.ContainsKey(role.id)) {
            get_btn.SetActive(false);
        }
        else {
            get_btn.SetActive(true);
            OpeActivityItem first_item = null;
            // The first item with a positive join count becomes the button's data, so a click
            // joins that item.
            foreach (OpeActivityItem item in listPlug) {
                int join_times = _ope_act_comm_ctrl.GetEnJoinTimes(item.id);
                if (join_times > 0) {
                    has_join = true;
                    first_item = item;

                    break;
                }
            }

            if (has_join) {
                get_btn.GetComponent<Button>().interactable = true;
                mygui_ext.SetText(get_btn, Lang.GetString(OpeActivityConstants.GO_GET_GIFT_TEXT));
                get_btn.SetData(first_item);
            }
            else {
                bool has_joined = false;
                foreach (OpeActivityItem item in listPlug) {
                    // Each item id must exist in ch_act_items_dic. Any positive join_times
                    // switches the label to GOTO_RANK, but the button stays disabled either way.
                    PackOpeActivity.ChOpeActivityItem ch_item = _ope_act_comm_ctrl.model.ch_act_items_dic[item.id];
                    if (ch_item.join_times > 0) {
                        has_joined = true;
                        break;
                    }
                }
                mygui_ext.SetText(get_btn, has_joined ? Lang.GetString(LangConstants.GOTO_RANK) : Lang.GetString(OpeActivityConstants.GO_GET_GIFT_TEXT));
                get_btn.GetComponent<Button>().interactable = false;
            }
        }

        // The red dot is shown only when a joinable item was found above.
        if (has_join) {
            AddFlag("consume_ctop_reward", FlagType.RedDot, null, false, -17f, -17f);
        }
        else {
            RemoveFlag("consume_ctop_reward");
        }
    }

    /// <summary>
    /// The text argument is the countdown Text component and data is the end time in seconds. While
    /// time remains, it returns the formatted remainder. Otherwise it returns an empty string and,
    /// while the parent panel is still active, hides that panel and puts the expired notice in
    /// front of the sibling reward_text. The notice is added only if that text is non-empty and
    /// does not already contain it.
    /// </summary>
    static string GetCountdownText(object text, object data) {
        int end_time = System.Convert.ToInt32(data);
        int left_seconds = end_time - (int)(TimeUtils.GetServerTimeMs() / 1000);
        if (left_seconds > 0) {
            return TimeUtils.Format_Time_By_Seconds(left_seconds, true);
        }

        GameObject panel = ((Component)text).transform.parent.gameObject;
        if (ugui_ext.IsActive(panel)) {
            panel.SetActive(false);
            GameObject tip_obj = mygui_ext.FindChild(panel.transform.parent.gameObject, "reward_text");
            string old_text = mygui_ext.GetText(tip_obj);
            string expired_text = Lang.GetString("VOUCHER_EXPIRED_TEXT");
            if (!string.IsNullOrEmpty(old_text) && old_text.IndexOf(expired_text) == -1) {
                mygui_ext.SetText(tip_obj, expired_text + LangConstants.HTML_BREAK + old_text);
            }
        }
        return "";
    }

    /// <summary>
    /// Uses _main_panel, which is set in OnShow, so this must run after the panel has been shown.
    /// </summary>
    void EnterBattleSuccessEvent(int battleId) {
        Visible = false;
        _main_panel.Visible = false;
    }

}
