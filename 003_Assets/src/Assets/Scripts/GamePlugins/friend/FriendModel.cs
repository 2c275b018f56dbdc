/*
 * Keeps a client-side cache of the player's friends, friend requests, search results and mutual
 * friends, and keeps it in step with the server. Each public Send method builds a protobuf request
 * and sends it. The matching reply arrives through a callback registered in OnAppInit, which
 * updates the cached lists and raises one of the events. Some requests store their target key or
 * type in a private field, because the reply handler reads that field to learn which friend the
 * reply is about. Friend type 1 maps to LocalFriends and type 2 maps to OtherFriends, and the page
 * counters and totals are also kept separately for each type.
 */
using System.Collections.Generic;
using entity;

/// <summary>
/// Defines the <see cref="FriendModel" />.
/// </summary>
public class FriendModel : Model
{
    /// <summary>
    /// Raised by RecvIsFriend with the key saved by the last SendIsFriend and the server's answer.
    /// </summary>
    public event System.Action<string, bool> OnIsFriend;
    public event System.Action OnSearchResult;
    /// <summary>
    /// Raised after any change to LocalFriends, OtherFriends or allfriends that comes from a server
    /// reply.
    /// </summary>
    public event System.Action OnFriendUpdate;
    /// <summary>
    /// Raised after allreqList is rebuilt, shrunk or cleared.
    /// </summary>
    public event System.Action OnFriendReqUpdate;

    /// <summary>
    /// Holds type-1 friends merged across pages. Each entry is a local FriendsData copied from the
    /// packet, and the list is re-sorted with sortFriend after changes.
    /// </summary>
    public List<FriendsData> LocalFriends = new List<FriendsData>();
    public List<FriendsData> OtherFriends = new List<FriendsData>();
    /// <summary>
    /// Rebuilt from scratch on every search reply, so only the latest search is kept.
    /// </summary>
    public List<FriendsData> searchFriends = new List<FriendsData>();
    /// <summary>
    /// Holds only keys and intimacy values. It is filled by the simple-friend packet and patched by
    /// the add, delete and intimacy handlers.
    /// </summary>
    public List<PackFriend.simple_friend> allfriends = new List<PackFriend.simple_friend>();

    //请求列表
    public List<FriendsData> allreqList = new List<FriendsData>();

    /// <summary>
    /// Holds the last page requested for each friend type. OnRestart resets both counters to 1, and
    /// SendGetAll moves them forward by one.
    /// </summary>
    public int local_pageid = 0;
    public int other_pageid = 0;
    public int local_totalnum = 0;
    public int other_totalnum = 0;
    /// <summary>
    /// Holds the server's all_total from the last page reply, or 0 when the reply leaves it unset.
    /// </summary>
    public int all_totalnum;
    /// <summary>
    /// Mirrors the red-dot state set by updatenotify.
    /// </summary>
    public bool reqFlag = false;
    /// <summary>
    /// Holds the type of the last SendGetAll, which RecvGetAll reads to choose which total to
    /// overwrite.
    /// </summary>
    private int gettype;
    /// <summary>
    /// Together with the next two fields, holds the last SendOperate call. A second call made
    /// before the reply arrives replaces the first, and RecvOperate then acts on the newer target.
    /// </summary>
    private int operate_type;
    private int operate_friendtype;
    private string operate_unique_key;
    public event System.Action OnBothFriendUpdate;

    /// <summary>
    /// Holds the key sent by SendIsFriend, which is echoed back to OnIsFriend listeners.
    /// </summary>
    private string friendguid;

    /// <summary>
    /// Holds the target of the last SendFlower, used by RecvFlower to find which entries get the
    /// new intimacy.
    /// </summary>
    private string m_flowerTargetid;
    /// <summary>
    /// Holds the request key passed to SendDelReq, which RecvDelReq removes from allreqList.
    /// </summary>
    private string m_delunique_key;

    /// <summary>
    /// Stays null until the first mutual-friend reply, and is replaced by a new list on every
    /// reply.
    /// </summary>
    public List<FriendsData> bothfriend_list;

