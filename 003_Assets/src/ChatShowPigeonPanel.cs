/*
 * Panel variant of the pigeon message display: it writes the formatted message into its text child
 * and plays an effect on the panel itself. Unlike the logic class, it keeps no wrapper and starts
 * no hide coroutine, so showing and hiding rest with the panel's own visibility.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;
using GamePlugins;

//公告，传书
public class ChatShowPigeonPanel: MyPanel2 
{
    private Text m_pigeon_content;
    private string m_strPigeonTxt;
    private string strTxtPigeonFm;

    //--------------子类重载UIPanel的方法--------------------
    protected override void OnInit()
    {
    }

    protected override void OnClick(string id)
    {
    }

    protected override void OnShow()
    {
        // Looked up again on every show, so a rebuilt child is picked up each time.
        m_pigeon_content = FindChild<Text>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(261626), false, true);
    }

    public bool IsReady()
    {
        // A hidden panel reports not ready without doing the lookup.
        if (!base.Visible) {
            return false;
        }
        m_pigeon_content = FindChild<Text>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(261626), false, true);
        return null != m_pigeon_content;
    }

    //显示传书消息
    protected void OnShowPigeonMsg(ChatMsg chatmsg)
    {
        // Messages received while hidden are ignored.
        if (!base.Visible) {
            return;
        }

        if (null == m_pigeon_content) {
            m_pigeon_content = FindChild<Text>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(261626), false, true);
        }

        // A null message blanks the text and skips the effect.
        if (null == chatmsg) {
            mygui_ext.SetText (m_pigeon_content, "");
            return;
        }

        if (null == strTxtPigeonFm) {
            strTxtPigeonFm = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(261656);
        }

        String vip;
        // When VIP display is off, level 0 is passed to the same language entry instead of
        // sender_vip.
        if (PluginMM.chat_sys.isNeedShowVip ()) {
            vip = PluginMM.chat_sys.model.getLangTxt (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256982), chatmsg.sender_vip);
        }
        else {
            vip = PluginMM.chat_sys.model.getLangTxt (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256982), 0);
        }

        string str = String.Format (strTxtPigeonFm, vip, chatmsg.sender_nick, chatmsg.strContent);
        m_strPigeonTxt = str;
        mygui_ext.SetText (m_pigeon_content, str);

        // The text stays updated while the chat dialog is open; only the effect is suppressed.
        if (PluginMM.chat_sys.IsChatDlgShowing ()) {
            return;
        }

        // The effect is attached to this panel's own object with an offset of (0, 20).
        PlayEffect (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(257058), gameObject, new Vector2 (0, 20), 5f, -5);
    }
}
