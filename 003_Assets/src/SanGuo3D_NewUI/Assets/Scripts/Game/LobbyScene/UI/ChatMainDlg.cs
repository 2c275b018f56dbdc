/*
 * Fills one chat list row from a ChatMsg and mirrors its layout by whether the sender is the local
 * role. For other senders the head comes first and the content aligns left; for the local role the
 * head comes second and the content aligns right. It then sets the VIP and tag badges, the sender
 * line with channel label and optional age, the head icon and frame, and the message text.
 * updateChatMsgItem calls redoChatListShow after writing the sender line to re-anchor the RoleInfo
 * node. Voice messages end by replacing the text with a voice line that carries a link keyed by
 * the voice id.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using mygui2;

public partial class ChatMainDlg : MyPanel2
{
    void updateChatMsgItem(GameObject item, ChatMsg chatmsg)
    {
        // The gang command colour and label are looked up once and kept in fields for later rows;
        // they are only used when a message has bGangCmd set.
        if (chat_gang_cmd_color == null)
        {
            chat_gang_cmd_color = Lang.GetString("chat_gang_cmd_color");
        }
        if (chat_gang_cmd == null)
        {
            chat_gang_cmd = Lang.GetString("chat_gang_cmd");
        }

        // Every side-dependent choice below depends on this flag: a message is "other" when its
        // sender key differs from the local role's unique key.
        bool bIsOther = chatmsg.sender_unique_key != PluginMM.role.model.role.unique_key;

        UIState state = item.GetComponent<UIState>();
        state.keepSide = bIsOther ? KeepSide.Left : KeepSide.Right;

        GameObject head_node = mygui_ext.FindChild(item, "horizontal/head", false, true);
        mygui_ext.SetData(head_node, chatmsg.sender_unique_key);
        head_node.transform.SetSiblingIndex(bIsOther ? 0 : 1);

        // VIP图标
        GameObject vip_img = mygui_ext.FindChild(head_node, "vip_img", false, true);
        if (chatmsg.sender_vip > 0 && PluginMM.chat_sys.isNeedShowVip())
        {
            vip_img.SetActive(true);
            Image vip_Image = vip_img.GetComponent<Image>();
            mygui_ext.SetSprite(vip_Image, MainUIUtils.GetVipSpriteId(chatmsg.sender_vip));
        }
        else vip_img.SetActive(false);

        GameObject dlan_tag = mygui_ext.FindChild(head_node, "dlan_tag", false, true);
        ChatTargetInfo target = PluginMM.chat_sys.model.GetChatTarget(chatmsg.sender_unique_key);
        // The tag appears only for a sender_is_gm message, either from a sender the chat model
        // knows as a target or from the local role; all other cases hide it.
        if (target != null && chatmsg.sender_is_gm)
        {
            dlan_tag.SetActive(true);
        }
        else if (!bIsOther && chatmsg.sender_is_gm)
        {
            dlan_tag.SetActive(true);
        }
        else
        {
            dlan_tag.SetActive(false);
        }

        GameObject chatinfo = mygui_ext.FindChild(item, "horizontal/info", false, true);
        chatinfo.transform.SetSiblingIndex(bIsOther ? 1 : 0);
        chatinfo.GetComponent<VerticalLayoutGroup>().childAlignment = bIsOther ? TextAnchor.UpperLeft : TextAnchor.UpperRight;

        GameObject item_left = mygui_ext.FindChild(item, "main_container/chat_item_left", false, true);
        GameObject item_right = mygui_ext.FindChild(item, "main_container/chat_item_right", false, true);
        // A sender_gcid of exactly 1 shows the right container, and any other value shows the left
        // one; the visible container still gets the same keepSide as the row.
        if (chatmsg.sender_gcid != 1)
        {
            item_left.SetActive(true);
            item_right.SetActive(false);
            item_left.GetComponent<UIState>().keepSide = bIsOther ? KeepSide.Left : KeepSide.Right;
        }
        else
        {
            item_left.SetActive(false);
            item_right.SetActive(true);
            item_right.GetComponent<UIState>().keepSide = bIsOther ? KeepSide.Left : KeepSide.Right;
        }

        GameObject bubble = mygui_ext.FindChild(chatinfo, "bg", false, true);
        Image bubble_Image = bubble.GetComponent<Image>();
        if (bIsOther)
            mygui_ext.SetSprite(bubble_Image, "chat_bubble_m (1)");
        else
            mygui_ext.SetSprite(bubble_Image, "chat_bubble_m (2)");

        HorizontalLayoutGroup bubble_HorizontalLayoutGroup = bubble.GetComponent<HorizontalLayoutGroup>();
        if (bIsOther)
        {
            // The wider padding of 20 is on the head side: left for other senders, right for the
            // local role.
            bubble_HorizontalLayoutGroup.padding.left = 20;
            bubble_HorizontalLayoutGroup.padding.right = 12;
        }
        else
        {
            bubble_HorizontalLayoutGroup.padding.left = 12;
            bubble_HorizontalLayoutGroup.padding.right = 20;
        }

        string strFmt = "chat_content_dafend";
        string chat_type_str;
        string type_desc;
        // A nonzero oldtype takes precedence over iChatType for both the channel label and its
        // description.
        if (chatmsg.oldtype == 0)
        {
            chat_type_str = PluginMM.chat_sys.model.getLangTxt("Type", chatmsg.iChatType);
            type_desc = PluginMM.chat_sys.model.getLangTxt("TypeDesc", chatmsg.iChatType);
        }
        else
        {
            chat_type_str = PluginMM.chat_sys.model.getLangTxt("Type", chatmsg.oldtype);
            type_desc = PluginMM.chat_sys.model.getLangTxt("TypeDesc", chatmsg.oldtype);
        }

        // Timestamped messages use the second format key, and the age text is appended below.
        if (chatmsg.chat_timestamp > 0)
        {
            strFmt = "chat_content_dafend2";
        }
        string sent_by_desc = Lang.GetString(strFmt, type_desc, chat_type_str, chatmsg.sender_nick);

        if (chatmsg.chat_timestamp > 0)
        {
            string strRcvDT;
            int nowTime = TimeUtils.GetServerTimeSec();
            int timeDv = nowTime - chatmsg.chat_timestamp;
            // Ages fall into buckets. For example, 8 days gives "longago", 4 days (345600 >
            // 259200) gives "weekago", and 1.5 days gives "daysago". Two hours also gives
            // "daysago" if the stamp falls before today. Otherwise the date and hour are
            // formatted.
            if (timeDv > 86400 * 7)
                strRcvDT = Lang.GetString("time_desc_longago");
            else if (timeDv > 86400 * 3)
                strRcvDT = Lang.GetString("time_desc_weekago");
            else if (timeDv > 86400 || TimeUtils.isBeforeToday(chatmsg.chat_timestamp))
                strRcvDT = Lang.GetString("time_desc_daysago");
            else
                strRcvDT = TimeUtils.Format_DateHour(TimeUtils.GetTimeFromStamp(chatmsg.chat_timestamp));

            // The age line is joined to the sender line with a single space.
            sent_by_desc = string.Format("{0} {1}", sent_by_desc, string.Format(Lang.GetString("chat_content_time"), type_desc, strRcvDT));
        }

        GameObject roleinfo = mygui_ext.FindChild(item, "horizontal/info/RoleInfo", false, true);
        GameObject msg_txt = mygui_ext.FindChild(item, "main_container/msg", false, true);
        RawImage head = mygui_ext.FindChild<RawImage>(item, "main_container/head", false, true);

        // 头框
        GameObject head_frame = mygui_ext.FindChild(item, "main_container/head/mask/head_frame", false, true);
        mygui_ext.SetSprite(head_frame, PluginMM.role.model.GetHeadFramePath(chatmsg.sender_head_frame_id));

        Text msg_Text = msg_txt.GetComponent<Text>();
        // Installs this panel's face-size callback on the message Text before any content is
        // written to it.
        msg_Text.GetFaceSizeHandler = GetFaceSizeHandler;

        string icon = getHeadIdPath(chatmsg.sender_head_id, chatmsg.sender_prof, chatmsg.sender_gender);
        mygui_ext.SetRawImage(head, icon);

        mygui_ext.SetText(roleinfo, sent_by_desc);
        // Runs after the sender text is set; the ref parameters are not reassigned by the callee.
        redoChatListShow(ref chatmsg, ref roleinfo, bIsOther);

        string strContent = chatmsg.strContent;
        // When the debug flag is set, the receive time is added on its own line under the content.
        if (m_bShowChatMsgRcvData)
        {
            strContent = string.Format("{0}\n{1}", strContent, chatmsg.strRcvDT);
        }

        if (chatmsg.bGangCmd)
        {
            mygui_ext.SetText(msg_txt, string.Format("<color={0}>{1}</color> {2}", chat_gang_cmd_color, chat_gang_cmd, strContent));
        }
        else
        {
            mygui_ext.SetText(msg_txt, strContent);
        }

        // Text messages stop here with the content already written.
        if (chatmsg.voice_id == null)
            return;

        int iVoiceTime = PluginMM.voice_chat.GetVoiceSeconds(chatmsg.voice_id);
        string voice_link = HtmlUtils.MakeLinkAndColor(string.Format("voice:{0}", chatmsg.voice_id), "", TextStyleId.Not_Editable);

        bool bIsPlaying = false;
        // Only the focused message can report playing, so every other voice row shows
        // "voice_stopped".
        if (chatmsg == m_current_focus_chatmsg)
        {
            bIsPlaying = PluginMM.voice_chat.IsVoicePlaying();
        }

        // This replaces the text written above, so a voice row carries no gang prefix.
        string voice_content = Lang.GetString("chat_vioce_second", strContent, bIsPlaying ? "voice_playing" : "voice_stopped", iVoiceTime) + voice_link;
        mygui_ext.SetText(msg_txt, voice_content);
    }

    /// <summary>
    /// Re-anchors RoleInfo according to the timestamp and the sender side, using a left inset of
    /// 24.1.
    /// </summary>
    void redoChatListShow(ref ChatMsg chatmsg, ref GameObject roleinfo, bool bOther)
    {
        float width = 24.1f;

        // Without a timestamp, only team invites or gcid 1 senders are moved to top-left; other
        // rows keep whatever anchoring RoleInfo already has.
        if (chatmsg.chat_timestamp <= 0)
        {
            if (chatmsg.bIsTeamInvite || chatmsg.sender_gcid == 1)
            {
                roleinfo.GetComponent<RectTransform>().pivot = new Vector2(0, 1);
                roleinfo.GetComponent<RectTransform>().anchorMin = new Vector2(0, 1);
                roleinfo.GetComponent<RectTransform>().anchorMax = new Vector2(0, 1);
                // anchoredPosition on the next line sets the same x and y again, leaving z at 0.
                roleinfo.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(width, 0, 0);
                roleinfo.GetComponent<RectTransform>().anchoredPosition = new Vector2(width, 0);
            }
            return;
        }

        // Timestamped rows are pinned top-left at the inset for other senders and bottom-right at
        // zero offset for the local role.
        if (bOther)
        {
            roleinfo.GetComponent<RectTransform>().pivot = new Vector2(0, 1);
            roleinfo.GetComponent<RectTransform>().anchorMin = new Vector2(0, 1);
            roleinfo.GetComponent<RectTransform>().anchorMax = new Vector2(0, 1);
            roleinfo.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(width, 0, 0);
            roleinfo.GetComponent<RectTransform>().anchoredPosition = new Vector2(width, 0);
        }
        else
        {
            roleinfo.GetComponent<RectTransform>().pivot = new Vector2(1, 0);
            roleinfo.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0);
            roleinfo.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0);
            roleinfo.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
            roleinfo.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        }
    }
}