    /// <summary>
    /// 程序初始化自动调用，用于模块初始化
    /// </summary>
    public override void OnAppInit()
    {
        //添加消息回调函数
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GET_FRIENDS, RecvGetAll, typeof(PackFriend.B2C_GET_FRIENDS));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_SEARCH_FRIEND, RecvSearch, typeof(PackFriend.B2C_SEARCH_FRIEND));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OP_FRIEND, RecvOperate, typeof(PackFriend.B2C_OP_FRIEND));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHECK_IS_FRIEND, RecvIsFriend, typeof(PackFriend.B2C_CHECK_IS_FRIEND));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_SEND_SIMPLE_FRIEND, RecvAllFriend, typeof(PackFriend.B2C_SEND_SIMPLE_FRIEND));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FRIEND_UPDATE_ATTRIB, RecvUpdateInfo, typeof(PackFriend.B2C_FRIEND_UPDATE_ATTRIB));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_IGNORE_ALL_FRIEND_REQUEST, RecvDelAllReq, typeof(PackFriend.B2C_IGNORE_ALL_FRIEND_REQUEST));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_IGNORE_FRIEND_REQUEST, RecvDelReq, typeof(PackFriend.B2C_IGNORE_FRIEND_REQUEST));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GET_FRIEND_REQUEST_LIST, RecvGetReqList, typeof(PackFriend.B2C_GET_FRIEND_REQUEST_LIST));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_ADD_INITMACY, RecvFlower, typeof(PackFriend.B2C_ADD_INITMACY));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_ADD_FRIEND_REQUEST, RecvAddReq, typeof(PackFriend.B2C_ADD_FRIEND_REQUEST));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_ADD_FRIEND, RecvAddFriend, typeof(PackFriend.B2C_ADD_FRIEND));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FRIEND_BATCH_DEL, RecvDelAll, typeof(PackFriend.B2C_FRIEND_BATCH_DEL));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FRIEND_GET_BOTH_FRIEND, RecvGetFriendBothList, typeof(PackFriend.B2C_FRIEND_GET_BOTH_FRIEND));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_FRIEND_PRESENT_EQUIP, RecvItemSure, typeof(PackFriend.M2C_FRIEND_PRESENT_EQUIP));
        // Re-evaluates the request red dot whenever feature-open state changes, because
        // updatenotify depends on IsFuncOpen.
        PluginMM.func_open.model.OpenChangeEvent += updatenotify;
    }

    /// <summary>
    /// 成功进入游戏
    /// </summary>
    public override void OnRestart()
    {
        LocalFriends.Clear();
        OtherFriends.Clear();
        // Pages restart at 1, so the first SendGetAll with addpage false asks for page 1.
        local_pageid = 1;
        other_pageid = 1;
        local_totalnum = 0;
        other_totalnum = 0;
        allfriends.Clear();
    }

    /// <summary>
    /// Gets the TotalNum.
    /// </summary>
    /// <param name="friendtype">The friendtype<see cref="int"/>.</param>
    /// <returns>The <see cref="int"/>.</returns>
    public int GetTotalNum(int friendtype)
    {
        // Only types 1 and 2 keep a total. Any other value reads as 0.
        if (friendtype == 1)
        {
            return local_totalnum;
        }

        if (friendtype == 2)
        {
            return other_totalnum;
        }

        return 0;
    }

    /// <summary>
    /// 获取好友列表
    /// </summary>
    /// <param name="friendtype">The friendtype<see cref="int"/>.</param>
    /// <returns>The <see cref="List{FriendsData}"/>.</returns>
    public List<FriendsData> getFriendList(int friendtype)
    {
        // Only types 1 and 2 have a list, and any other value yields null. The add, update, delete
        // and lookup helpers all route through this method.
        if (friendtype == 1)
        {
            return LocalFriends;
        }

        if (friendtype == 2)
        {
            return OtherFriends;
        }

        return null;
    }

    /// <summary>
    /// Friend更新 如果有 进行覆盖
    /// </summary>
    /// <param name="info">The info<see cref="PackFriend.FriendsData"/>.</param>
    public void updateFriend(PackFriend.FriendsData info)
    {
        // Uses the type carried in the packet, so an update only touches the list for that type.
        // Every entry with a matching key is overwritten field by field.
        List<FriendsData> friendlist = getFriendList(info.friend_type.Value);
        for (int i = 0; i < friendlist.Count; i++)
        {
            if (friendlist[i].friend_unique_key == info.friend_unique_key)
            {
                ConvertUtils.CopyProbufFields(info, friendlist[i]);
            }
        }

        for (int i = 0; i < allfriends.Count; i++)
        {
            if (allfriends[i].friend_unique_key == info.friend_unique_key)
            {
                // A null intimacy in the update keeps the cached value. For example, a cached 40
                // with an update of null stays 40, while an update of 55 becomes 55.
                allfriends[i].intimacy = info.intimacy ?? allfriends[i].intimacy;
            }
        }
    }

    /// <summary>
    /// 添加1个好友
    /// </summary>
    /// <param name="infosrc">The infosrc<see cref="PackFriend.FriendsData"/>.</param>
    /// <param name="checkflag">The checkflag<see cref="bool"/>.</param>
    public void AddOneFriend(PackFriend.FriendsData infosrc, bool checkflag = true)
    {
        List<FriendsData> friendlist = getFriendList(infosrc.friend_type.Value);
        // When checking is on, an existing entry with the same key is refreshed in place by
        // haveSameItem and nothing is appended. With checkflag false, the new entry is always
        // appended.
        if (checkflag && haveSameItem(friendlist, infosrc))
        {
            return;
        }

        // Copies the packet into a new local object, so later packets do not share state with the
        // list entry.
        FriendsData dstdata = new FriendsData();
        ConvertUtils.CopyProbufFields(infosrc, dstdata);
        friendlist.Add(dstdata);
    }

    /// <summary>
    /// 删除一个好友
    /// </summary>
    /// <param name="unique_key">The unique_key<see cref="string"/>.</param>
    /// <param name="friendtype">The friendtype<see cref="int"/>.</param>
    public void DelFriend(string unique_key, int friendtype)
    {
        List<FriendsData> friendslist = getFriendList(friendtype);
        // Removes only the first entry with that key and lowers that type's total by one. When the
        // key is absent, nothing changes, totals included.
        for (int i = 0; i < friendslist.Count; i++)
        {
            if (friendslist[i].friend_unique_key == unique_key)
            {
                friendslist.RemoveAt(i);
                if (friendtype == 1)
                {
                    local_totalnum--;
                }

                if (friendtype == 2)
                {
                    other_totalnum--;
                }

                return;
            }
        }
    }

    /// <summary>
    /// 有新请求时，及删除好友请求时更新小红点状态
    /// </summary>
    public void updatenotify()
    {
        // The dot is shown only while the feature is open and at least one request is pending. In
        // every other case it is cleared and reqFlag set to false.
        if (PluginMM.func_open.IsFuncOpen(83))
        {
            if (allreqList.Count > 0)
            {
                FriendPanel.AddLeftFlags(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(76930), true);
                reqFlag = true;
            }
            else
            {
                FriendPanel.AddLeftFlags(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(76930), false);
                reqFlag = false;
            }
        }
        else
        {
            FriendPanel.AddLeftFlags(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(76930), false);
            reqFlag = false;
        }
    }

    /// <summary>
    /// Gets the FriendInfo.
    /// </summary>
    /// <param name="unique_key">The unique_key<see cref="string"/>.</param>
    /// <param name="friendtype">The friendtype<see cref="int"/>.</param>
    /// <returns>The <see cref="FriendsData"/>.</returns>
    public FriendsData getFriendInfo(string unique_key, int friendtype)
    {
        List<FriendsData> friendlist = getFriendList(friendtype);
        for (int i = 0; i < friendlist.Count; i++)
        {
            if (friendlist[i].friend_unique_key == unique_key)
            {
                return friendlist[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 检测列表中是否已有该好友，有则更新其信息
    /// </summary>
    /// <param name="itemlist">The itemlist<see cref="List{FriendsData}"/>.</param>
    /// <param name="infosrc">The infosrc<see cref="PackFriend.FriendsData"/>.</param>
    /// <returns>The <see cref="bool"/>.</returns>
    private bool haveSameItem(List<FriendsData> itemlist, PackFriend.FriendsData infosrc)
    {
        // Stops at the first key match after copying the new fields onto it, which is how repeated
        // page replies refresh rather than duplicate entries.
        int i = 0;
        for (; i < itemlist.Count; i++)
        {
            if (itemlist[i].friend_unique_key == infosrc.friend_unique_key)
            {
                ConvertUtils.CopyProbufFields(infosrc, itemlist[i]);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 排序方法 先按关注时间 再按在线状态 再按亲密度 最后按id
    /// </summary>
    /// <param name="itema">The itema<see cref="FriendsData"/>.</param>
    /// <param name="itemb">The itemb<see cref="FriendsData"/>.</param>
    /// <returns>The <see cref="int"/>.</returns>
    private int sortFriend(FriendsData itema, FriendsData itemb)
    {
        // Larger focus_time sorts first. For example, a at 100 and b at 200 gives 1, so a goes
        // after b, and an entry with focus_time 0 falls behind every entry that has a positive
        // value.
        if (itema.focus_time != itemb.focus_time)
        {
            return itemb.focus_time > itema.focus_time ? 1 : -1;
        }

        // With equal focus_time, an online entry comes before an offline one.
        if (itema.is_online && !itemb.is_online)
        {
            return -1;
        }

        if (!itema.is_online && itemb.is_online)
        {
            return 1;
        }

        // Higher intimacy comes first. For example, a at 5 and b at 8 returns 8 - 5 = 3, which
        // puts a after b.
        if (itema.intimacy != itemb.intimacy)
        {
            return itemb.intimacy - itema.intimacy;
        }

        // Ties on every earlier key end in an ordinal-style key comparison. Returning 0 only for
        // equal keys keeps the comparer consistent when the list compares an item with itself.
        if (itema.friend_unique_key == itemb.friend_unique_key)
        {
            return 0;
        }

        return string.Compare(itema.friend_unique_key, itemb.friend_unique_key) > 0 ? 1 : -1;
    }

    /// <summary>
    /// Requests one page of friends of the given type. Passing addpage true asks for the next page;
    /// false re-requests the current one.
    /// </summary>
    public void SendGetAll(int type, bool addpage)
    {
        PackFriend.C2B_GET_FRIENDS msg = new PackFriend.C2B_GET_FRIENDS();
        if (type == 1)
        {
            if (addpage)
            {
                local_pageid++;
            }

            // The page number is sent as a byte. For example, after OnRestart local_pageid is 1,
            // and one call with addpage true sends page 2.
            msg.page_id = (byte)local_pageid;
        }
        else if (type == 2)
        {
            if (addpage)
            {
                other_pageid++;
            }

            msg.page_id = (byte)other_pageid;
        }

        // Remembered so the reply's total_count is stored under the type that was asked for.
        gettype = type;
        msg.friend_type = (byte)type;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GET_FRIENDS, msg);
    }

    private void RecvGetAll(object obj)
    {
        PackFriend.B2C_GET_FRIENDS msg = obj as PackFriend.B2C_GET_FRIENDS;
        // The counts are overwritten before merging. The merge below picks its list from the first
        // friend's own type.
        all_totalnum = msg.all_total ?? 0;
        if (gettype == 1)
        {
            local_totalnum = msg.total_count;
        }
        else if (gettype == 2)
        {
            other_totalnum = msg.total_count;
        }

        if (msg.arr_friends != null && msg.arr_friends.Count > 0)
        {
            // The friends are merged one by one through AddOneFriend with checking on, then the
            // whole list is sorted once. This keeps a re-sent page from creating duplicates.
            List<FriendsData> friendlist = getFriendList(msg.arr_friends[0].friend_type.Value);
            for (int i = 0; i < msg.arr_friends.Count; i++)
            {
                AddOneFriend(msg.arr_friends[i], true);
            }

            friendlist.Sort(sortFriend);
        }

        if (OnFriendUpdate != null)
        {
            OnFriendUpdate();
        }
    }

    /// <summary>
    /// Sends one operation on a friend and records the operation type, friend type and key for
    /// RecvOperate. The nick, prof and gender arguments are not put into the message.
    /// </summary>
    public void SendOperate(string unique_key, int friendtype, string nick, int optype, int prof = 0, int gender = 0)
    {
        PackFriend.C2B_OP_FRIEND msg = new PackFriend.C2B_OP_FRIEND();
        msg.friend_unique_key = unique_key;
        msg.op = (byte)optype;
        msg.friend_type = (byte)friendtype;
        operate_type = optype;
        operate_friendtype = friendtype;
        operate_unique_key = unique_key;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OP_FRIEND, msg);
    }

    /// <summary>
    /// Adds a placeholder simple entry that starts at intimacy 0, so intimacy updates can find the
    /// new friend before the next full simple list arrives.
    /// </summary>
    private void addsimpleInfo(string unique_key)
    {
        PackFriend.simple_friend info = new PackFriend.simple_friend();
        info.friend_unique_key = unique_key;
        info.intimacy = 0;
        allfriends.Add(info);
    }

    private void RecvOperate(object obj)
    {
        PackFriend.B2C_OP_FRIEND msg = obj as PackFriend.B2C_OP_FRIEND;
        // Each branch looks the target up again by the saved key and type. Setting focus_time to 0
        // moves the entry behind every entry with a positive focus_time when the list is
        // re-sorted.
        if (operate_type == 3)
        {
            FriendsData info = getFriendInfo(operate_unique_key, operate_friendtype);
            info.focus_time = 0;
            List<FriendsData> friendlist = getFriendList(operate_friendtype);
            friendlist.Sort(sortFriend);
        }
        else if (operate_type == 4)
        {
            // A delete removes the friend from its typed list (lowering the total) and also from
            // allfriends. Only the first match in allfriends is removed.
            DelFriend(operate_unique_key, operate_friendtype);
            for (int i = 0; i < allfriends.Count; i++)
            {
                if (allfriends[i].friend_unique_key == operate_unique_key)
                {
                    allfriends.RemoveAt(i);
                    break;
                }
            }
        }
        else if (operate_type == 2)
        {
            FriendsData info = getFriendInfo(operate_unique_key, operate_friendtype);
            // Stamps focus_time with server time in whole seconds, so this friend sorts ahead of
            // entries focused earlier. For example, 1,700,000,000,123 ms becomes 1,700,000,000.
            info.focus_time = (int)(TimeUtils.GetServerTimeMs() / 1000L);
            List<FriendsData> friendlist = getFriendList(operate_friendtype);
            friendlist.Sort(sortFriend);
        }

        if (OnFriendUpdate != null)
        {
            OnFriendUpdate();
        }
    }

    private void printFriendList(List<FriendsData> friendlist)
    {
        for (int i = 0; i < friendlist.Count; i++)
        {
            StringUtils2.PrintStruct(friendlist[i]);
        }
    }

    /// <summary>
    /// Sends an add-by-gcid request. No local state is touched here, because the list changes when
    /// RecvAddFriend arrives.
    /// </summary>
    public void SendAddFriendLocal(ulong gcid)
    {
        PackFriend.C2B_ADD_FRIEND_LOCAL msg = new PackFriend.C2B_ADD_FRIEND_LOCAL();
        msg.friend_gcid = gcid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_ADD_FRIEND_LOCAL, msg);
    }

    /// <summary>
    /// Same as the local add, but sends the cross-server opcode and message type.
    /// </summary>
    public void SendAddFriendRemote(ulong gcid)
    {
        PackFriend.C2PKB_ADD_FRIEND_CROSS_SERVER msg = new PackFriend.C2PKB_ADD_FRIEND_CROSS_SERVER();
        msg.friend_gcid = gcid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_ADD_FRIEND_CROSS_SERVER, msg);
    }

    /// <summary>
    /// Sends an add request carrying the target's key, nick, profession and gender, with the last
    /// two narrowed to bytes.
    /// </summary>
    public void SendAddFriendUnline(string unique_key, string nick, int prof, int gender)
    {
        PackFriend.C2B_ADD_FRIEND_LEAVEWORD msg = new PackFriend.C2B_ADD_FRIEND_LEAVEWORD();
        msg.friend_nick = nick;
        msg.friend_unique_key = unique_key;
        msg.prof = (byte)prof;
        msg.gender = (byte)gender;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_ADD_FRIEND_LEAVEWORD, msg);
    }

    private void RecvAddFriend(object obj)
    {
        PackFriend.B2C_ADD_FRIEND msg = obj as PackFriend.B2C_ADD_FRIEND;
        // Both caches are updated. The simple list gets a 0-intimacy placeholder, and the full
        // list gets the friend without the duplicate check.
        addsimpleInfo(msg.friend.friend_unique_key);
        AddOneFriend(msg.friend, false);
        int friendtype = msg.friend.friend_type.Value;
        if (friendtype == 1)
        {
            local_totalnum++;
        }
        else if (friendtype == 2)
        {
            other_totalnum++;
        }

        List<FriendsData> friendlist = getFriendList(friendtype);
        // The total for the friend's type is raised before re-sorting, so GetTotalNum matches the
        // new list.
        friendlist.Sort(sortFriend);
        if (OnFriendUpdate != null)
        {
            OnFriendUpdate();
        }
    }

    public void SendSearch(string nick)
    {
        PackFriend.C2B_SEARCH_FRIEND msg = new PackFriend.C2B_SEARCH_FRIEND();
        msg.name = nick;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SEARCH_FRIEND, msg);
    }

    private void RecvSearch(object obj)
    {
        PackFriend.B2C_SEARCH_FRIEND msg = obj as PackFriend.B2C_SEARCH_FRIEND;
        // Replaces the previous results with copies of the returned friends, then lets the friend
        // controller display them.
        searchFriends.Clear();
        for (int i = 0; i < msg.arr_friends.Count; i++)
        {
            FriendsData dstdata = new FriendsData();
            ConvertUtils.CopyProbufFields(msg.arr_friends[i], dstdata);
            searchFriends.Add(dstdata);
        }

        PluginMM.friend.ShowSearchRes();
    }

    public void SendIsFriend(string guid)
    {
        PackFriend.C2B_CHECK_IS_FRIEND msg = new PackFriend.C2B_CHECK_IS_FRIEND();
        msg.friend_unique_key = guid;
        // Only the latest key is kept. If a second check is sent before the first reply, both
        // replies are reported with the second key.
        friendguid = guid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHECK_IS_FRIEND, msg);
    }

    private void RecvIsFriend(object obj)
    {
        PackFriend.B2C_CHECK_IS_FRIEND msg = obj as PackFriend.B2C_CHECK_IS_FRIEND;
        if (OnIsFriend != null)
        {
            // Forwards the server's boolean together with the saved key to listeners.
            OnIsFriend(friendguid, msg.is_friend);
        }
    }

    public void SendDelAll()
    {
        PackFriend.C2B_FRIEND_BATCH_DEL msg = new PackFriend.C2B_FRIEND_BATCH_DEL();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FRIEND_BATCH_DEL, msg);
    }

    private void RecvDelAll(object obj)
    {
        PackFriend.B2C_FRIEND_BATCH_DEL msg = obj as PackFriend.B2C_FRIEND_BATCH_DEL;
        // An empty or absent key list ends the handler without raising OnFriendUpdate.
        if (msg.friend_unique_key == null || msg.friend_unique_key.Count == 0)
        {
            return;
        }

        for (int i = 0; i < msg.friend_unique_key.Count; i++)
        {
            string unique_key = msg.friend_unique_key[i];
            // The batch delete reply is applied to type-1 friends only, and also to allfriends.
            DelFriend(unique_key, 1);
            for (int j = 0; j < allfriends.Count; j++)
            {
                if (allfriends[j].friend_unique_key == unique_key)
                {
                    allfriends.RemoveAt(j);
                    break;
                }
            }
        }

        if (OnFriendUpdate != null)
        {
            OnFriendUpdate();
        }
    }

    private void RecvAllFriend(object obj)
    {
        PackFriend.B2C_SEND_SIMPLE_FRIEND msg = obj as PackFriend.B2C_SEND_SIMPLE_FRIEND;
        // Replaces the simple list with the one carried in the packet rather than merging.
        allfriends = msg.arr_friend;
    }

    public void SendFlower(int sendtype, string unique_key, int num = 0)
    {
        PackFriend.C2M_ADD_INTIMACY msg = new PackFriend.C2M_ADD_INTIMACY();
        msg.type = (byte)sendtype;
        msg.friend_unique_key = unique_key;
        // Remembers the target so the reply's intimacy value can be applied to it. The num
        // argument defaults to 0.
        m_flowerTargetid = unique_key;
        msg.num = num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ADD_INTIMACY, msg);
    }

    private void RecvFlower(object obj)
    {
        PackFriend.B2C_ADD_INITMACY msg = obj as PackFriend.B2C_ADD_INITMACY;
        // Applies the server's intimacy to the saved target in allfriends and in LocalFriends.
        // OtherFriends is not updated here.
        PackFriend.simple_friend simple_friend = allfriends.Find(item => item.friend_unique_key == m_flowerTargetid);
        if (simple_friend != null)
        {
            simple_friend.intimacy = msg.intimacy;
        }

        FriendsData friend = LocalFriends.Find(item => item.friend_unique_key == m_flowerTargetid);
        if (friend != null)
        {
            friend.intimacy = msg.intimacy;
        }
        // Shows a localized tip after the intimacy values are written, then refreshes listeners.
        BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(327614)), false, false);
        if (OnFriendUpdate != null)
        {
            OnFriendUpdate();
        }
    }

    /// <summary>
    /// Asks for the full pending request list, which RecvGetReqList uses to replace allreqList.
    /// </summary>
    public void SendGetReqList()
    {
        PackFriend.C2B_GET_FRIEND_REQUEST_LIST msg = new PackFriend.C2B_GET_FRIEND_REQUEST_LIST();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GET_FRIEND_REQUEST_LIST, msg);
    }

    private void RecvGetReqList(object obj)
    {
        PackFriend.B2C_GET_FRIEND_REQUEST_LIST msg = obj as PackFriend.B2C_GET_FRIEND_REQUEST_LIST;
        // The request list is rebuilt from the reply, then updatenotify runs before listeners so
        // the dot matches the new count.
        allreqList.Clear();
        for (int i = 0; i < msg.arr_friend.Count; i++)
        {
            FriendsData dstdata = new FriendsData();
            ConvertUtils.CopyProbufFields(msg.arr_friend[i], dstdata);
            allreqList.Add(dstdata);
        }

        updatenotify();
        if (OnFriendReqUpdate != null)
        {
            OnFriendReqUpdate();
        }
    }

    public void SendDelReq(string unique_key)
    {
        PackFriend.C2B_IGNORE_FRIEND_REQUEST msg = new PackFriend.C2B_IGNORE_FRIEND_REQUEST();
        msg.friend_unique_key = unique_key;
        // Remembered so the reply can drop that request locally.
        m_delunique_key = unique_key;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_IGNORE_FRIEND_REQUEST, msg);
    }

    private void RecvDelReq(object obj)
    {
        PackFriend.B2C_IGNORE_FRIEND_REQUEST msg = obj as PackFriend.B2C_IGNORE_FRIEND_REQUEST;
        // Removes only the first request with the saved key. A key that is not in the list leaves
        // it unchanged.
        for (int i = 0; i < allreqList.Count; i++)
        {
            if (allreqList[i].friend_unique_key == m_delunique_key)
            {
                allreqList.RemoveAt(i);
                break;
            }
        }

        // Re-checks the red dot, because removing the last request must hide it.
        updatenotify();
        if (OnFriendReqUpdate != null)
        {
            OnFriendReqUpdate();
        }
    }

    public void SendDelAllReq()
    {
        PackFriend.C2B_IGNORE_ALL_FRIEND_REQUEST msg = new PackFriend.C2B_IGNORE_ALL_FRIEND_REQUEST();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_IGNORE_ALL_FRIEND_REQUEST, msg);
    }

    private void RecvDelAllReq(object obj)
    {
        PackFriend.B2C_IGNORE_ALL_FRIEND_REQUEST msg = obj as PackFriend.B2C_IGNORE_ALL_FRIEND_REQUEST;
        // Empties the local request list and notifies listeners.
        allreqList.Clear();
        if (OnFriendReqUpdate != null)
        {
            OnFriendReqUpdate();
        }
    }

    private void RecvUpdateInfo(object obj)
    {
        PackFriend.B2C_FRIEND_UPDATE_ATTRIB msg = obj as PackFriend.B2C_FRIEND_UPDATE_ATTRIB;
        // Each attribute update goes through updateFriend, which only overwrites entries already
        // cached. Listeners are notified once, after the whole batch.
        for (int i = 0; i < msg.arr_friends.Count; i++)
        {
            updateFriend(msg.arr_friends[i]);
        }

        if (OnFriendUpdate != null)
        {
            OnFriendUpdate();
        }
    }

    /// <summary>
    /// Casts the packet and does nothing else with it.
    /// </summary>
    private void RecvAddReq(object obj)
    {
        PackFriend.B2C_ADD_FRIEND_REQUEST msg = obj as PackFriend.B2C_ADD_FRIEND_REQUEST;
    }

    public void SendGetFriendBothList()
    {
        PackFriend.C2B_FRIEND_GET_BOTH_FRIEND msg = new PackFriend.C2B_FRIEND_GET_BOTH_FRIEND();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FRIEND_GET_BOTH_FRIEND, msg);
    }

    private void RecvGetFriendBothList(object obj)
    {
        PackFriend.B2C_FRIEND_GET_BOTH_FRIEND msg = obj as PackFriend.B2C_FRIEND_GET_BOTH_FRIEND;
        // A new list is created on every reply, so holders of the old reference keep the previous
        // contents.
        bothfriend_list = new List<FriendsData>();
        for (int i = 0; i < msg.both_friends.Count; i++)
        {
            FriendsData dstdata = new FriendsData();
            ConvertUtils.CopyProbufFields(msg.both_friends[i], dstdata);
            bothfriend_list.Add(dstdata);
        }

        if (OnBothFriendUpdate != null)
        {
            OnBothFriendUpdate();
        }
    }

    /// <summary>
    /// Sends an item gift to the friend with this key, along with the item ids, count and message
    /// text.
    /// </summary>
    public void SendItem(string key, int chequipid, int equipid, int num, string content)
    {
        PackFriend.C2B_FRIEND_PRESENT_EQUIP msg = new PackFriend.C2B_FRIEND_PRESENT_EQUIP();
        msg.ch_equip_id = chequipid;
        msg.content = content;
        msg.equip_id = equipid;
        msg.equip_num = num;
        msg.friend_unique_key = key;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FRIEND_PRESENT_EQUIP, msg);
    }

    /// <summary>
    /// Confirms a gift with a localized tip and hides both gift panels in the package controller.
    /// </summary>
    private void RecvItemSure(object obj)
    {
        PackFriend.M2C_FRIEND_PRESENT_EQUIP msg = obj as PackFriend.M2C_FRIEND_PRESENT_EQUIP;
        BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(327668)), false, false);
        PluginMM.packageControl.hidegivepanel();
        PluginMM.packageControl.hidegiveCountpanel();
    }
}
