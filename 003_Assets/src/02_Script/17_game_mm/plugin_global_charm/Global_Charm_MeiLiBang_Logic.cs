/*
 * Drives the detail panel of a server-wide charm ranking. It tracks the entry selected in the rank
 * view and asks the charm model for that entry's detail when it isn't loaded yet. Once the detail
 * arrives, it shows the entry's appearance, description and send-flowers button. OnInit builds the
 * appearance room and subscribes to the selection-change, role-detail and send-flowers-hide
 * events, and OnTerm undoes each of these, so the two must stay paired. _target is the shared
 * state: UpdateSelectedItem sets it, OnGetRoleDetail fills its detail, and the click and UI
 * methods read it.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using PackPkCharm;

/// <summary>全服魅力榜详细逻辑</summary>
class Global_Charm_MeiLiBang_Logic : UILogic
{
    /// <summary>魅力榜总排行榜</summary>
    Global_Charm_MeiLiBang_RankView_Logic _rank_view_logic;
    /// <summary><see cref="CharmRankItem"/></summary>
    CharmRankItem _target;

    /// <summary>详细信息区域</summary>
    GameObject _detail_box;
    /// <summary>形象展示</summary>
    GuiAppearRoom _room;

    /// <summary>更新选中角色</summary>
    void UpdateSelectedItem()
    {
        CharmRankItem item = _rank_view_logic.GetCurrentItem();
        // A null from the rank view keeps the previous target, so the panel goes on showing the
        // last selected entry.
        if (item == null)
            return;

        _target = item;
    }

    protected override void OnInit()
    {
        _detail_box = FindChild("detail_box");
        _room = CustomRoom.CreateRoom<GuiAppearRoom>("appear_room");
        _room.SetImage(_detail_box.FindChild<RawImage>("appear_image"));
        _room.SetTouchArea(_detail_box.FindChild("touch"));
        _room.SetCameraAdjust(1.41f, -0.8f, -7.11f);
        _room.ViewType = AppearViewType.All;
        _room.RotateY = 3f;
        BaseApp.simpleEffect.AddEffect("Effects/effect/ui/MeiLiBangOJOJO", Vector3.zero, 0f, 0f, null, _room.transform);
        _rank_view_logic.OnSelectChangeEvent += OnSelectChange;
        PluginMM.global_charm.model.OnGetRoleDetailEvent += OnGetRoleDetail;
        Global_CharmSendFlowersPanel.OnHideEvent += OnSendFlowersHide;
    }

    protected override void OnTerm()
    {
        _rank_view_logic.OnSelectChangeEvent -= OnSelectChange;
        PluginMM.global_charm.model.OnGetRoleDetailEvent -= OnGetRoleDetail;
        Global_CharmSendFlowersPanel.OnHideEvent -= OnSendFlowersHide;
        if (_room != null)
        {
            _room.Destroy();
            _room = null;
        }
        _target = null;
    }

    protected override void OnShow()
    {
        UpdateSelectedItem();
        UpdateBaseUI();
        UpdateDetailUI();
    }

    protected override void OnHide()
    {
    }

    /// <summary>选中发生变化</summary>
    void OnSelectChange()
    {
        UpdateSelectedItem();

        // A null detail means this entry was never fetched, so only the detail is requested and
        // the rank list is left alone; the UI then updates in OnGetRoleDetail.
        bool need_repeat_get = _target != null && _target.detail == null;

        if (need_repeat_get)
            DoRefresh(false, true);
        else
            UpdateDetailUI();
    }

    /// <summary>送花界面回来</summary>
    void OnSendFlowersHide()
    {
        // Returns while the panel is hidden, so closing the flowers panel from elsewhere sends no
        // requests.
        if (!Visible) return;

        // Refreshes both the list and the detail, since sending flowers can change the shown charm
        // values.
        DoRefresh(true, true);
    }

    /// <summary><see cref="PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL"/></summary>
    void OnGetRoleDetail(PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL data)
    {
        // Replies are matched by unique_key. A reply that arrives after the selection has moved on
        // is dropped, and that entry will be requested again when it is reselected.
        if (_target != null && _target.data.unique_key == data.unique_key)
        {
            _target.detail = data;
            UpdateDetailUI();
        }
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "voice":
                // The voice and send-flowers buttons do nothing when no entry is selected.
                if (_target == null) return;
                PluginMM.global_charm.PlayVoice(_target);
                break;

            case "sendflowers":
                if (_target == null) return;
                PluginMM.global_charm.ShowSendFlowersPanel(_target);
                break;

            case "touch":
                Log.LogError("查看形象动作, 废弃功能, 只用于帮策划测试动作用");
                break;

            case "refresh":
                DoRefresh(true, true);
                break;
        }
    }

    /// <summary>执行刷新</summary>
    void DoRefresh(bool refresh_rank_list, bool refresh_detail)
    {
        if (refresh_rank_list)
            _rank_view_logic.Refresh();

        // With no target, only the rank list is refreshed.
        if (refresh_detail && _target != null)
        {
            PluginMM.global_charm.model.SendGetRoleDetail(_target.data.unique_key);
        }
    }

    /// <summary>更新上方标题区域</summary>
    void UpdateBaseUI()
    {
        // Passes GetTitle as a callback rather than a fixed string.
        FindChild<Text>("title_label").SetDynText(GetTitle);
    }

    /// <summary>获取上方标题</summary>
    static string GetTitle(object text, object data)
    {
        var globalinfo = PluginMM.global_charm.model.global_info;

        if (globalinfo == null)
            return null;

        string result;

        switch (globalinfo.status)
        {
            case entity.CharmDefs.CHARM_GLOBAL_STATUS_OPENING:
                // Remaining seconds until the current period ends, clamped at 0 if the end time
                // has already passed.
                int cur_show_time = globalinfo.now_endtime.Value - TimeUtils.GetServerTimeSec(); //距离当前时间段结束还有多久(精确到秒)
                if (cur_show_time < 0)
                    cur_show_time = 0;
                // Integer division truncates: 172799 seconds gives 1 day and the day text, while
                // 3600 gives 0 days and the formatted time text.
                int day = cur_show_time / 24 / 60 / 60; //距离当前时间段结束还有多久(天去秒)

                if (day > 0)
                {
                    result = Lang.GetString("global_charm_cur_show_time_on_day", day);
                }
                else
                {
                    string time_str = TimeUtils.Format_Time_By_Seconds(cur_show_time, true);
                    result = Lang.GetString("global_charm_cur_show_time", time_str);
                }
                break;

            case entity.CharmDefs.CHARM_GLOBAL_STATUS_TMPO_CLOSED:
                result = Lang.GetString("global_charm_action_is_stop");
                break;

            // Any other status gives a null title.
            default: //EnumCharmGiftLib.ECharmGlobalStatus.Idle
                result = null;
                break;
        }

        return result;
    }

    /// <summary>更新详细区域</summary>
    void UpdateDetailUI()
    {
        if (_target == null)
        {
            _detail_box.SetActive(false);
        }
        else
        {
            // While the detail is still loading, this returns early and leaves the detail box as
            // it was.
            if (_target.detail == null)
                return;

            _detail_box.SetActive(true);

            string str = CharmUtils.GetNewsString(_target);

            mygui_ext.SetText(_detail_box, "desc", str);

            //形象
            {
                _room.SetAppearData(RoleAppearData.FromTeamAppear(_target.detail.appear));
                // Resets the rotation so each newly shown entry starts at the same angle set in
                // OnInit.
                _room.RotateY = 3f;
            }

            //是否可送花
            {
                bool can_send_flowers;
                var globalinfo = PluginMM.global_charm.model.global_info;
                if (globalinfo == null)
                {
                    can_send_flowers = false;
                }
                else
                {
                    //当前时间段中, 榜上角色不是自己
                    can_send_flowers = globalinfo.status == entity.CharmDefs.CHARM_GLOBAL_STATUS_OPENING                                 //当前时间为开启状态
                                       && _target.data.unique_key != PluginMM.role.model.role.unique_key;                               //当前角色不是自己
                }

                // The button shows only while the event is open and the entry is not the player's
                // own role.
                SetActive("sendflowers", can_send_flowers);
            }
        }
    }
}
