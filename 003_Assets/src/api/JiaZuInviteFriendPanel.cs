/*
 * Builds a list of friends to invite into the family. OnShow subscribes to the family model's
 * friend-list event and rebuilds the list; OnHide unsubscribes. UpdateUI joins the family model's
 * cid list with the friend plugin's local friends and sorts them by intimacy, highest first. It
 * then fills a UI list whose "btn_add" button sends an invite for that row's cid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using entity;
using GamePlugins;
using mygui2;

using Object = UnityEngine.Object;
#pragma warning disable 169, 414, 219

/// <summary>
/// Row data copied from one matched local friend; each list item gets one instance, which is stored
/// on its row object.
/// </summary>
public class InviteFriend
{
    public int cid = 0;
    public int head_id = 0;        //头像id
    public string nick;           //昵称
    public int intimacy = 0;        //跟我的亲密度
    public int prof = 0;        //角色职业
    public int gender = 0;           //角色性别
}

/// <summary>
/// 邀请好友
/// </summary>
[InitializeClass(PluginType.FAMILY)]
public class JiaZuInviteFriendPanel : MyPanel2
{
    #region 系统函数
    private JiaZuModel _model = null;
    protected override void OnInit()
    {
        _model = PluginMM.jiazu.model;
    }
    private void HandleOnReceiveFriendList()
    {
        UpdateUI();
    }

    protected override void OnShow()
    {
        // This handler is removed again in OnHide, so each show and hide pair adds and removes one
        // subscription.
        PluginMM.jiazu.model.OnReceiveFriendList += new Action(HandleOnReceiveFriendList);
        UpdateUI();
    }


    protected override void OnHide()
    {
        PluginMM.jiazu.model.OnReceiveFriendList -= HandleOnReceiveFriendList;
    }

    void UpdateUI()
    {
        var list = FindChild<UnityEngine.UI.List>("list", false, true);

        // A missing or empty cid list shows the no-friend tip and returns before the list is
        // refreshed, so the previous rows stay.
        if (_model._friend_list != null && _model._friend_list.cids.Count != 0)
        {
            base.FindChild("tip_nofriend", false, true).SetActive(false);
            base.FindChild("tishi_yaoqing", false, true).SetActive(true);
        }
        else
        {
            base.FindChild("tip_nofriend", false, true).SetActive(true);
            base.FindChild("tishi_yaoqing", false, true).SetActive(false);
            return;
        }

        List<InviteFriend> l = new List<InviteFriend>();
        //遍历好友列表，生成用来创建list的数据
        var list_friend = PluginMM.friend.model.LocalFriends;

        // Scans every local friend for each cid. A cid with no matching local friend is dropped,
        // and the break adds at most one row per cid entry.
        for (int j = 0; j < _model._friend_list.cids.Count; j++)
        {
            for (int i = 0; i < list_friend.Count; i++)
            {
                if (_model._friend_list.cids[j] == list_friend[i].friend_cid)
                {
                    InviteFriend tmpinvite = new InviteFriend();
                    tmpinvite.cid = _model._friend_list.cids[j];
                    tmpinvite.head_id = list_friend[i].head_id;
                    tmpinvite.nick = list_friend[i].friend_nick;
                    tmpinvite.intimacy = list_friend[i].intimacy;
                    tmpinvite.prof = list_friend[i].prof;
                    tmpinvite.gender = list_friend[i].gender;

                    l.Add(tmpinvite);
                    break;
                }
            }

        }

        // The negated comparison orders rows by highest intimacy first, e.g. 30, 12, 5.
        l.Sort((a, b) => -a.intimacy.CompareTo(b.intimacy));
        list.UpdateItems<InviteFriend>(l, UpdateFriendList, 0);
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "btn_refresh":
                break;
            case "btn_add":
                // Reads the InviteFriend that UpdateFriendList attached to the clicked row with
                // SetData.
                InviteFriend data = _cur_sender.FindData<InviteFriend>();
                _model.SendC2B_FAMILY_INVITE(data.cid);
                break;
        }
    }


    void UpdateFriendList(GameObject obj, InviteFriend data)
    {
        obj.SetData(data);
        obj.FindChild("txt_title", false, true).SetText(data.nick);
        // The txt_name field shows the intimacy number, not a name.
        obj.FindChild("txt_name", false, true).SetText("" + data.intimacy);
        string url = PluginMM.role.model.GetHeadPath(data.head_id, data.prof, data.gender);
        obj.FindChild("img_person", false, true).SetRawImage(url);
    }

    #endregion
}
