/*
 * Routes clicks and presses on the chat dialog's controls to their actions: OnClick checks the
 * clicked control id against a chain of names, and only the first match runs. Before most
 * handlers, it closes the disable-channel/gang panels, the send-channel chooser and the emotion
 * list unless the click was on one of them. OnDown records when a chat line or tip mask is pressed
 * into m_downTime. OnClick then uses that time to tell a tap, which follows a link or plays voice,
 * from a long press, which opens a menu. The handlers also read the shared _cur_sender and
 * _cur_event_data and update m_current_focus_chatmsg.
 */
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using mygui2;

public partial class ChatMainDlg : MyPanel2
{
    /// <summary>
    /// Each handler ends with break, which leaves the do-while(false) blocks, so one handler at
    /// most runs per click. An id that matches nothing reaches the final break and does nothing.
    /// Order matters, because the panel and emotion-list hiding steps run before the handlers below
    /// them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        do
        {
            do
            {
                string _strRoleUniqueKey;
                ChatTargetInfo target_info;
                ChatTargetInfo focus_target;

                int start_index;
                int nEmotionIndex;

                bool bEmotionDlgIsActive = false;
                Text txt_comp = null;
                string strText;
                string strLinkText;
                ChatMsg msg;
                int chat_type;

                if (id == btn_name_role_name)
                {
                    // The sender's attached data is a role unique key. An empty key, or the
                    // player's own key, ends the click with no menu. This handler runs before the
                    // panel hiding below, so clicking a name leaves open panels as they are.
                    _strRoleUniqueKey = (string)mygui_ext.GetData(_cur_sender);
                    if (string.IsNullOrEmpty(_strRoleUniqueKey) || _strRoleUniqueKey == PluginMM.role.model.role.unique_key)
                        break;
                    target_info = PluginMM.chat_sys.model.GetChatTarget(_strRoleUniqueKey);
                    if (null != target_info)
                        PopViewRoleMenu(PluginMM.chat_sys.model.GetViewChatType(), target_info);
                    break;
                }

                // A click on the disable-channel panel itself closes nothing. A click on its
                // button keeps the disable panels open so the toggle further down can work. A
                // click on the send-channel button keeps its chooser open for the same reason.
                if (id != btn_name_disable_channel_panel)
                {
                    if (id != btn_name_disable_channel_btn)
                    {
                        PluginMM.chat_sys.HideChatDisableChannelPanel();
                        PluginMM.chat_sys.HideChatDisableGangPanel();
                    }
                    if (id != send_chat_channel_btn)
                        PluginMM.chat_sys.HideChooseSendChannelDlg();
                }

                if (id == btn_name_voice_switch)
                {
                    // Voice mode flips only when IsLyTw is false or the build OS name equals
                    // c_strVoiceOsName. Otherwise a tip is shown and m_bVoiceChat is left
                    // unchanged.
                    if (!BaseApp.IsLyTw || BuilderConfig.os_name == c_strVoiceOsName)
                    {
                        m_bVoiceChat = !m_bVoiceChat;
                        UpdateChatContentInput();
                        break;
                    }
                    BaseMM.notice.ShowTip(Lang.GetString(c_strVoiceClosedTip), false, false);
                    break;
                }
                if (id == btn_name_close_dlg)
                {
                    // Keeps the unsent input text in m_strLastMsgBeforeClose before the dialog
                    // closes.
                    if (null != m_chat_txt)
                        m_strLastMsgBeforeClose = m_chat_txt.GetText();
                    PluginMM.chat_sys.CloseChatDlg();
                    PluginMM.chat_sys.HideChatDisableChannelPanel();
                    PluginMM.chat_sys.HideChatDisableGangPanel();
                    break;
                }
                // Emotion ids are the item prefix followed by an index. For a 4-character prefix
                // and an id ending in "12", Substring(4, Length - 4) yields "12", so emotion 12 is
                // selected.
                if (id.IndexOf(btn_name_emotion_item) == 0)
                {
                    start_index = btn_name_emotion_item.Length;
                    nEmotionIndex = ConvertUtils.ToInt(id.Substring(start_index, id.Length - start_index));
                    OnEmotionSelected(nEmotionIndex);
                    break;
                }
                if (id == btn_name_emotion)
                {
                    // Toggles the list. The check at 88 then closes the list for any click that is
                    // neither this button nor the list itself.
                    bEmotionDlgIsActive = ugui_ext.IsActive(m_emotion_list);
                    m_emotion_list.SetActive(!bEmotionDlgIsActive);
                    break;
                }
                if (id != btn_name_emotion_list)
                    m_emotion_list.SetActive(false);

                if (id == btn_name_gold_share)
                {
                    // The share panel opens only when IsFuncOpenAndTip passes for function 256.
                    if (PluginMM.func_open.IsFuncOpenAndTip(256))
                        GoldSharePanel.ShowSharePanel();
                    break;
                }
                if (id == send_chat_channel_btn)
                {
                    PluginMM.chat_sys.ToggleChooseSendChannelDlg();
                    break;
                }
                if (id == btn_name_disable_channel_btn)
                {
                    // View chat type 3 toggles the gang panel, and every other type toggles the
                    // channel panel. This matches 124, where the disable button is enabled only
                    // for type 3.
                    if (PluginMM.chat_sys.model.GetViewChatType() == 3)
                        PluginMM.chat_sys.ToggleChatDisableGangPanel();
                    else
                        PluginMM.chat_sys.ToggleChatDisableChannelPanel();
                    break;
                }
                if (id == switch_to_public_btn)
                {
                    // Switching to public sets the view type to 0 and the send type to 5, and
                    // re-enables the disable button.
                    PluginMM.chat_sys.model.SetViewChatType(0);
                    SysMgrChatUiCtrl(true);
                    RefreshChatMsgList(0);
                    m_btn_disable_show_channel.interactable = true;
                    PluginMM.chat_sys.model.SetSendChatType(5);
                    break;
                }
                // The channel type comes from the button id. A type of 0 or less stops after the
                // UI state update, so the send type stays as it was. Type 1 sets up the
                // secret-chat UI instead of refreshing a list. If the focused target there has
                // gcid 1, SysMgrChatUiCtrl(false) runs.
                if (0 == id.IndexOf(btn_name_switch_chat_channel))
                {
                    PluginMM.chat_sys.model.setTempChatTarget("");
                    chat_type = PluginMM.chat_sys.model.GetChatTypeByName(id);
                    PluginMM.chat_sys.model.SetViewChatType(chat_type);
                    m_btn_disable_show_channel.interactable = chat_type == 3;
                    UpdateUIState();
                    if (chat_type <= 0)
                        break;
                    PluginMM.chat_sys.model.SetSendChatType(chat_type);
                    if (chat_type != 1)
                    {
                        SysMgrChatUiCtrl(true);
                        RefreshChatMsgList(chat_type);
                        break;
                    }
                    InitSecretChatUI();
                    focus_target = PluginMM.chat_sys.model.GetChannelFoucsTarget(1);
                    if (null != focus_target && 1ul == focus_target.gcid)
                        SysMgrChatUiCtrl(false);
                    break;
                }
                if (id == btn_name_pigeon)
                {
                    PluginMM.chat_sys.OpenPigeonDlg();
                    break;
                }
                if (id == btn_name_guild_pigeon)
                {
                    PluginMM.chat_sys.OpenPigeonDlg();
                    break;
                }

                // The underscore-suffixed ids store the target as the channel focus and call
                // OnFocusChatRole, while the plain id at 166 calls FocusChatRole. In view type 1,
                // both clear the target's unread secret-message count first. The sender data is
                // expected to be a ChatTargetInfo.
                string strBtnName = btn_name_multi_switch_view + "_";
                if (id.IndexOf(strBtnName) == 0)
                {
                    target_info = (ChatTargetInfo)mygui_ext.GetData(_cur_sender);
                    if (PluginMM.chat_sys.model.GetViewChatType() == 1)
                    {
                        ChatLog.gs_chatlog.NotReadSecretChatCountClear(target_info.unique_key);
                        NotReadSecretMsgCountChanged(target_info.unique_key, true);
                    }
                    PluginMM.chat_sys.model.SetChannelFoucsTarget(PluginMM.chat_sys.model.GetViewChatType(), target_info);
                    OnFocusChatRole(PluginMM.chat_sys.model.GetViewChatType(), target_info, true);
                    PopViewRoleMenu(PluginMM.chat_sys.model.GetViewChatType(), target_info);
                    break;
                }
                strBtnName = btn_name_multi_switch_view;
                if (id == strBtnName)
                {
                    target_info = (ChatTargetInfo)mygui_ext.GetData(_cur_sender);
                    if (PluginMM.chat_sys.model.GetViewChatType() == 1)
                    {
                        ChatLog.gs_chatlog.NotReadSecretChatCountClear(target_info.unique_key);
                        NotReadSecretMsgCountChanged(target_info.unique_key, true);
                    }
                    FocusChatRole(PluginMM.chat_sys.model.GetViewChatType(), target_info, true);
                    PopViewRoleMenu(PluginMM.chat_sys.model.GetViewChatType(), target_info);
                    break;
                }

                // A list item finds its Text among its parents, while the tip mask finds its Text
                // among its children.
                if (id == RightGroupScrollView.ListItemClick || id == btn_name_tip_type_mask)
                {
                    if (id == RightGroupScrollView.ListItemClick)
                        txt_comp = ((Component)_cur_sender).GetComponentInParent<Text>();
                    else
                        txt_comp = ((Component)_cur_sender).GetComponentInChildren<Text>();

                    // A press counts as a tap when no down time was recorded or it lasted 1.5s or
                    // less. For example, a press at 10.0 and a click at 11.2 is a tap, while a
                    // click at 11.8 is a long press. A tap fires the link under the pointer and,
                    // for a voice message, focuses it and plays it. m_downTime is not reset on
                    // this path.
                    if (m_downTime == 0f || !(Time.time - m_downTime > 1.5f))
                    {
                        string strLink = txt_comp.TestHit(_cur_event_data.pointerEventData);
                        PluginMM.chat_sys.model.TriggerChatLinkEvent(strLink);
                        // Casting to UnityEngine.Object uses Unity's null check, so a destroyed
                        // sender also counts as null.
                        if (null == (UnityEngine.Object)_cur_sender)
                        {
                            m_current_focus_chatmsg = null;
                            break;
                        }
                        msg = mygui_ext.FindData<ChatMsg>(_cur_sender);
                        if (null == msg.voice_id)
                        {
                            m_current_focus_chatmsg = null;
                            break;
                        }
                        m_current_focus_chatmsg = msg;
                        PluginMM.voice_chat.NoInitDownloadAndPlayVoiceDataFile(1, msg.voice_id);
                        break;
                    }

                    // Clearing m_downTime makes the next click without a fresh OnDown count as a
                    // tap.
                    m_downTime = 0f;
                    strLinkText = txt_comp.GetText();
                    if (null != (UnityEngine.Object)_cur_sender)
                    {
                        msg = mygui_ext.FindData<ChatMsg>(_cur_sender);
                        Vector2 vec2_pos = ugui_ext.GetPositionYDown(_cur_event_data.pointerEventData);
                        // A text message opens the menu with its full text. A voice message opens
                        // it only with the regex group c_strLinkGroupName pulled from the text,
                        // and shows a tip when the pattern does not match.
                        if (null == msg.voice_id)
                        {
                            Log.LogInfo(c_strLongPressLog, new object[] { 1.5f, m_downTime, strLinkText });
                            OpenMenuList(vec2_pos, strLinkText);
                        }
                        else
                        {
                            Regex regex = new Regex(c_strLinkPattern);
                            if (regex.IsMatch(strLinkText))
                            {
                                Match match = regex.Match(strLinkText);
                                OpenMenuList(vec2_pos, match.Groups[c_strLinkGroupName].Value);
                            }
                            else
                            {
                                BaseMM.notice.ShowTip(Lang.GetString(c_strLinkNotFoundTip), false, false);
                            }
                        }
                    }
                    break;
                }

                if (id == btn_name_txt_send)
                {
                    // CheckSendChatMsg may rewrite strText through ref, and a false result cancels
                    // sending. When DoClientCmd handles the text, it is never sent as chat.
                    strText = m_chat_txt.GetText();
                    chat_type = PluginMM.chat_sys.model.GetSendChatType();
                    if (!CheckSendChatMsg(chat_type, ref strText))
                        break;
                    // 客户端命令
                    if (DoClientCmd(strText))
                        break;
                    PluginMM.chat_sys.model.SendChatMsg(strText, false, null);
                    break;
                }
                break;
            } while (false);
        } while (false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnDown(string id)
    {
        {
            // These two ids are the same ones OnClick times at 187, and each press overwrites the
            // earlier time.
            switch (id)
            {
                case RightGroupScrollView.ListItemClick:
                    m_downTime = UnityEngine.Time.time;
                    break;
                case btn_name_tip_type_mask:
                    m_downTime = UnityEngine.Time.time;
                    break;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetClipboardText(string strTxt)
    {
        // Copies the text, then shows the localized tip stored under key "3034".
        AppUtils.SetClipboard(strTxt);
        BaseMM.notice.ShowTip(Lang.GetString("3034"));
    }
}
