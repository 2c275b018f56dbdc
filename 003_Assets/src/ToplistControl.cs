/*
 * Runs the toplist screens: it creates the reward-info, common and item-reward panels on first use
 * and reuses them after, setting their fields before each show. It also serves cached toplist and
 * top-1 data from the model. When that cache is stale, it asks the model to send a new request,
 * but still returns the cached value.
 */
using System;
using System.Collections.Generic;

internal class ToplistControl : MPanelSelTabCtrl
{
    public ToplistModel model;
    public ToplistMainPanel _main_panel;
    private SafeDictionary<int, entity.EquipBase> _db_equip_map;
    private EquipModel _equip_model;
    private ToplistRewardsInfoPanel _toplist_rewards_info_pl;
    private ToplistCommonPanel _toplist_common_panel;
    private globalarenarewardPanel m_Itemreward_panel;

    public override void OnAppInit()
    {
        _db_equip_map = DB.EquipBaseMap;
        _equip_model = PluginMM.equipControl.model;
    }

    public void ShowToplistCommonPanel(int toplist_sort_id)
    {
        if (_toplist_common_panel == null)
        {
            _toplist_common_panel = new ToplistCommonPanel();
        }

        _toplist_common_panel.cur_top_sort_id = toplist_sort_id;
        _toplist_common_panel.Show();
    }

    public void ShowToplistRewardsInfoPanel(string title, string intro, List<KeyValuePair<string, int>> rewards_info)
    {
        if (_toplist_rewards_info_pl == null) _toplist_rewards_info_pl = new ToplistRewardsInfoPanel();
        _toplist_rewards_info_pl.title = title;
        _toplist_rewards_info_pl.intro = intro;
        _toplist_rewards_info_pl.rewards = rewards_info;
        _toplist_rewards_info_pl.Show();
    }

    public void ShowItemlistRewardPanel(int toplistid, String tipstr = "")
    {
        if (m_Itemreward_panel == null)
        {
            m_Itemreward_panel = new globalarenarewardPanel();
        }
        else
        {
            // If the reward panel is already showing, the call returns without changing toplistid
            // or tipstr.
            if (m_Itemreward_panel.IsShow) return;
        }
        m_Itemreward_panel.toplistid = toplistid;
        m_Itemreward_panel.tipstr = tipstr;
        ShowPanel(ref m_Itemreward_panel, true);
    }

    public bool BeforeShowMainPanelCheck()
    {
        return true;
    }

    public PackToplist.B2C_TOPLIST_GET GetToplistInfo(int sort_id, bool is_no_send_get = false, bool is_req_more=false)
    {
        bool is_send_get = false;
        long now_mtime = TimeUtils.GetServerTimeMs();
        PackToplist.B2C_TOPLIST_GET ret = null;
        if (model.toplist_data.ContainsKey(sort_id))
        {
            ret = model.toplist_data[sort_id];
        }
        // Returns the cached entry with no freshness check; this is null when sort_id was never
        // cached.
        if (is_no_send_get) return ret;
        // next_up_time is in seconds and is scaled to ms. A refetch happens only within 30 minutes
        // after that time: for 1000 s, the window runs from 1,000,000 to 2,800,000 ms.
        if (ret != null && (ret.next_up_time * 1000L) < now_mtime && (ret.next_up_time * 1000L) + (30 * 60 * 1000) > now_mtime) is_send_get = true; // 到达下次刷新时间了，重新取
        // A missing timestamp counts as stale. At exactly 15 minutes (900,000 ms) after the last
        // update, the entry still counts as fresh.
        bool is_fresh = model.ToplistUpMTimeList.ContainsKey(sort_id) && ((model.ToplistUpMTimeList[sort_id] + (15 * 60 * 1000)) >= now_mtime);
        if (!is_fresh) is_send_get = true;   //强制15分钟刷新一次

        // is_req_more sends a request even for fresh data, and is_send_get is passed along with
        // it.
        if (is_send_get || is_req_more) model.SendGetToplist(sort_id, is_req_more, is_send_get);

        return ret;
    }

    public List<PackToplist.Top1Entity> GetAllTop1s()
    {
        bool is_send_get = false;
        long now_mtime = TimeUtils.GetServerTimeMs();
        List<PackToplist.Top1Entity> ret = model.Top1List;
        // Uses the same 15-minute rule; strict < keeps the list fresh at exactly 900,000 ms.
        if ((model.top1_list_up_mtime + (15 * 60000)) < now_mtime) is_send_get = true;  //强制15分钟刷

        if (is_send_get) model.SendGetAllTop1();

        return ret;
    }
}
