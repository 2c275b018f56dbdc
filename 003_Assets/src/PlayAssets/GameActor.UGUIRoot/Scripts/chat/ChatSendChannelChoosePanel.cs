/*
 * Channel picker for outgoing chat: clicking a toggle named after a channel sets the send type,
 * and showing the panel turns on the toggle for the current send type.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class ChatSendChannelChoosePanel : MyPanel2 {

    ToggleGroup m_choose_channel_list;

    protected override void OnInit() {
        m_choose_channel_list = base.FindChild("choose_channel/list", false, true).GetComponent<ToggleGroup>();
    }

    protected override void OnClick(string id) {
        int eChatTargetType = PluginMM.chat_sys.model.GetChatTypeByName(id);
        // Names that map to no channel give 0 or less and leave the send type unchanged, so other
        // clickable ids are ignored.
        if (eChatTargetType > 0) {
            PluginMM.chat_sys.model.SetSendChatType(eChatTargetType);
        }
    }

    protected override void OnShow() {
        int eChatSendType = PluginMM.chat_sys.model.GetSendChatType();
        string id = PluginMM.chat_sys.model.GetChatTypeName(eChatSendType);
        if (m_choose_channel_list != null) {
            // Clearing first leaves only the current channel's toggle on.
            m_choose_channel_list.SetAllTogglesOff();
            m_choose_channel_list.SelectItemById(id);
        }
    }
}
