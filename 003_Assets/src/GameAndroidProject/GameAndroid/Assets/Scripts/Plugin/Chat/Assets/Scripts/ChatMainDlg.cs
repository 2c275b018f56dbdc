/*
 * Backs a chat panel: it picks head icon paths, switches the shown channel, checks outgoing text,
 * sets the channel-disable button state, hides its sub-panels on hide and shows a copy menu.
 * Channel type 1 differs from the rest: it rebuilds a role list and goes through the model's
 * temporary chat target and the secret-chat calls. SwitchToChannel and CheckSendChatMsg both read
 * that temporary target.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.UI;

public partial class ChatMainDlg : mygui2.MyPanel2
{
    /// <summary>
    /// A head id of zero or less uses a default: profession 0 with gender 0 gets a fixed face path,
    /// other pairs ask the model for their default path.
    /// </summary>
    static string getHeadIdPath(int headid, int prof, int gender)
    {
        if (headid <= 0)
        {
            if (prof == 0 && gender == 0)
            {
                return "UI/Icons/face/man_face";
            }

            return PluginMM.role.model.GetDefaultHeadPath(prof, gender);
        }

        return PluginMM.role.model.GetHeadPath(headid, prof, gender);
    }


    public void SwitchToChannel(int iChatType)
    {
        // Leaving type 1 clears the temporary target, so a later return to type 1 does not refocus
        // it and sending falls back to the focused-target check.
        if (iChatType != 1)
        {
            PluginMM.chat_sys.model.setTempChatTarget("");
        }

        mygui2.UILogic.RemoveFlagsAll("");

        string strTargetID = string.Empty;
        if (iChatType == 0)
        {
            // Type 0 selects the list item id "cId-1"; other types use the model's type name as
            // the id.
            strTargetID = string.Format("cId{0}", -1);
        }
        else
        {
            strTargetID = PluginMM.chat_sys.model.GetChatTypeName(iChatType);
        }

        if (null != m_view_channel_list)
            m_view_channel_list.SelectItemById(strTargetID);

        // Only type 1 rebuilds the role list; every other type just refreshes its message list.
        if (iChatType != 1)
        {
            RefreshChatMsgList(iChatType);
            return;
        }

        m_chat_list_control.RemoveAllItems(false);

        m_list_chat_msg_show.Clear();

        RefreshRoleList(iChatType, false);

        ChatTargetInfo focusTarget = null;
        ChatTargetInfo chatTargetInfo = PluginMM.chat_sys.model.GetChannelFoucsTarget(1);

        if (null != chatTargetInfo)
        {
            // The stored focus target is auto-focused only when it equals a non-empty temporary
            // target, but its unread count is cleared either way.
            if ("" != PluginMM.chat_sys.model.getTempChatTarget()
                && PluginMM.chat_sys.model.getTempChatTarget() == chatTargetInfo.unique_key)
            {
                focusTarget = chatTargetInfo;
                AddChatTargetInfo(chatTargetInfo, false, false, false);
            }

            ChatLog.gs_chatlog.NotReadSecretChatCountClear(chatTargetInfo.unique_key);

            NotReadSecretMsgCountChanged(chatTargetInfo.unique_key, false);
        }

        if (null != m_chat_role_list)
        {
            if (null != m_roleemptygo)
            {
                // The empty placeholder shows only when the target list has no entries.
                m_roleemptygo.SetActive(m_ChatTargetInfoList.Count == 0);
            }

            m_chat_role_list.UpdateItems<ChatTargetInfo>(m_ChatTargetInfoList, updateRoleItem, 0);
        }

        if (focusTarget != null)
        {
            // Focus runs after UpdateItems; chatTargetInfo here is the same object as focusTarget.
            FoucsRole(focusTarget, true);
            OnFocusChatRole(iChatType, chatTargetInfo, true);
        }
    }

    bool CheckSendChatMsg(int iChatType, ref string strTxt)
    {
        // Text starting with "/" is accepted at once, untrimmed and without the channel checks.
        if (strTxt.IndexOf("/") == 0)
        {
            return true;
        }

        strTxt = strTxt.Trim();

        if (strTxt.Length < 1)
        {
            BaseMM.notice.ShowTip(Lang.GetString(""), false, false);
            return false;
        }

        strTxt = HtmlUtils.DeleteInvalidChatFace(strTxt);
        strTxt = Regex.Replace(strTxt, "", "");

        // Types 4 and 5 need their function to be open; IsFuncOpenAndTip shows its own tip on
        // failure.
        if (iChatType == 4)
        {
            if (!PluginMM.func_open.IsFuncOpenAndTip(entity.OpenFuncDefs.ID_FOR_SCENE_CHAT))
            {
                return false;
            }
        }
        else if (iChatType == 5)
        {
            if (!PluginMM.func_open.IsFuncOpenAndTip(entity.OpenFuncDefs.ID_FOR_WORLD_CHAT))
            {
                return false;
            }
        }

        // With no temporary target, type 1 needs a focused target that the chat log knows as a
        // secret-chat target.
        if (iChatType == 1 && "" == PluginMM.chat_sys.model.getTempChatTarget())
        {
            ChatTargetInfo target_info = PluginMM.chat_sys.model.GetChannelFoucsTarget(iChatType);
            if (target_info == null || !ChatLog.gs_chatlog.IsSecretChatTarget(target_info.unique_key))
            {
                BaseMM.notice.ShowTip(Lang.GetString("522196"), false, false);
                return false;
            }
        }

        return true;
    }

    void UpdateUIState()
    {
        int inChatType = PluginMM.chat_sys.model.GetViewChatType();
        // The button works only for view types 0 and 3.
        m_btn_disable_show_channel.interactable = (inChatType == 0 || inChatType == 3);
    }

    protected override void OnHide()
    {
        PluginMM.chat_sys.HideChatDisableChannelPanel();
        PluginMM.chat_sys.HideChatDisableGangPanel();
    }

    public void OpenMenuList(Vector2 pos, string txt)
    {
        var lists = new List<MenuListPanel.MenuItem>();
        MenuListPanel.MenuItem item;
        item = new MenuListPanel.MenuItem();
        item.text = "复制";
        item.param = txt;
        lists.Add(item);

        // The callback ignores the chosen index and copies txt.
        MenuListPanel.ShowMenus(null, lists, pos, (i) =>
        {
            AppUtils.SetClipboard(txt);
        });

    }
}
