/*
 * Keeps the client's operational-activity state in step with server pushes and sends join
 * requests. Each Recv handler casts its message object to one packet type, updates the shared
 * tables (item bases, per-character item progress, per-item join counts) or the sorted menu list,
 * then raises a change event so listeners can refresh. A publish-finish push saves new activity
 * and item data, resets progress for items whose start time moved, and merges menus. Join-info
 * pushes replace or patch progress records. FormatIntro turns a JSON array of text segments into
 * one rich-text string.
 */
using System;
using System.Collections;
using System.Collections.Generic;


internal partial class OpeActivityCommModel:Model
{
    /// <summary>
    /// Each array element adds its content, on a new line unless it is the first, optionally
    /// prefixed with its image, then wrapped in a size tag and coloured. Example:
    /// [{"content":"A"},{"content":"B","size":20}] gives "A&lt;size=20&gt;\nB&lt;/size&gt;". A
    /// blank intro is returned as given, and input that is not a JSON array yields an empty string.
    /// </summary>
    private string FormatIntro(string intro)
    {
        if (string.IsNullOrEmpty(intro.Trim()))
            return intro;

        string s = "";
        var o = MiniJSON.JsonDecode(intro.Trim());
        
        if (o != null && o is ArrayList)
        {
            foreach (var v in o as ArrayList)
            {
                Hashtable t = v as Hashtable;

                string content = "";
                content = (string.IsNullOrEmpty(s) ? "" : "\n") + Convert.ToString(t["content"]);
                bool no_image = !t.ContainsKey("image") || string.IsNullOrEmpty(HashtableUtils.GetString(t, "image"));
                if (!no_image)
                    content = string.Concat(new string[6] { string.IsNullOrEmpty(s) ? "" : "\n", "[", HashtableUtils.GetString(t, "image"), "", content.Trim(), ">" });
                content = t.ContainsKey("size") ? string.Concat(new string[5]{"<size=", Convert.ToString(t["size"]), ">", content, "</size>"})
                 : content;
                content = t.ContainsKey("color") ? HtmlUtils.SetColor(content, Convert.ToString(t["color"])) : content;
                s += content;
                
            }
        }

        return s;
    }

 

    void RecvOpeActPublishFinish(object obj)
    {
        var pb = obj as PackOpeActivity.B2C_OPE_ACTIVITY_PUBLISH_FINISH;
        // Pushes are ignored while the base-data request time is still -1.
        if (ope_act_base_data_reqtime == -1L)
            return;

        // Start seconds are captured before saveActsAndItems overwrites the item bases, so the
        // next loop can compare old and new periods.
        Dictionary<int,int> item_id2stime_overallplaytimes = new Dictionary<int,int>();
        if (pb.ope_activity_items != null)
        foreach (var act_item in pb.ope_activity_items)
            if (ope_act_item_bases_dic.ContainsKey(act_item.id))
                item_id2stime_overallplaytimes.Add(act_item.id, ope_act_item_bases_dic[act_item.id].c__stime_sec);
        saveActsAndItems(pb.ope_activitys, pb.ope_activity_items);

        if (pb.ope_activity_items != null)
            foreach (var act_item in pb.ope_activity_items)
            {
                int item_id = act_item.id;
                var item_base = ope_act_item_bases_dic[item_id];
                PackOpeActivity.ChOpeActivityItem p = null;
                ch_act_items_dic.TryGetValue(item_id, out p);
                // An item counts as changed if it had no earlier base or its start second moved,
                // e.g. 1000 before and 2000 now. Its progress is then replaced with zero counts,
                // and its entry in the join-count table is dropped.
                bool period_changed = !item_id2stime_overallplaytimes.ContainsKey(item_id) || item_base.c__stime_sec != item_id2stime_overallplaytimes[item_id];
                if (p == null || period_changed)
                {
                    var activity_item = new PackOpeActivity.ChOpeActivityItem();
                    activity_item.activity_item_id = item_id;

                    activity_item.join_times = 0;
                    activity_item.today_join_times = 0;
                    activity_item.join_last_time = 0;
                    ch_act_items_dic[item_id] = activity_item;
                }
                if (period_changed && en_join_times_dic.ContainsKey(item_id))
                    en_join_times_dic.Remove(item_id);
            }

        if (pb.ope_menus != null)
        {
            foreach (var item in pb.ope_menus)
                if (item.one_act_item_id != null && item.one_act_item_id > 0)
                {
                    var item_base = ope_act_item_bases_dic[item.one_act_item_id.Value];
                    var menu = new OpeActivityMenu();
                    ConvertUtils.CopyProbufFields(item, menu);
                    menu.stime = item_base.c__stime_sec;
                    menu.etime = item_base.c__etime_sec;
                    
                    // IndexOf relies on OpeActivityMenu equality, so a matching menu is replaced
                    // in place rather than added twice. The list is re-sorted once all menus are
                    // merged.
                    var index = ope_act_menus.IndexOf(menu);
                    if (index > -1)
                        ope_act_menus[index] = menu;//替换已有>add
                    else
                        ope_act_menus.Add(menu);
                }
                else
                    Log.LogError("服务器推送menu没有one_act_item_id:", item.id);
            ope_act_menus.Sort(OpeActMenuCmp);
            if (OpeActMenusUpEvent != null)
                OpeActMenusUpEvent();
        }

        if(OpeActPublishFinishEvent!=null)
            OpeActPublishFinishEvent();
    }

