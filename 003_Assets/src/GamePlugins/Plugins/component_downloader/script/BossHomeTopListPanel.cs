/*
 * Ranks teams by damage from the shared boss-home model and shows them in a list, highlighting the
 * player's own team. OnInit subscribes to the model's top-list and self-info events, and OnTerm
 * removes them. On show, the panel refreshes both and starts the activity timer from the team game
 * info fetched for 3u. The model's list is sorted, then copied into private RankInfo records for
 * the list widget.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class BossHomeTopListPanel : MyPanel2
{
    private BossHomeModel _model;
    private List _item_list;
    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.bosshome.model;
        _item_list = FindChild<List>("Panel_List_player/List");
        PluginMM.bosshome.model.EventTopListUpdate += UpdateList;
        PluginMM.bosshome.model.EventOnUpdateSelfInfo += UpdateSelfInfo;
    }

    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnTerm()
    {
        PluginMM.bosshome.model.EventTopListUpdate -= UpdateList;
        PluginMM.bosshome.model.EventOnUpdateSelfInfo -= UpdateSelfInfo;
    }

    protected override void OnShow()
    {
        UpdateList();
        UpdateSelfInfo();
        var ginfo = PluginMM.team.model.GetGameInfo(3u);
        if (ginfo != null)
        {
            // end_time is widened to long before scaling by 1000, so the product cannot overflow
            // an int.
            WanfaTimePanel.Show((long)ginfo.time_info.end_time * 1000, true);
        }
        else
        {
            Log.LogError("bosshome error gameinfo is null!");
            return;
        }
    }

    private void UpdateList()
    {
        List<RankInfo> ri_list;
        if (Visible == false)
            return;
        var port = _model.HarmDict;
        // Sorts the model's own list in place, so any other reader of HarmDict sees the new order
        // too.
        port.Sort(_sortharm);
        int rank = 1;
        ri_list = new List<RankInfo>();
        for (int i = 0; i < port.Count; i++)
        {
            var t = port[i];
            var url = "";
            // A team with no simple-info entry gets an empty nick instead of a failed lookup.
            if (_model.TeamSimpleInfoDict.ContainsKey(t.team_id))
            {
                url = _model.TeamSimpleInfoDict[t.team_id].caption_nick;
            }
            RankInfo r_info = new RankInfo();
            // Rank follows position after the sort, so tied damages still get distinct consecutive
            // ranks; damages 500, 500, 300 become ranks 1, 2, 3.
            r_info.rank = rank;
            r_info.nick = url;
            r_info.harm = t.harm;
            r_info.team_id = (int)t.team_id;
            ri_list.Add(r_info);
            rank += 1;
        }
        _item_list.UpdateItems(ri_list, OnInitItem);
    }

    private void OnInitItem(GameObject item, RankInfo info)
    {
        var tsi = TextStyleId.Number;
        // Only the row whose team id matches the player's team shows its background image.
        if (info.team_id == this._model.Info.team_id)
        {
            item.gameObject.GetComponent<Image>().enabled = true;
        }
        else
        {
            item.gameObject.GetComponent<Image>().enabled = false;
        }
        item.SetTextAndStyle("Text_Name", Lang.GetString("#SID_388", info.nick), tsi);
        item.SetTextAndStyle("Text_Point", info.harm.ToString(), tsi);
    }


    private class RankInfo
    {
        public int rank;
        public long harm;
        public string nick;
        public int team_id;
    }

    /// <summary>
    /// Orders by descending damage: higher harm returns -1 so it sorts first, and equal harm
    /// returns 0. For example, 900 against 400 gives -1.
    /// </summary>
    private int _sortharm(PackTianmo.TeamTianmoInfo t1, PackTianmo.TeamTianmoInfo t2)
    {
        int ret = 0;
        if (t1.harm == t2.harm)
        {
            return ret;
        }
        else
        {
            if (t1.harm > t2.harm)
            {
                ret = -1;
                return ret;
            }
            else
            {
                ret = 1;
                return ret;
            }
        }
    }
    private void UpdateSelfInfo()
    {
    }
}
