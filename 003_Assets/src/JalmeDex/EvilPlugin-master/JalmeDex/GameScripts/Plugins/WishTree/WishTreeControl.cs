/*
 * Works out, from model.wish_tree_data and server time in seconds, which wish-tree tab opens next
 * and which tab still awaits a wish. It also keeps the activity menu's red dot current and decides
 * whether the wish-tree entry should be shown. OnAppInit must run first so that the model's
 * info-update and wishing-OK events both refresh the red dot through updateRedflag, which reuses
 * FindEnWishingTabId without tips.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using entity;

/// <summary>
/// 许愿树三叉戟
///     管理 WishTreeModel 和 WishTreePanel
/// </summary>

public class WishTreeControl : Control {

    /// <summary>
    /// Must be assigned before OnAppInit, since that method subscribes to its events.
    /// </summary>
    public WishTreeModel model;
    private WishTreePanel _wish_tree_panel;

    [MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnAppInit() {
        model.WishTreeInfoUpEvent += updateRedflag;
        model.WishingOKEvent += this.WishingOKEvent;
    }

    /// <summary>
    /// 找到下个可打开的tab_id
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
	public int GetNextOpenTabId() {
        var wish_tree_data = model.wish_tree_data;
        var now_time = TimeUtils.GetServerTimeSec();

        // The activity is open only while award_state is not 1 and act_etime is still ahead, so
        // award_state 1 closes it even before the end time.
        bool is_act_open = wish_tree_data.award_state != 1 && wish_tree_data.act_etime > now_time;
        if(!is_act_open) return 0;

        var info_list = wish_tree_data.wish_tree_info_list;
        int next_tap_id = 0;
        // Returns the tab_id of the first entry, in list order, that is not yet open, treating
        // open_time 0 as never open; for example, now 100 with open_times [50, 150] gives the
        // second tab, and a list that is empty or fully open gives 0.
        for(int i=0;i<info_list.Count;i++) {
            var info = info_list[i];
            bool has_open = info.open_time > 0 && now_time >= info.open_time;

            if(!has_open) {
                next_tap_id = info.tab_id;
                break;
            }
        }
        return next_tap_id;
    }

    /// <summary>
    /// 找到可参与的tab_id
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
	public int FindEnWishingTabId(bool is_show_noticetips = false) {
        var wish_tree_data = model.wish_tree_data;
        var now_time = TimeUtils.GetServerTimeSec();

        //判断是否全成功或活动已结束
        bool is_act_open = wish_tree_data.award_state != 1 && wish_tree_data.act_etime > now_time;
        if(!is_act_open) {
            if(is_show_noticetips) BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2000)), false, false);
            return 0;
        }

        var info_list = wish_tree_data.wish_tree_info_list;
        // The first opened tab with no equip_id wins, so list order sets the priority; if nothing
        // matches, a tip is shown when asked and 0 is returned.
        for(int i=0;i<info_list.Count;i++) {
            var info = info_list[i];

            //有开启时间且现在时间大于等于开启时间,才开启
            bool has_open = info.open_time > 0 && now_time >= info.open_time;
            if(!has_open) continue;

            //已许愿
            if(info.equip_id > 0) continue;

            return info.tab_id;
        }
        if(is_show_noticetips) BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2001)), false, false);
        return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
	private void WishingOKEvent(int _1,int _2) {
        updateRedflag();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
	public void updateRedflag() {
        //右侧活动小红点
        var ope_menu = PluginMM.opeActivity.model.GetOpeInfo_bypaneltype(33);
        bool is_err = ope_menu == null;
        // Without that menu entry there is nothing to flag, so no left flag is updated either.
        if(is_err) return;
        is_err = model.wish_tree_data  == null;
        if(is_err) {
            // Before the tree data arrives, the flag comes from the redflag model instead.
            ope_menu.is_has_redflag = PluginMM.redflag.model.IsHasRedFlag(12);
        } else {
            // Flags when the final award is reached or when some open tab still awaits a wish.
            ope_menu.is_has_redflag = model.wish_tree_data.award_state == 1 || FindEnWishingTabId(false) > 0;
        }

        //左侧活动
        OpeActivityPanel.AddLeftFlags(ope_menu.id,ope_menu.is_has_redflag);
    }

    //显示三叉戟界面
    [MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowWishTreePanel() {
        ShowPanel(ref _wish_tree_panel,true);
    }

    /// <summary>
    /// 是否需要展示许愿树
    ///     有许愿树数据
    ///     在开启时间内
    ///         活动时间内
    ///         或已达成最后奖励
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsNeedShowWishTree() {
        var wish_tree = model.wish_tree_data;
        if(wish_tree == null) return false;
        var now_time = TimeUtils.GetServerTimeSec();
        var ope_menu = PluginMM.opeActivity.model.GetOpeInfo_bybaseid(23);
        bool is_err = ope_menu == null;
        if(is_err) return false;
        // The menu window includes stime and excludes etime.
        if(now_time < ope_menu.stime || now_time >= ope_menu.etime) return false;
        // Once act_etime has passed, the tree stays visible only while award_state is 1.
        if(wish_tree.act_etime <= now_time) {
            if(wish_tree.award_state != 1) {
                return false;
            }
        }
        return true;
    }
}
