/*
 * Builds the invitee list panel from the invite code model. The header shows the invitee count
 * against the model's maximum. The grid shows real invitees followed by the model's placeholder
 * entries. Each item shows either a chat button with player details or a gray message chosen by a
 * sentinel id.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

internal partial class InviteeListPanel : MyPanel2
{
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateUI()
    {
        // Nothing is rebuilt while the panel is hidden.
        if (!base.Visible)
        {
            return;
        }

        List<InviteCodeInvitee> invitees = _invite_code_ctrl.model.InviteeList;

        var go_title = base.FindChild("heard");
        mygui_ext.SetText(go_title, Lang.GetString(LangKey.PanelInvite_InviteeNum,
            HtmlUtils.SetColor(invitees.Count + "/" + _invite_code_ctrl.model.max_enown_invitee_num, TextStyleId.RED_DARK)));

        var list = base.FindChild<UnityEngine.UI.List>("invitee_grid");

        // Real invitees come first and placeholders after them. For example, 2 invitees and 3
        // placeholders give 5 grid items.
        List<InviteCodeInvitee> list_data = new List<InviteCodeInvitee>();
        list_data.InsertRange(0, invitees);
        list_data.InsertRange(invitees.Count, _invite_code_ctrl.model.invitee_list_fake);
        list.UpdateItems(list_data, SetInviteeItemData);
    }

    /// <summary>
    /// 设置邀请码显示
    /// </summary>
    /// <param name="go_item"></param>
    /// <param name="invitee"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetInviteeItemData(GameObject go_item, InviteCodeInvitee invitee)
    {
        GameObject btn_chat;
        GameObject text_normal;
        GameObject text_gray;
        
        btn_chat = mygui_ext.FindChild(go_item, "btn_chat");
        text_normal = mygui_ext.FindChild(go_item ,"go_tex_normal");
        text_gray = mygui_ext.FindChild(go_item , "go_tex_gray");
        
        // A negative id marks a placeholder: -1 shows a level message for the slot, and -2 shows
        // the no-new-friend text. Any other id is treated as a real invitee.
        var isGray = invitee.invitee_cid == -1;
        var isNormal = invitee.invitee_cid == -2;
        
        btn_chat.SetActive(!isNormal && !isGray);
        text_normal.SetActive(!isNormal && !isGray);
        text_gray.SetActive(isNormal || isGray);
        // The invitee is attached to the chat button even when the button is hidden.
        mygui_ext.SetData(btn_chat ,invitee);
        
        if (isNormal)
        {
            mygui_ext.SetText(text_gray, HtmlUtils.SetColor(Lang.GetString(LangKey.PanelInvite_NoNewFriend), TextStyleId.BROWN_DARK));
            return;
        }
        else if (isGray)
        {
            mygui_ext.SetText(text_gray, Lang.GetString(LangKey.PanelInvite_FriendSlotLevel , invitee.invitee_level));
            return;
        }
        
        // 显示玩家信息
       mygui_ext.SetText(text_normal ,invitee.invitee_nick + " Lv." + invitee.invitee_level + " FC:" + invitee.invitee_fight_capacity);
    }
}
