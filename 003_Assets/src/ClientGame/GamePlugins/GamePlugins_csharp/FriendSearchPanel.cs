/*
 * Lists the friend model's search results, with add-friend and view-role buttons on each row, and
 * starts new searches through a name-input dialog. Each row button carries its FriendsData, which
 * OnClick reads back from the sender.
 */
using System;
using UnityEngine;
using entity;
using mygui2;

public class FriendSearchPanel:MyPanel2
{
    private UnityEngine.UI.List m_friendlist;

    protected override void OnInit()
    {
        // Found once here; OnShow refills it from searchFriends every time the panel shows.
        m_friendlist = this.FindChild("FriendList").GetComponent<UnityEngine.UI.List>();
    }
    private void updateitem(GameObject item,FriendsData info)
    {
        FriendUtils.updateFriendItem(item,info,true);
    }

    protected override void OnShow()
    {
        m_friendlist.UpdateItems<FriendsData>(PluginMM.friend.model.searchFriends,updateitem);

        mygui_ext.SetText(this.FindChild("search_number_text"),Lang.GetString("find_not_firend_msg"));
    }

    protected override void OnClick(string id)
    {
        FriendsData data;
        if(id == "btn_friend_add")
        {
            data = mygui_ext.GetData(_cur_sender) as FriendsData;
            PluginMM.friend.AddFriend(data);
            return;
        }
        if(id == "look_btn")
        {
            data = mygui_ext.GetData(_cur_sender) as FriendsData;
            PluginMM.other_role.ShowRole(data.friend_gcid);
            return;
        }
        string view_id = "search_firend_btn";
        if(id != view_id)    return;
        // An empty name shows a tip and leaves the dialog open; any other name sends the search
        // and hides the dialog.
        Action<string,MyPanel2> fun = (name,panel)=>
        {
            if(name == "")
            {
                BaseMM.notice.ShowTip(Lang.GetString("find_firend_empty"));
                return;
            }
            PluginMM.friend.model.SendSearch(name);
            panel.Hide();
        };
        string msg1 = Lang.GetString("find_firned_msg1");
        string msg2 = Lang.GetString("find_firned_msg2");
        CommonInputPanel.ShowPanel(msg1,msg2,fun);
    }
}
