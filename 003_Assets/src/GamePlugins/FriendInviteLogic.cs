/*
 * Shows a scrollable list of friends of one category, selected by friendtype, and lets the user
 * pick one to invite. OnShow asks the friend model for the full list and redraws at once. Later
 * redraws come from the model's update event, which is subscribed in OnInit and removed in OnTerm,
 * and are skipped while the view is hidden. Each redraw sorts the list with a comparator chosen by
 * the panel's static invite_type, fills the rows, and toggles the "more" button and the empty
 * placeholder. Invite clicks pass the row's FriendsData to the panel's static callback.
 */
using System.Collections.Generic;
using entity;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class FriendInviteLogic : mygui2.UILogic
{
    public int friendtype;

    private UnityEngine.UI.List m_friendlist;
    private GameObject m_emptyGo;

    private GameObject m_btnMoreGo;

    protected override void OnInit()
    {
        m_friendlist = this.FindChild("viewport/Scroll View/list", false, true).GetComponent<UnityEngine.UI.List>();
        m_btnMoreGo = this.FindChild("btn_more", false, true);
        m_emptyGo = this.FindChild("empty", false, true);
        // Must stay paired with the removal in OnTerm, or the model keeps calling into a
        // terminated view.
        PluginMM.friend.model.OnFriendUpdate += updateview;
    }

    protected override void OnTerm()
    {
        PluginMM.friend.model.OnFriendUpdate -= updateview;
    }

    protected override void OnShow()
    {
        PluginMM.friend.model.SendGetAll(this.friendtype, false);
        this.updateview();
    }

    private void updateview()
    {
        // Skipping while hidden is safe because OnShow redraws on its own.
        if (!base.Visible)
        {
            return;
        }

        m_friendlist.RemoveAllItems(false);
        var model = PluginMM.friend.model;
        var ls = model.getFriendList(this.friendtype);

        // Mode 1 is FriendInvitePanel.invite_miner_type; every other mode uses the plain ordering.
        if (FriendInvitePanel.invite_type != 1)
        {
            ls.Sort(sortitem);
        }
        else
        {
            ls.Sort(sort_mineritem);
        }

        m_friendlist.UpdateItems<FriendsData>(ls, updateitem, 0);
        if (ls.Count > 0)
        {
            m_friendlist.MoveToItem(ls[0], false, false);
        }

        // The button stays visible while entries remain unloaded, e.g. 20 loaded of 35 total shows
        // it.
        if (ls.Count >= model.GetTotalNum(friendtype))
        {
            m_btnMoreGo.SetActive(false);
        }
        else
        {
            m_btnMoreGo.SetActive(true);
        }

        if (ls.Count == 0)
        {
            m_emptyGo.SetActive(true);
        }
        else
        {
            m_emptyGo.SetActive(false);
        }
    }

    /// <summary>
    /// Mutual friends come first, then online ones, then higher intimacy. For example, intimacy 30
    /// against 50 returns 50 - 30 = 20, so the second item sorts first.
    /// </summary>
    private int sortitem(FriendsData itema, FriendsData itemb)
    {
        var sort = 0;
        if (itema.is_both_friends != itemb.is_both_friends)
        {
            sort = itema.is_both_friends ? -1 : 1;
        }
        else if (itema.is_online != itemb.is_online)
        {
            sort = itema.is_online ? -1 : 1;
        }
        else
        {
            sort = itemb.intimacy - itema.intimacy;
        }

        return sort;
    }

    /// <summary>
    /// Friends at or above the level limit come first. Among equals, those with mineral_help_time
    /// at or below zero come first, and remaining ties fall back to sortitem.
    /// </summary>
    private int sort_mineritem(FriendsData itema, FriendsData itemb)
    {
        var sort = 0;
        // Looked up on every comparison rather than once per sort.
        var level_limit = PluginMM.func_open.GetLevelLimit(160);
        var is_available_itema = level_limit <= itema.level;
        var is_available_itemb = level_limit <= itemb.level;
        var is_not_on_help_time_itema = itema.mineral_help_time <= 0;
        var is_not_on_help_time_itemb = itemb.mineral_help_time <= 0;
        if (is_available_itema != is_available_itemb)
        {
            sort = is_available_itema ? -1 : 1;
        }
        else if (is_not_on_help_time_itema != is_not_on_help_time_itemb)
        {
            sort = is_not_on_help_time_itema ? -1 : 1;
        }
        else
        {
            sort = sortitem(itema, itemb);
        }

        return sort;
    }

    /// <summary>
    /// The button and state text are reset first, so each early return leaves the row invitable
    /// with an empty state.
    /// </summary>
    private void updateitem(GameObject item, FriendsData info)
    {
        var btn_invite = item.FindChild("btn_invite", false, true);
        // Binds the friend to the button so OnClick can read it back from the sender.
        mygui_ext.SetData(btn_invite, info);
        FriendUtils.updateHeadInfo(item.FindChild("ct_head/name", false, true), info, false);
        FriendUtils.updateHeadPic(item.FindChild("ct_head", false, true), info);
        btn_invite.SetActive(true);
        item.FindChild("ct_state", false, true).SetText("");

        // Restrictions apply only when friendtype is 1; other types always allow inviting.
        if (friendtype != 1)
        {
            return;
        }

        if (!info.is_both_friends)
        {
            btn_invite.SetActive(false);
            item.FindChild("ct_state", false, true).SetText(Lang.GetString("invite_unalbe_friend_closed"));
            return;
        }

        if (FriendInvitePanel.invite_type != 1)
        {
            return;
        }

        var level_limit = PluginMM.func_open.GetLevelLimit(160);
        var is_within_level_limit = info.level >= level_limit;
        if (!is_within_level_limit)
        {
            btn_invite.SetActive(false);
            item.FindChild("ct_state", false, true).SetText(Lang.GetString("level_limit_enter_ui"));
            return;
        }

        if (info.mineral_help_time <= 0)
        {
            btn_invite.SetActive(false);
            item.FindChild("ct_state", false, true).SetText(Lang.GetString("on_help_no_open_ui"));
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_invite")
        {
            // Reads the FriendsData bound to the clicked button in updateitem.
            var ct = this._cur_sender.GetData() as FriendsData;
            if (FriendInvitePanel.invite_callback == null)
            {
                return;
            }

            Log.LogInfo("好友搜索点击头像再次");
            FriendInvitePanel.invite_callback(ct);
        }
        else if (id == "btn_mining")
        {
            // Re-requests the list with the second argument true, whereas OnShow passes false.
            PluginMM.friend.model.SendGetAll(this.friendtype, true);
        }
    }
}