    void RecvChOpeActInfo(object obj)
    { 
        var pb = obj as PackOpeActivity.B2C_OPE_ACTIVITY_JOIN_INFO;
        _ch_act_items_uptime = pb.last_updated;
        foreach (var item in pb.ch_activity_items)
            ch_act_items_dic[item.activity_item_id] = item;
        if(ChOpeActivityUpEvent!=null)
             ChOpeActivityUpEvent();
    }

    void RecvChOpeActUpdate(object obj)
    {
        var pb = obj as PackOpeActivity.B2C_OPE_ACTIVITY_JOIN_INFO_UP;
        // The timestamp only advances after a full join-info snapshot has set it. Updates for
        // items not already in the dictionary are dropped without raising the event.
        if (_ch_act_items_uptime != -1)
            _ch_act_items_uptime = pb.last_updated;
        var act_item = pb.ch_activity_item;
        if (!ch_act_items_dic.ContainsKey(act_item.activity_item_id))
            return;
        ch_act_items_dic[act_item.activity_item_id] = act_item;
        if(ChOpeActivityUpEvent!=null)
            ChOpeActivityUpEvent();
    }

    void RecvOpeActEnJoinTimes(object obj)
    { 
        var pb = obj as PackOpeActivity.B2C_OPE_ACTIVITY_EN_JOIN_TIMES;
        // The join-count table is rebuilt from scratch on each push, with keys and values
        // converted to int.
        en_join_times_dic.Clear();
        _en_join_times_uptime = pb.last_updated;
        if (pb.act_itemid2join_times != null)
        {
            int itemid, jointimes;
            foreach (System.Collections.DictionaryEntry e in pb.act_itemid2join_times )
            {
                itemid = Convert.ToInt32(e.Key);
                jointimes = Convert.ToInt32(e.Value);
                en_join_times_dic.Add(itemid, jointimes);
            }
        }
        if(ChOpeActivityUpEvent!=null)
            ChOpeActivityUpEvent();
    }

    /// <summary>
    /// Sends one join request, with join_times defaulting to 1. The method itself changes no local
    /// state.
    /// </summary>
    public void SendJoin(int activity_id, int activity_item_id, int join_times=1)
    {
        PackOpeActivity.C2B_OPE_ACTIVITY_JOIN_ACTIVITY pb = new PackOpeActivity.C2B_OPE_ACTIVITY_JOIN_ACTIVITY();  
        pb.activity_id = activity_id;
        pb.activity_item_id = activity_item_id;
        pb.join_times = join_times;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPE_ACTIVITY_JOIN_ACTIVITY, pb);
        
    }

    
}
