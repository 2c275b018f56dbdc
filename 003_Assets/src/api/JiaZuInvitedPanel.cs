/*
 * Lists the family invitations the player has received and lets the player accept one, refuse one
 * or refuse them all. The model's invited-list event and OnShow both rebuild the list from
 * _invited_list.invites. UpdateInvitedList renames each row's buttons to carry the invite id, and
 * OnClick parses that id back out of the clicked name. A family-join event hides the panel once
 * the model's usertype is above 1.
 */
using System;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using GamePlugins;

#pragma warning disable 169, 414, 219


/// <summary>
/// 收到的家族邀请
/// </summary>
[InitializeClass(PluginType.FAMILY)]
public class JiaZuInvitedPanel : MyPanel2
{
    private JiaZuModel _model = null;

    protected override void OnInit()
    {
        _model = PluginMM.jiazu.model;
        // Both handlers are added once in OnInit, while OnHide removes only the invited-list one.
        _model.OnreceiveFamilyJoin += new Action<int, int>(HandleOnreceiveFamilyJoin);
        _model.OnReceiveInvitedList += new Action(HandleOnReceiveInvitedList);
    }

    private void HandleOnreceiveFamilyJoin(int t1, int t2)
    {
        // Hides the panel only when usertype is 2 or more; a value of 0 or 1 leaves it open.
        if (_model.usertype <= 1)
            return;

        Hide();
    }

    private void HandleOnReceiveInvitedList()
    {
        UpdateUI();
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.jiazu.model.OnReceiveInvitedList -= HandleOnReceiveInvitedList;
    }

    void UpdateUI()
    {
        var list = FindChild<UnityEngine.UI.List>("list", false, true);
        list.UpdateItems<PackFamily.invite_family>(_model._invited_list.invites, UpdateInvitedList, 0);
    }

    protected override void OnClick(string id)
    {
        // The two prefixes don't overlap, so the order of these checks doesn't matter. For
        // example, "tongyi42" sends a join for invite 42.
        if (id.StartsWith("tongyi"))
        {
            int invited_id = int.Parse(id.Substring(6)); // "tongyi" + id, as UpdateInvitedList names it
            _model.C2B_FAMILY_JOIN(invited_id, false);
        }
        else if (id.StartsWith("jujue"))
        {
            int Invite_id = int.Parse(id.Substring(5)); // "jujue" + id
            _model.SendC2B_FAMILY_INVITE_REFUSE(Invite_id, false);

        }
        else if(id == "btn_cancelall")
            _model.SendC2B_FAMILY_INVITE_REFUSE(0, true);
    }

    void UpdateInvitedList(GameObject obj, PackFamily.invite_family item)
    {
        mygui_ext.SetText(mygui_ext.FindChild(obj, "txt_title", false, true), item.title);
        mygui_ext.SetText(mygui_ext.FindChild(obj, "txt_name", false, true), item.captain_nick);
        // Type 1 shows the "jiazu_33_" sprite, and every other type shows the profession sprite.
        if (item.type == 1)
        {
            mygui_ext.SetSprite(mygui_ext.FindChild(obj, "img_name", false, true), "jiazu_33_");
        }
        else
        {
            mygui_ext.SetSprite(mygui_ext.FindChild(obj, "img_name", false, true), "icon_profession_");
        }

        // Each button is renamed only if obj_people has the named child. A button that was not
        // renamed matches neither prefix in OnClick.
        if (mygui_ext.HaveChild(mygui_ext.FindChild(obj, "obj_people", false, true), "icon_profession"))
            mygui_ext.FindChild(obj, "btn_tongyi", false, true).name = "tongyi" + item.id;

        if (mygui_ext.HaveChild(mygui_ext.FindChild(obj, "obj_people", false, true), "img_person"))
            mygui_ext.FindChild(obj, "btn_jujue", false, true).name = "jujue" + item.id;
    }

}
