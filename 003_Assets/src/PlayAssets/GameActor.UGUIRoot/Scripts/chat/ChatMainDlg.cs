/*
 * Callbacks for the chat dialog: redrawing the message row whose voice clip finished, sending
 * recognised text once voice data is uploaded, opening links, sharing, filtering chat targets by
 * gcid and copying menu text to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using mygui2;
using UnityEngine.UI;
public partial class ChatMainDlg : MyPanel2
{
    private void onPlayVoiceEnd(string voice_id) {
        GameObject item;
        // Without a list control there is nothing to redraw, but the playing message is still
        // cleared so no stale reference stays behind.
        if (null == m_chat_list_control) {
            m_current_chatmsgPlaying = null;
            return;
        }
        // The row is found by the message object itself; if it is no longer in the list, only the
        // playing marker is cleared.
        item = m_chat_list_control.FindItemByData(m_current_chatmsgPlaying);
        if (null != item) {
            updateChatMsgItem(item, m_current_chatmsgPlaying);
        }
        m_current_chatmsgPlaying = null;
    }

    // 语音数据发送成功
    private void onVoiceDataSendOK(VOICE_DATA_INFO vdi) {
        // Only a vrt of 1 sends the chat message; any other result drops it.
        if (vdi.vrt == 1) {
            PluginMM.chat_sys.model.SendChatMsg(vdi.strResultTxt, false, vdi.voice_id);
        }
    }

    private void OnClickChatLink(string id) {
        // Ids without the LINK= prefix do nothing; prefixed ones are parsed as URL-style arguments
        // to read the uid passed to openHongBao.
        if (id.StartsWith("LINK=")) {
            Dictionary<string,string> data= TextParser.ParseUrl(id);
            int Uid = StringDictUtils.GetInt(data, Constants.ARG_HONGBAO_UID);
            PluginMM.chat_sys.model.openHongBao(Uid,0);
            return;
        }
    }
    static ChatMainDlg() {
        m_bRoleShowId = false;
    }

    private static void OnShareLinkClick(object input) {
        Log.LogInfo("Constants.P_KEY_SHARE:{0}", input);
        Log.LogInfo("Constants.P_KEY_SHARE null :{0}");
        App.sdk.CallSDKFunc("sharePic");
    }

    private static bool IsGcidOneTarget (object s){
        // Throws if s is not a ChatTargetInfo.
        return ((ChatTargetInfo) s).gcid == 1;
    }



    private static void OnCopyMenuItemSelected (object item){
        AppUtils.SetClipboard(((MenuListPanel.MenuItem)item).param.ToString());
        BaseMM.notice.ShowTip(Lang.GetString("CHAT_TOOL_MENU_SELECT_TIP_COPY_OK"), false, false);
    }
}
