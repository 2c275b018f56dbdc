/*
 * Keeps the client's copy of the player's block list in step with server messages. OnAppInit
 * registers four receive handlers, the Send methods build request packets, and the Recv handlers
 * update two lists: simpleBlackList, a flat list of blocked unique keys, and allblackFriends,
 * paged detail records kept sorted by key. Deletion relies on state shared between calls:
 * SendDelBlack stores the key, and RecvDelBlack later removes entries matching that stored key
 * rather than anything read from the reply. List, add and delete replies notify
 * OnBlackFriendUpdate subscribers, while the simple-list reply raises no event.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using entity;

public class BlackFriendModel : Model
{
    public BlackFriendControl control;

    private Action onBlackFriendUpdate;

    /// <summary>
    /// Each accessor reads the current delegate, builds the combined or reduced one, and retries
    /// the compare-exchange until no other thread has replaced the field in between, so concurrent
    /// subscriptions are not lost.
    /// </summary>
    public event Action OnBlackFriendUpdate
    {
        add
        {
            Action action2, action3 = this.onBlackFriendUpdate;
            do
            {
                action2 = action3;
                Action value2 = (Action) Delegate.Combine(action2, value);
                action3 = Interlocked.CompareExchange<Action>(ref this.onBlackFriendUpdate, value2, action2);
            }
            while (action3 != action2);
        }
        remove
        {
            Action action2, action3 = this.onBlackFriendUpdate;
            do
            {
                action2 = action3;
                Action value2 = (Action) Delegate.Remove(action2, value);
                action3 = Interlocked.CompareExchange<Action>(ref this.onBlackFriendUpdate, value2, action2);
            }
            while (action3 != action2);
        }
    }

    public List<string> simpleBlackList = new List<string>();

    public List<FriendsData> allblackFriends = new List<FriendsData>();

    /// <summary>
    /// Page number sent with list requests; OnRestart sets it to 1 and SendGetList(true) increments
    /// it before sending.
    /// </summary>
    public int curpageid;
    /// <summary>
    /// Set from each list reply, then incremented on an add reply and decremented when a delete
    /// reply removes a detail record.
    /// </summary>
    public int total_count;

    /// <summary>
    /// Each SendDelBlack call overwrites this, so a delete reply is matched against the most
    /// recently requested key.
    /// </summary>
    private string del_unique_key;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FRIEND_BLACK_ADD, new OpcodeMap.NetPackProbufCallback(this.RecvAddBlack), typeof(PackFriend.B2C_FRIEND_BLACK_ADD));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FRIEND_BLACK_LIST, new OpcodeMap.NetPackProbufCallback(this.RecvGetList), typeof(PackFriend.B2C_FRIEND_BLACK_LIST));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FRIEND_BLACK_SEND_SIMPLE, new OpcodeMap.NetPackProbufCallback(this.RecvSimpleBlackList), typeof(PackFriend.B2C_FRIEND_BLACK_SEND_SIMPLE));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FRIEND_BLACK_DELETE, new OpcodeMap.NetPackProbufCallback(this.RecvDelBlack), typeof(PackFriend.B2C_FRIEND_BLACK_DELETE));
    }

    public override void OnRestart()
    {
        this.simpleBlackList.Clear();
        this.allblackFriends.Clear();
        this.curpageid = 1;
        this.total_count = 0;
    }

    /// <summary>
    /// With checkflag true, an existing entry with the same unique key is refreshed in place by
    /// haveSameItem and nothing is appended; with false, the converted record is appended without
    /// any duplicate check.
    /// </summary>
    public void AddOneBlack(PackFriend.FriendsData infosrc, bool checkflag = true)
    {
        FriendsData data;
        if (checkflag)
        {
            if (this.haveSameItem(this.allblackFriends, infosrc))
            {
                return;
            }
            data = new FriendsData();
            ConvertUtils.CopyProbufFields<PackFriend.FriendsData, FriendsData>(infosrc, data);
            this.allblackFriends.Add(data);
        }
        else
        {
            data = new FriendsData();
            ConvertUtils.CopyProbufFields<PackFriend.FriendsData, FriendsData>(infosrc, data);
            this.allblackFriends.Add(data);
        }
    }

    /// <summary>
    /// Linear search by friend_unique_key that also copies infosrc's fields into the first match,
    /// so it both tests and updates; an empty list returns false.
    /// </summary>
    private bool haveSameItem(List<FriendsData> itemlist, PackFriend.FriendsData infosrc)
    {
        for (int i = 0; i < itemlist.Count; i++)
        {
            if (itemlist[i].friend_unique_key == infosrc.friend_unique_key)
            {
                ConvertUtils.CopyProbufFields<PackFriend.FriendsData, FriendsData>(infosrc, itemlist[i]);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Orders by unique key via string.Compare, so comparing "b" with "a" returns 1 and "a" sorts
    /// first; equal keys return 0.
    /// </summary>
    private int sortFriend(FriendsData itema, FriendsData itemb)
    {
        int num;
        if (itema.friend_unique_key == itemb.friend_unique_key)
        {
            num = 0;
        }
        else if (string.Compare(itema.friend_unique_key, itemb.friend_unique_key) > 0)
        {
            num = 1;
        }
        else
        {
            num = -1;
        }
        return num;
    }

    public void SendGetList(bool addpage)
    {
        if (addpage)
        {
            this.curpageid++;
        }
        PackFriend.C2B_FRIEND_BLACK_LIST packData = new PackFriend.C2B_FRIEND_BLACK_LIST();
        // The byte cast keeps only the low eight bits, so page 256 would be sent as 0.
        packData.page_id = (byte) this.curpageid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FRIEND_BLACK_LIST, packData);
    }

    private void RecvGetList(object obj)
    {
        PackFriend.B2C_FRIEND_BLACK_LIST blist = obj as PackFriend.B2C_FRIEND_BLACK_LIST;
        this.total_count = blist.total_count;
        // With no records, merge and sort are skipped, but total_count is still taken from the
        // reply and subscribers are still notified.
        bool flag = (blist.arr_data == null) || (blist.arr_data.Count <= 0);
        if (!flag)
        {
            for (int i = 0; i < blist.arr_data.Count; i++)
            {
                this.AddOneBlack(blist.arr_data[i], true);
            }
            // Merged records are appended at the end, so the whole list is re-sorted to restore
            // key order.
            this.allblackFriends.Sort(new Comparison<FriendsData>(this.sortFriend));
        }
        if (this.onBlackFriendUpdate != null)
        {
            this.onBlackFriendUpdate();
        }
    }

    public void SendAddLocal(ulong gcid)
    {
        PackFriend.C2B_FRIEND_BLACK_ADD_LOCAL packData = new PackFriend.C2B_FRIEND_BLACK_ADD_LOCAL();
        packData.gcid = gcid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FRIEND_BLACK_ADD_LOCAL, packData);
    }

    public void SendAddRemote(ulong gcid)
    {
        PackFriend.C2PKB_FRIEND_BLACK_ADD_CROSS_SERVER packData = new PackFriend.C2PKB_FRIEND_BLACK_ADD_CROSS_SERVER();
        packData.gcid = gcid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_FRIEND_BLACK_ADD_CROSS_SERVER, packData);
    }

    public void SendAddUnline(string unique_key, string nick, int prof, int gender)
    {
        PackFriend.C2B_FRIEND_BLACK_ADD_LEAVEWORD packData = new PackFriend.C2B_FRIEND_BLACK_ADD_LEAVEWORD();
        packData.friend_unique_key = unique_key;
        packData.friend_nick = nick;
        // prof and gender are truncated to a byte, as the page id is.
        packData.prof = (byte) prof;
        packData.gender = (byte) gender;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FRIEND_BLACK_ADD_LEAVEWORD, packData);
    }

    private void RecvAddBlack(object obj)
    {
        PackFriend.B2C_FRIEND_BLACK_ADD badd = obj as PackFriend.B2C_FRIEND_BLACK_ADD;
        // The key is added to the simple list without checking for an existing copy, and the
        // detail record is appended with checkflag false.
        this.simpleBlackList.Add(badd.data.friend_unique_key);
        this.AddOneBlack(badd.data, false);
        this.total_count++;
        this.allblackFriends.Sort(new Comparison<FriendsData>(this.sortFriend));
        NoticeControl notice = BaseMM.notice;
        object[] arg2 = new object[]{ badd.data.friend_nick };
        // Shows a localized tip formatted with the blocked player's nickname.
        notice.ShowTip(Lang.GetString("3002_Friend_String_78", arg2), false, false);
        bool flag = this.onBlackFriendUpdate == null;
        if (flag)
        {
            return;
        }
        this.onBlackFriendUpdate();
    }

    public void SendDelBlack(string unique_key)
    {
        PackFriend.C2B_FRIEND_BLACK_DELETE packData = new PackFriend.C2B_FRIEND_BLACK_DELETE();
        packData.unique_key = unique_key;
        this.del_unique_key = unique_key;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FRIEND_BLACK_DELETE, packData);
    }

    private void RecvDelBlack(object obj)
    {
        PackFriend.B2C_FRIEND_BLACK_DELETE bdel = obj as PackFriend.B2C_FRIEND_BLACK_DELETE;
        // Removes only the first match from each list; total_count drops only when a detail record
        // was found, so a key present only in simpleBlackList leaves the count unchanged.
        int index = 0;
        while (index < this.simpleBlackList.Count)
        {
            if (this.simpleBlackList[index] == this.del_unique_key)
            {
                this.simpleBlackList.RemoveAt(index);
                break;
            }
            index++;
        }
        for (index = 0; index < this.allblackFriends.Count; index++)
        {
            if (this.allblackFriends[index].friend_unique_key == this.del_unique_key)
            {
                this.allblackFriends.RemoveAt(index);
                this.total_count--;
                break;
            }
        }
        bool flag = this.onBlackFriendUpdate == null;
        if (flag)
        {
            return;
        }
        this.onBlackFriendUpdate();
    }

    private void RecvSimpleBlackList(object obj)
    {
        PackFriend.B2C_FRIEND_BLACK_SEND_SIMPLE blist = obj as PackFriend.B2C_FRIEND_BLACK_SEND_SIMPLE;
        // Replaces the list reference with the packet's list instead of copying into it, so code
        // holding the old list does not see the new keys, and no event is raised.
        this.simpleBlackList = blist.friend_black_unique_key;
    }
}
