/*
 * Shows the babel ranking together with the viewer's own standing. OnShow attaches a handler to
 * the toplist update event and then asks the babel model for the list, and each event redraws the
 * panel through UpdateUI. OnHide detaches the handler, so a hidden panel is not redrawn. UpdateUI
 * reads the toplist entry keyed 6 and fills rows through SetMemberItem. That method stores the
 * member on its row for later click lookup, then fills the row's rank, name, title, badge and
 * level.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using mygui2;

using PackToplist;

public class BabelToplistPanel: MyPanel2
{
    private List _item_list;

    protected override void OnInit()
    {
        base.OnInit();

        _item_list = FindChild<List>("list_bg");
    }

    protected override void OnShow()
    {
        // The handler is attached before the request is sent, so the event raised by the reply
        // reaches this panel.
        PluginMM.toplist.model.ToplistUpdateEvent += HandleTopListEvent;

        PluginMM.babel.model.AskTopList();
    }

    protected override void OnHide()
    {
        PluginMM.toplist.model.ToplistUpdateEvent -= HandleTopListEvent;
    }

    void HandleTopListEvent()
    {
        UpdateUI();
    }

    void UpdateUI()
    {
        List<ToplistMember> toplist = null;
        B2C_TOPLIST_GET t;
        // If no entry is keyed 6, toplist stays null and the empty-state branch below is taken.
        if(PluginMM.toplist.model.toplist_data.ContainsKey(6))
        {
            t = PluginMM.toplist.model.toplist_data[6];
            toplist = t.toplist;
        }

        // A null or empty list clears the old rows and shows the empty marker object.
        if(toplist == null || toplist.Count <= 0)
        {
            _item_list.RemoveAllItems();
            FindChild("Nw8eg6bl").SetActive(true);
        }
        else
        {
            FindChild("Nw8eg6bl").SetActive(false);
            _item_list.UpdateItems(toplist, SetMemberItem);
        }


        // The rank is the viewer's 1-based position in list order, matched by gcid, and stays 0
        // when the viewer is absent; for example, if the viewer is third, rank becomes 3.
        int rank = 0;
        int index = 1;

        if(toplist != null)
        {
            foreach(ToplistMember info in toplist)
            {
                if(info.gcid == PluginMM.role.model.role.gcid)
                {
                    rank = index;
                    break;
                }

                ++index;
            }
        }

        bool flag_has_rank = (rank > 0);
        // Both texts show SelfInfo.max_babel_id, and only the ranked text adds the position.
        if(flag_has_rank)
        {
            SetText("MUBxgdtu", Lang.GetString("TJmbNCnr_t9cye1UO5jzGQ_vZLUA6IX1ApJ54o2Cqmgk8D9XJS0KAyyyG71oa9VrOBLbKAQ3H_2WzA_g39GTbcUtA__", PluginMM.babel.model.SelfInfo.max_babel_id, rank));
        }
        else
        {
            SetText("MUBxgdtu", Lang.GetString("TJmbNCnr_6Im1G21rA1UJ4ITik2NKasMt2Y08b41623L1DfCxQLEq1BOBMNSZnXGC_V6TowDKNJ3CmLd2xvr_A__", PluginMM.babel.model.SelfInfo.max_babel_id));
        }
    }

    private void SetMemberItem(GameObject go_member, ToplistMember top)
    {
        // The stored member is read back in OnClick from the clicked control's parent.
        mygui_ext.SetData(go_member, top);
        SetMemberInfo(go_member, top);
    }

    private void SetMemberInfo(GameObject go_member, ToplistMember top)
    {
        SetRankInfo(mygui_ext.FindChild(go_member, "ord_label2", false, true), top.rank, top.oldrank);

        GameObject name_label = mygui_ext.FindChild(go_member, "name_label", false, true);
        GameObject go_title = mygui_ext.FindChild(go_member, "title_label", false, true);
        GameObject go_lv = mygui_ext.FindChild(go_member, "lv_label", false, true);
        GameObject lv_name = mygui_ext.FindChild(name_label, "lv_name", false, true);

        string title = null;
        // A localized default is used when the member has no gang title.
        if(!string.IsNullOrEmpty(top.gang_title))
        {
            title = top.gang_title;
        }
        else
        {
            title = Lang.GetString("TJmbNCnr_j76r540GYIu4XRQShp0ZdQ");
        }

        // The badge shows only when gang_badge_id has a value above zero, and its effect box shows
        // only when gang_type is 1.
        bool flag = top.gang_badge_id != null && top.gang_badge_id.Value > 0;
        if(flag)
        {
            GameObject go_gang_badge = mygui_ext.FindChild(go_member, "flag_bg", false, true);
            go_gang_badge.SetActive(true);
            mygui_ext.SetSprite(go_gang_badge, GangUtil.GetBadgeSpriteId_HeadInfo(top.gang_badge_id.Value));
            mygui_ext.SetActive(go_gang_badge, "award_eff_box", (top.gang_type != null && top.gang_type.Value == 1), true);
        }
        else
        {
            mygui_ext.SetActive(go_member, "flag_bg", false, true);
        }

        lv_name.SetActive(false);
        name_label.SetActive(true);
        go_title.SetActive(true);

        string badge_type = EntityUtils.GetProfIconName(top.prof);

        // The bg_f2 background shows on odd ranks (1, 3, 5…), which alternates the row
        // backgrounds.
        mygui_ext.FindChild(go_member, "bg_f2", false, true).SetActive(top.rank % 2 == 1);

        mygui_ext.SetText(name_label, top.ch_nick);

        mygui_ext.SetSpriteAndActive(lv_name, badge_type);

        mygui_ext.SetText(go_title, title);

        mygui_ext.SetText(go_lv, top.babel_level.ToString());
    }

    private void SetRankInfo(GameObject go_item, int rank, int oldrank)
    {
        GameObject ord_sprite = mygui_ext.FindChild(go_item, "ord_sprite", false, true);
        // Ranks 1 to 3 use the sprite "new_top_list_no_" + rank with empty text, so rank 2 uses
        // new_top_list_no_2, while higher ranks show the number.
        ord_sprite.SetActive(rank <= 3);

        if(rank <= 3)
        {
            mygui_ext.SetSprite(ord_sprite, "new_top_list_no_" + rank);

            mygui_ext.SetText(go_item, "");
        }
        else
        {
            mygui_ext.SetText(go_item, rank.ToString());
        }

        // The trend marker is hidden when oldrank is 999 or equals rank. Otherwise an oldrank of
        // 0, or a rank below oldrank, shows "up", so rank 4 with oldrank 7 gives "up", and
        // anything else shows "down".
        bool no_change = (oldrank == 999 || oldrank == rank);

        if(no_change)
        {
            mygui_ext.FindChild(go_item, "trend", false, true).SetActive(false);
        }
        else
        {
            mygui_ext.SetSpriteAndActive(mygui_ext.FindChild(go_item, "trend", false, true), (oldrank == 0 || rank < oldrank) ? "up" : "down");
        }
    }

    protected override void OnClick(string id)
    {
        if(id == null)
            return;

        if(id == "OQDR7jFZ")
        {
            // The clicked control's parent is the row that SetMemberItem tagged, and that member's
            // gcid opens the role view.
            ToplistMember top = mygui_ext.GetData(_cur_sender.gameObject.transform.parent.gameObject) as ToplistMember;
            PluginMM.other_role.ShowRole(top.gcid);
        }


        string type = id;
        // This check also runs after the row click above, because that branch does not return.
        if(type == "buzhoutouzhu_btn")
        {
            Hide();
            return;
        }
    }
}
