/*
 * Shows the player's blacklist and lets them page through it or remove an entry. OnInit subscribes
 * updateview to the blacklist model's update event and requests the first page; OnTerm removes the
 * same handler. updateview rebuilds the whole list from model.allblackFriends, filling each row
 * through udpateitem. It shows the "more" button while fewer entries are loaded than total_count,
 * and shows the empty box when total_count is zero. In OnClick, BtnMore requests the next page,
 * and BtnDraw asks for confirmation before sending the removal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using entity;
using UnityEngine.UI;

public class FriendBlackLogic : mygui2.UILogic
{
    /// <summary>
    /// List widget holding one row per loaded blacklist entry; it is cleared and refilled on every
    /// redraw.
    /// </summary>
    private List m_blacklist;
    private GameObject m_btnMoreGo;
    private GameObject m_emptyboxGo;

    protected override void OnInit()
	{
        PluginMM.blackfriend.model.OnBlackFriendUpdate += updateview;
        PluginMM.blackfriend.model.SendGetList(false);

        m_emptyboxGo = FindChild("Empty", false);
        m_blacklist = FindChild("BackList", false).GetComponent<List>();

        m_btnMoreGo = FindChild("BtnMore", false);
    }

    protected override void OnTerm()
	{
        PluginMM.blackfriend.model.OnBlackFriendUpdate -= updateview;
    }

    protected override void OnShow()
	{
        updateview();
    }

    /// <summary>
    /// Row filler passed to UpdateItems. It attaches the FriendsData to BtnDraw so OnClick can read
    /// the friend's key back from the clicked button.
    /// </summary>
    private void udpateitem(GameObject item, FriendsData info) 
    {
        string headpath = PluginMM.role.model.GetHeadPath(info.head_id, (int)info.prof, (int)info.gender);
        mygui_ext.SetText(mygui_ext.FindChild(item, "FriendName", false),info.friend_nick);
        var head = mygui_ext.FindChild(item, "RoleHead", false);
        mygui_ext.SetRawImage(mygui_ext.FindChild(head, "Texture", false), headpath);
        mygui_ext.SetData(mygui_ext.FindChild(item, "BtnDraw", false), info);
    }

    private void updateview() 
    {
        // Updates that arrive while the panel is hidden are dropped. OnShow calls updateview, so
        // the list is still current when it opens.
        if (!Visible) 
            return;
        var model = PluginMM.blackfriend.model;

        m_blacklist.RemoveAllItems();

        m_blacklist.UpdateItems(model.allblackFriends, udpateitem);

        FindChild("Title/Num").SetText(FriendUtils.GetBalckNumString());

        // For example, 20 loaded of 35 total shows the button, and 35 of 35 hides it.
        bool curHaveMore = model.allblackFriends.Count < model.total_count;

        m_btnMoreGo.SetActive(curHaveMore);

        // The empty box follows the server total, not the number of loaded rows.
        m_emptyboxGo.SetActive(model.total_count == 0);
    }

    protected override void OnClick(string id)
	{
        if (id == "BtnMore")
        {
            PluginMM.blackfriend.model.SendGetList(true);
        }
        else if (id == "BtnDraw")
        {
            // The closure captures info, so the removal for that friend is sent only from the
            // confirmation's yes callback; the no callback is null.
            var info = mygui_ext.GetData(_cur_sender) as FriendsData;
            Action action=delegate () 
            {
                PluginMM.blackfriend.model.SendDelBlack(info.friend_unique_key);
            };

            CommonMessagePanel.ShowYesNo("", Lang.GetString("friend_blackdel_msg"), action, null);
        }
        else if (id == "BtnTip")
        {
            CommonHelpPanel.ShowHelp(Lang.GetString("blacklist_rule_value"));
        }
    }
}
