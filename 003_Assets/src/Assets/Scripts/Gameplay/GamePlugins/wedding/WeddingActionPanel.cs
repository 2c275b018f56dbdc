/*
 * Runs the wedding scene's toast action panel. While shown, it takes group-toast and reply events
 * from the scene model: group toasts go into a queue, and replies are stored by toast index. A
 * coroutine runs every frame, drops expired toasts from the front of the queue and draws the
 * earliest four into fixed slots. A second coroutine swings one shared angle back and forth, and
 * the drink icon of each toast the local role can still answer takes that angle. The item counter,
 * log button and red-dot flag are refreshed on show and on model events. Every handler added in
 * OnShow is removed in OnHide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PackWedding;
using mygui2;
using UnityEngine.UI;

public class WeddingActionPanel : MyPanel2 {
    
    private WeddingSceneModel _model;
    private GameObject _equip_num;

    /// <summary>
    /// Queue in arrival order. Only the front entry is ever removed, once server time passes its
    /// end time, so an expired entry behind a live one waits until the entries before it go.
    /// </summary>
    private List<M2C_WEDDING_TOAST_ALL> _jubei_info_list = new List<M2C_WEDDING_TOAST_ALL>();
    /// <summary>
    /// Keyed by toast_index, and a later reply with the same index overwrites the earlier one.
    /// Unlike the queue and _self_huibei_ids, OnShow does not clear this dictionary, so it keeps
    /// its entries across hide and show.
    /// </summary>
    private Dictionary<uint, M2C_WEDDING_TOAST_2_SENDER> _huibei_dict = new Dictionary<uint, M2C_WEDDING_TOAST_2_SENDER>();

    private GameObject _jubei_obj;
    /// <summary>
    /// Slot i of this list pairs with icon i of _drink_icon_list, because both are filled in the
    /// same OnInit loop.
    /// </summary>
    private List<GameObject> _jubei_list;
    private List<GameObject> _drink_icon_list;
    /// <summary>
    /// Toast indices the local role has replied to. They stop the icon shaking and block a second
    /// reply from a click.
    /// </summary>
    private List<uint> _self_huibei_ids;

    /// <summary>
    /// Written each frame by _CalShakeAngle and read by UpdateJubeiInfo, so every shaking icon
    /// moves in step.
    /// </summary>
    private Vector3 _shake_angle;

    protected override void OnInit() {
        _model = PluginMM.wedding_scene.model;
        _equip_num = FindChild("wedding_panel/wedding_action_panel/wedding_juBei_panel" + "/Image      /Text");
        _jubei_obj = FindChild("wedding_panel/wedding_action_panel/wedding_juBei_panel/wedding_juBei_" + "Item");
        _jubei_list = new List<GameObject>();
        _drink_icon_list = new List<GameObject>();
        _self_huibei_ids = new List<uint>();
        // Slots are named _1 to _4, and this count must match the four slots drawn in
        // _JubeiInfoUpdate.
        for (int i = 1; i <= 4; i++) {
            GameObject tmp = FindChild(string.Format("wedding_panel/wedding_action_panel/wedding_juBei_panel/wedding_juBei_Item_{0}", i));
            _jubei_list.Add(tmp);
            _drink_icon_list.Add(tmp.FindChild("wedding_juBei_panel/wedding_juBei_Item/wedding_juBei_bg/wedding_juBei_icon"));
        }
    }

    protected override void OnShow() {
        // Clearing before subscribing means the panel shows only toasts and replies that arrive
        // while it is shown.
        _self_huibei_ids.Clear();
        _jubei_info_list.Clear();
        _model.EventNewJubei += HandleEventNewJubei;
        _model.EventNewHuibei += HandleEventNewHuibei;
        PluginMM.wedding.model.OnRedFlagUpdate += HandleOnRedFlagUpdate;
        PluginMM.packageControl.model.OnPackageUpdate += UpdateEquipNum;
        PluginMM.wedding_scene.model.EventSelfSendGiftInfo += UpdateEquipNum;
        _model.EvenInfotUpdate += UpdateLogButton;
        // Both coroutines keep running for as long as the panel is shown.
        StartTask("_JubeiInfoUpdate", _JubeiInfoUpdate());
        StartTask("CalShakeAngle", _CalShakeAngle());
        // Runs the three refresh handlers once, so the panel shows current state without waiting
        // for an event.
        UpdateEquipNum();
        UpdateLogButton();
        HandleOnRedFlagUpdate();
    }

    private void HandleEventNewHuibei(M2C_WEDDING_TOAST_2_SENDER t1) {
        _huibei_dict[t1.toast_index] = t1;
        // Only replies sent by the local role mark a toast as answered here.
        if (t1.cid == PluginMM.role.model.role.id) _self_huibei_ids.Add(t1.toast_index);
    }

    private void HandleEventNewJubei(M2C_WEDDING_TOAST_ALL t1) {
        _jubei_info_list.Add(t1);
    }

    protected override void OnHide() {
        _model.EventNewJubei -= HandleEventNewJubei;
        _model.EventNewHuibei -= HandleEventNewHuibei;
        _model.EvenInfotUpdate -= UpdateLogButton;
        PluginMM.wedding.model.OnRedFlagUpdate -= HandleOnRedFlagUpdate;
        PluginMM.packageControl.model.OnPackageUpdate -= UpdateEquipNum;
        PluginMM.wedding_scene.model.EventSelfSendGiftInfo -= UpdateEquipNum;
    }

    private void HandleOnRedFlagUpdate() {
        bool flag = false;
        // The red dot needs order info to exist and WeddingUtils.hasReqFlag to be true for its
        // weding_id; in every other case the flag is removed.
        if (PluginMM.wedding.model.my_orderinfo != null) {
            flag = WeddingUtils.hasReqFlag(PluginMM.wedding.model.my_orderinfo.weding_id);
        }
        string flag_key = "flag_wedding_invitation";
        if (flag) {
            mygui2.UILogic.AddFlag(flag_key, FlagType.RedDot, null, false, -14, -19);
        }
        else {
            mygui2.UILogic.RemoveFlag(flag_key);
        }
    }

    private void UpdateLogButton() {
        int role_id = PluginMM.role.model.role.id;
        // The log button shows only when WeddingInfo exists and the local role id equals mailcid
        // or femalecid.
        if (_model.WeddingInfo == null || ((long) _model.WeddingInfo.mailcid != role_id && (long) _model.WeddingInfo.femalecid != role_id)) {
            SetActive("wedding_panel/wedding_action_panel/wedding_juBei_panel/wedding_juBei_jiLu", false);
        }
        else {
            SetActive("wedding_panel/wedding_action_panel/wedding_juBei_panel/wedding_juBei_jiLu", true);
        }
    }

    private IEnumerator _JubeiInfoUpdate() {
        while (true) {
            // Example: at server time 10000, a front toast ending at 9000 is removed, and a next
            // toast ending at 12000 stops the loop.
            while (_jubei_info_list.Count != 0) {
                M2C_WEDDING_TOAST_ALL first = _jubei_info_list[0];
                long current_time = TimeUtils.GetServerTimeMs();
                if (current_time <= (long) first.toast_endtime) {
                    break;
                }
                _jubei_info_list.RemoveAt(0);
            }
            if (_jubei_info_list.Count != 0) {
                _jubei_obj.SetActive(true);
                // Slot i shows the i-th queued toast. With two toasts queued, slots 0 and 1 are
                // filled and 2 and 3 are hidden; toasts past the fourth wait their turn.
                for (int i = 0; i < 4; i++) {
                    GameObject item = _jubei_list[i];
                    if (_jubei_info_list.Count <= i) {
                        item.SetActive(false);
                    }
                    else {
                        item.SetActive(true);
                        M2C_WEDDING_TOAST_ALL data = _jubei_info_list[i];
                        UpdateJubeiInfo(data, item, _drink_icon_list[i]);
                    }
                }
            }
            else {
                _jubei_obj.SetActive(false);
            }
            // Yielding null repeats the whole refresh once per frame.
            yield return null;
        }
    }

    private void UpdateJubeiInfo(M2C_WEDDING_TOAST_ALL info, GameObject item, GameObject drink_icon) {
        item.SetData(info);
        GameObject head_icon = item.FindChild("wedding_juBei_panel/wedding_juBei_Item/wedding_juBei_bg/perple_head_icon");
        // A missing head_id falls back to 0 for the head path lookup.
        int head_id = info.head_id.HasValue ? info.head_id.Value : 0;
        head_icon.SetRawImage(PluginMM.role.model.GetHeadPath(head_id, (int) info.prof, (int) info.gender));
        long current_time = TimeUtils.GetServerTimeMs();
        long count_down_time = (long) info.toast_endtime - current_time;
        if (count_down_time < 0) {
            count_down_time = 0;
        }
        ClipSlider slider = item.FindChild<ClipSlider>("wedding_juBei_panel/wedding_juBei_Item/wedding_juBei_bg/wedding_juBei_icon", false);
        // Fill is 1 minus the remaining milliseconds over 5000. Example: 2000 ms left gives 0.6,
        // and at expiry the clamped 0 gives 1. With 5000 ms or more left the value is 0 or below.
        slider.SetValues(1f - count_down_time / 5000f, 1f);
        string time_text;
        if (info.cid == PluginMM.role.model.role.id) {
            time_text = string.Format("{0}", Lang.GetString("WEDDING_MARRIAGE_JUBEI_ITEM_04", info.name));
        }
        else {
            time_text = string.Format("{0}", Lang.GetString("WEDDING_MARRIAGE_JUBEI_ITEM_04", info.name));
        }
        mygui_ext.SetText(item, "wedding_juBei_panel/wedding_juBei_time", time_text);
        bool has_huibei = false;
        // A stored non-null reply shows the replier's nick and seq. Otherwise the default text
        // shows and the count is blanked.
        if (_huibei_dict.ContainsKey(info.toast_index)) {
            M2C_WEDDING_TOAST_2_SENDER huibei_info = _huibei_dict[info.toast_index];
            if (huibei_info != null) {
                mygui_ext.SetText(item, "wedding_juBei_panel/wedding_juBei_Item/wedding_juBei_bg/wedding_juBei_icon/wedding_juBei_name",
                    Lang.GetString("WEDDING_MARRIAGE_JUBEI_ITEM_01", huibei_info.nick));
                mygui_ext.SetText(item, "wedding_juBei_panel/juBei_2_number_bg/count_num", string.Format("{0}", huibei_info.seq));
                has_huibei = true;
            }
        }
        if (!has_huibei) {
            mygui_ext.SetText(item, "wedding_juBei_panel/wedding_juBei_Item/wedding_juBei_bg/wedding_juBei_icon/wedding_juBei_name",
                Lang.GetString("WEDDING_MARRIAGE_JUBEI_ITEM_02"));
            mygui_ext.SetText(item, "wedding_juBei_panel/juBei_2_number_bg/count_num", "");
        }
        // The icon shakes only while the local role is not the toast's sender and has not replied
        // to it; otherwise it is reset to zero rotation.
        if (!_self_huibei_ids.Contains(info.toast_index) && info.cid != PluginMM.role.model.role.id) {
            drink_icon.transform.localEulerAngles = _shake_angle;
        }
        else {
            drink_icon.transform.localEulerAngles = Vector3.zero;
        }
    }

    private IEnumerator _CalShakeAngle() {
        // Angles are on the z axis only: the value sweeps from -30 to 30 and back.
        int angle_range = 30;
        while (true) {
            Vector3 from_vec = new Vector3(0, 0, angle_range * -1);
            Vector3 to_vec = new Vector3(0, 0, angle_range);
            float value_get_time = TweenUtils.GetTimeNow();
            while (true) {
                // Each half ends when TweenUtils.GetRate, measured from the time taken at its
                // start, reaches 1; the last value set is the lerp at that rate.
                float time_rate = TweenUtils.GetRate(value_get_time, false, 0.2f);
                _shake_angle = Vector3.Lerp(from_vec, to_vec, time_rate);
                if (time_rate >= 1) {
                    break;
                }
                yield return null;
            }
            value_get_time = TweenUtils.GetTimeNow();
            while (true) {
                float value_rate = TweenUtils.GetRate(value_get_time, false, 0.2f);
                _shake_angle = Vector3.Lerp(to_vec, from_vec, value_rate);
                if (value_rate >= 1) {
                    break;
                }
                yield return null;
            }
        }
    }

    private void UpdateEquipNum() {
        // The badge counts items of this ID plus remaining toast_times. Example: 2 items and 1
        // time show 3, and a sum of 0 or less hides the badge.
        int num = PluginMM.packageControl.model.GetEquipNumberByID(21010333, false);
        num += _model.SelfInfo.toast_times;
        bool flag = num > 0;
        if (!flag) {
            _equip_num.SetActive(false);
        }
        else {
            _equip_num.SetActive(true);
            mygui_ext.SetText(_equip_num, "Text_Count", num.ToString());
        }
    }

    protected override void OnClick(string id) {
        switch (id) {
            case "wedding_show_1":
                int num = PluginMM.packageControl.model.GetEquipNumberByID(21010333, false);
                // Free toast_times or a held item send the toast at once. Otherwise a yes/no
                // prompt quotes the shop price of one such item, and only the yes action calls
                // JuBei.
                if (_model.SelfInfo.toast_times > 0 || num > 0) {
                    _model.JuBei();
                }
                else {
                    Action action_func = () => {
                        _model.JuBei();
                    };
                    CommonMessagePanel.ShowYesNo("", Lang.GetString("WEDDING_MARRIAGE_TIP_02", new object[] {
                        TipsUtils.GetConsumeTips(PluginMM.shop.GetSpecEquipPrice(21010333, 1), true)
                    }), action_func, null, "wedding_marriage_panel_function_group", 0);
                }
                break;
            case "wedding_show_2":
                // When WeddingInfo.status is 1, a tip is shown instead of the firework panel.
                if (PluginMM.wedding_scene.model.WeddingInfo.status != 1) {
                    PluginMM.wedding_scene.ShowYanhuaPanel();
                }
                else {
                    BaseMM.notice.ShowTip(Lang.GetString("WEDDING_MARRIAGE_CHECK_JUBEI_TIME_TXT"));
                }
                break;
            case "wedding_panel/wedding_action_panel/wedding_juBei_panel/wedding_juBei_jiLu":
                PluginMM.wedding.showchckpanel("wedding_log_panel");
                break;
            case "wedding_show_3":
            case "wedding_show_4":
            case "wedding_show_5":
            case "wedding_show_6":
                // The four slot buttons share this branch and read the toast from data found on
                // the clicked sender.
                M2C_WEDDING_TOAST_ALL slide_info = _cur_sender.FindData<M2C_WEDDING_TOAST_ALL>();
                // A reply is sent only for someone else's toast the local role has not yet
                // answered; the role's own toast gets a tip instead.
                if (slide_info.cid != PluginMM.role.model.role.id) {
                    if (!_self_huibei_ids.Contains(slide_info.toast_index)) {
                        _model.Huibei(slide_info.toast_index);
                    }
                }
                else {
                    BaseMM.notice.ShowTip(Lang.GetString("WEDDING_MARRIAGE_ALREADY_JUBEI_TIP"));
                }
                break;
        }
    }
}
