/*
 * Builds friend-panel text and fills friend and blacklist row widgets from a FriendsData record.
 * The two count methods compare the FriendsLevel table with the player's role level. They find the
 * current cap and, when one exists, the next higher tier. updateFriendItem fills a whole row: it
 * finds child nodes by name, passes them to updateHeadPic and updateHeadInfo, and shows or hides
 * widgets by friend_type and the search flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using entity;

public static class FriendUtils  {
    public static string GetFriendNumString()
    {
        int total = PluginMM.friend.model.all_totalnum;
        int max = 0;
        int levelVip = PluginMM.role.model.role.level;
        // This loop relies on FriendsLevelList being sorted by ascending id. max keeps the
        // friends_num of the last tier whose id is at or below the role level, and the first
        // higher tier ends the walk. Example: ids 1, 5 and 10 with caps 20, 30 and 40 at level 7.
        // max becomes 20, then 30, and id 10 returns the next-tier text with total, 30, 10 and 40.
        for (int index = 0; index < DB.FriendsLevelList.Count; index++)
        {
            FriendsLevel fLevel = DB.FriendsLevelList[index];
            if (fLevel.id <= levelVip)
            {
                max = fLevel.friends_num;
            }
            else
                return Lang.GetString("friend_have_num_next", total, max, fLevel.id, fLevel.friends_num);
        }

        // Reached only when no tier id is above the role level, so there is no next tier to name.
        // An empty table gives a cap of 0.
        string context = Lang.GetString("friend_have_num_col", total, max);
        return context;
    }

    public static string GetBalckNumString()
    {
        int total = PluginMM.blackfriend.model.total_count;
        int max = 0;
        int levelVip = PluginMM.role.model.role.level;

        // Uses the same tier walk as GetFriendNumString, but reads black_num and the blacklist
        // model's total_count.
        for (int index = 0; index < DB.FriendsLevelList.Count; index++)
        {
            FriendsLevel fLevel = DB.FriendsLevelList[index];
            if (fLevel.id <= levelVip)
            {
                max = fLevel.black_num;
            }
            else
                return Lang.GetString("has_blackfriends_num", total, max, fLevel.id, fLevel.black_num);
        }

        string context = Lang.GetString("has_blackfriends_num_max", total, max);
        return context;
    }

    public static void updateHeadPic(GameObject item, FriendsData info)
    {
        //路径拼接
        string path = PluginMM.role.model.GetHeadPath(info.head_id, info.prof, info.gender);
        // The head picture path is built by the role model from head_id, prof and gender.
        mygui_ext.SetRawImage(mygui_ext.FindChild(item, "mat_head", false, true), path);

        GameObject vipObj = mygui_ext.FindChild(item, "img_vip", false, true);

        // When IsJP is set, the VIP badge is hidden and friend_type is never checked.
        if(BaseApp.IsJP)
        {
            vipObj.SetActive(false);
            return;
        }

        // A friend_type that is neither friend nor black leaves the badge's active state as it
        // was.
        if (info.friend_type == entity.FriendDefs.FRIEND_SORT_ID_FRIEND)
        {
            if (info.vip_level <= 0)
            {
                vipObj.SetActive(false);
            }
            else
            {
                vipObj.SetActive(true);
                // The sprite name is the prefix with the level appended, so vip_level 3 selects
                // fi_vip3.
                mygui_ext.SetSprite(vipObj, "fi_vip" + info.vip_level);
            }
        }
        else if (info.friend_type == entity.FriendDefs.FRIEND_SORT_ID_BLACK)
        {
            vipObj.SetActive(false);
        }
    }

    //左侧栏
    public static void updateHeadInfo(GameObject item, FriendsData info, bool searchFlag = false)
    {
        GameObject vtxInfo = mygui_ext.FindChild(item, "vtx_num", false, true);
        GameObject spOnline = mygui_ext.FindChild(item, "spr_green", false, true);
        mygui_ext.SetText(mygui_ext.FindChild(item, "vtx_name", false, true), info.friend_nick);

        // For friends the online label is always shown, and its text and color follow is_online.
        // Blacklisted rows hide it, and other types leave it unchanged.
        if (info.friend_type == entity.FriendDefs.FRIEND_SORT_ID_FRIEND)
        {
            spOnline.SetActive(true);
            if (info.is_online)
            {
                mygui_ext.SetText(spOnline, Lang.GetString("friend_online"));
                spOnline.GetComponent<Text>().color = TextStyleUtils.GetColor(TextStyleId.Online);
            }
            else
            {
                mygui_ext.SetText(spOnline, Lang.GetString("friend_offline"));
                spOnline.GetComponent<Text>().color = TextStyleUtils.GetColor(TextStyleId.Offline);
            }
        }
        else if (info.friend_type == entity.FriendDefs.FRIEND_SORT_ID_BLACK)//黑名单
        {
            spOnline.SetActive(false);
        }

        // Search rows stop after the name and online status, so the intimacy line stays hidden.
        if (searchFlag)
        {
            vtxInfo.SetActive(false);
            return;
        }

        if (info.friend_type == entity.FriendDefs.FRIEND_SORT_ID_FRIEND)
        {
            vtxInfo.SetActive(true);
            // Mutual friends show their intimacy value, and one-way friends show a fixed string
            // instead.
            if (info.is_both_friends)
            {
                mygui_ext.SetText(vtxInfo, Lang.GetString("friend_intimacy", info.intimacy));
            }
            else
            {
                mygui_ext.SetText(vtxInfo, Lang.GetString("friend_li_fa_pass"));
            }
        }
        else if (info.friend_type == entity.FriendDefs.FRIEND_SORT_ID_BLACK)
        {
            vtxInfo.SetActive(false);
        }
    }

    public static void updateFriendItem(GameObject item, FriendsData info, bool searchFlag = false)
    {
        GameObject head = mygui_ext.FindChild(item, "head_bg", false, true);
        mygui_ext.SetData(head, info);

        // Search rows hide the head_bg block. Otherwise its interact child is shown only when
        // focus_time is non-zero.
        if (searchFlag)
        {
            head.SetActive(false);
        }
        else
        {
            head.SetActive(true);
            mygui_ext.FindChild(head, "interact", false, true).SetActive(info.focus_time != 0);
        }

        var headItem = mygui_ext.FindChild(item, "friend_head", false, true);
        updateHeadPic(headItem, info);

        var infoItem = mygui_ext.FindChild(item, "friend_info", false, true);
        updateHeadInfo(infoItem, info, false);

        GameObject vtxLevel = mygui_ext.FindChild(item, "vtx_level", false, true);//等级
        GameObject spLevel = mygui_ext.FindChild(item, "spr_level", false, true);//等级
        GameObject btnDelete = mygui_ext.FindChild(item, "btn_friend_delete", false, true); //删除好友
        GameObject btnAdd = mygui_ext.FindChild(item, "btn_friend_add", false, true); //加好友
        GameObject btnFlower = mygui_ext.FindChild(item, "btn_send_flower", false, true); //为好友送花

        // Normal rows show delete and the level sprite, and show the flower button only for mutual
        // friends. Search rows show add and the level text and hide the rest.
        if (!searchFlag)
        {
            if (info.friend_type == entity.FriendDefs.FRIEND_SORT_ID_FRIEND)
            {
                vtxLevel.SetActive(true);
            }
            else if (info.friend_type == entity.FriendDefs.FRIEND_SORT_ID_BLACK)
            {
                vtxLevel.SetActive(false);
            }

            btnFlower.SetActive(info.is_both_friends);
            btnAdd.SetActive(false);
            spLevel.SetActive(true);
            btnDelete.SetActive(true);
        }
        else
        {
            btnAdd.SetActive(true);
            vtxLevel.SetActive(true);
            spLevel.SetActive(false);
            btnDelete.SetActive(false);
            btnFlower.SetActive(false);
        }

        // Every button and level widget gets the same info through SetData in both modes, whether
        // it is visible or not.
        mygui_ext.SetData(btnFlower, info);
        mygui_ext.SetData(vtxLevel, info);
        mygui_ext.SetData(spLevel, info);
        mygui_ext.SetData(btnDelete, info);
        mygui_ext.SetData(btnAdd, info);
    }
}
