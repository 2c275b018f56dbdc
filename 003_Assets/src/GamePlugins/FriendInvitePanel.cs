/*
 * Hosts two FriendInviteLogic views, one for local and one for remote friends, and holds the
 * static invite mode and callback that both views read. Callers set invite_type before init, and
 * any mode other than 0 hides the tab 1 logic.
 */
using entity;
using System;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class FriendInvitePanel : mygui2.MyPanel2
{
    public const int invite_common_type = 0;
    public const int invite_miner_type = 1;

    private FriendInviteLogic m_local;
    private FriendInviteLogic m_remote;

    /// <summary>
    /// Static, so the value persists across panels until reassigned; null disables invite clicks.
    /// </summary>
    public static Action<FriendsData> invite_callback;
    public static int invite_type;

    static FriendInvitePanel()
    {
        invite_callback = null;
        invite_type = 0;
    }

    protected override void OnInit()
    {
        m_local.friendtype = FriendDefs.FRIEND_TYPE_LOCAL;
        m_remote.friendtype = FriendDefs.FRIEND_TYPE_REMOTE;
        var is_common_invite = invite_type == 0;
        if (!is_common_invite)
        {
            this.SetActive("viewport/Tab1/logic", false);
            return;
        }

        this.SetActive("viewport/Tab1/logic", true);
    }

    protected override void OnShow()
    {
    }

    protected override void OnClick(string id)
    {
    }
}
