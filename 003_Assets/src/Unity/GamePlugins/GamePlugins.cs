/// <summary>
/// 好友功能管理器
/// </summary>
public class FriendControl : Control
{
    /// <summary>
    /// Friend data source; the lookups and send methods below read it without a null check, so it
    /// must be assigned before any of them run.
    /// </summary>
    public FriendModel model;

    FriendPanel m_panel;
    FriendSearchPanel m_searchpanel;
    FriendDonatePanel m_donatepanel;
    FriendInvitePanel m_invitepanel;
    FriendBlackPanel m_blackpanel;

    public override void OnAppInit()
    {
        // Created eagerly so that PlayHideFriendPanel, which calls m_panel with no null check, has
        // an instance even before ShowPanel runs.
        m_panel = new FriendPanel();
    }

    public void AddFriend(entity.FriendsData info)
    {
        AddFriend(info.friend_unique_key, info.friend_gcid, info.friend_nick, info.prof, info.gender);
    }

    /// <summary>
    /// The function gate is checked first. Then a target outside the main role's area uses the
    /// unique key when one is given, or the gcid when it is empty, and a target in the same area
    /// goes through the local send. For example, a cross-area gcid with unique_key "" ends in
    /// SendAddFriendRemote.
    /// </summary>
    public void AddFriend(string unique_key, ulong gcid, string nick, int prof, int gender)
    {
        if (!PluginMM.func_open.IsFuncOpen(FuncOpen.sk_cross))
        {
            Log.LogError(Lang.GetString("friend_err_add"));
            return;
        }

        if (!PluginMM.mainRole.IsSameArea(gcid))
        {
            Log.LogInfo("FriendControl.AddFriend  model.SendAddFriendRemote");
            // Only the empty string selects the gcid path, so a null key still takes
            // SendAddFriendUnline.
            if (unique_key != "")
            {
                model.SendAddFriendUnline(unique_key, nick, prof, gender);
            }
            else
            {
                model.SendAddFriendRemote(gcid);
            }
        }
        else
        {
            Log.LogInfo("FriendControl.AddFriend model.SendAddFriendLocal");
            model.SendAddFriendLocal(gcid);
        }
    }

    /// <summary>
    /// Skips the area check and always sends locally when the same gate is open.
    /// </summary>
    public void AddLocalFriend(ulong gcid)
    {
        if (PluginMM.func_open.IsFuncOpen(FuncOpen.sk_cross))
        {
            model.SendAddFriendLocal(gcid);
        }
        else
        {
            Log.LogError(Lang.GetString("friend_err_add"));
        }

        return;
    }

    public bool isFriend(string unique_key)
    {
        bool ret = false;
        // A linear scan that stops at the first match, so an empty list gives false.
        for (int i = 0; i < model.allfriends.Count; i++)
        {
            if (model.allfriends[i].friend_unique_key == unique_key)
            {
                ret = true;
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// Returns 0 when no friend matches, which reads the same as a friend with zero intimacy.
    /// </summary>
    public int getFriendLove(string unique_key)
    {
        int ret = 0;
        for (int i = 0; i < model.allfriends.Count; i++)
        {
            if (model.allfriends[i].friend_unique_key == unique_key)
            {
                ret = model.allfriends[i].intimacy;
                break;
            }
        }
        return ret;
    }

    public void ShowPanel(string selectid="friend")
    {
        if (m_panel == null)
            m_panel = new FriendPanel();
        // The static page id is set before showing, so the panel can read it.
        FriendPanel.SelectPageid = selectid;
        base.ShowPanel<FriendPanel>(ref m_panel);
    }

    public void ShowBlackPanel()
    {
        if (m_blackpanel == null)
            m_blackpanel = new FriendBlackPanel();
        base.ShowPanel<FriendBlackPanel>(ref m_blackpanel);
    }

    public void PlayHideFriendPanel()
    {
        m_panel.PlayHide();
    }

    public void ShowSearchRes()
    {           
        // The field is passed by ref, so ShowPanel can store a new instance in it.
        base.ShowPanel<FriendSearchPanel>(ref m_searchpanel);
    }


    public void ShowSendFlower(string unique_key)
    {
        if(m_donatepanel == null)
        {
            m_donatepanel = new FriendDonatePanel();
        }
        m_donatepanel.target_unique_key = unique_key;
        base.ShowPanel<FriendDonatePanel>(ref m_donatepanel);
    }

    public void ShowFriendSelectPanel(Action<entity.FriendsData> callback,int invite_type = 0)
    {
        if (m_invitepanel == null)
            m_invitepanel = new FriendInvitePanel();
        // These are static, so each call replaces the callback and type for every invite panel.
        FriendInvitePanel.invite_callback = callback;
        FriendInvitePanel.invite_type = invite_type;
        base.ShowPanel<FriendInvitePanel>(ref m_invitepanel);
    }

    public void HideFriendSelectPanel()
    {
        // Hiding does nothing if the panel was never created.
        if (m_invitepanel == null)
            return;
        m_invitepanel.PlayHide();
    }



}
