/*
 * Shows the latest pigeon chat message in a text field and, unless the chat dialog is open,
 * briefly reveals a wrapper with an effect. OnShow looks up the wrapper and text once and hides
 * the wrapper. OnShowPigeonMsg builds and sets the text, then starts the PlayEffect coroutine,
 * which uses that wrapper and hides it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;
using GamePlugins;

//公告，传书
public class ChatShowPigeonLogic: UILogic
{
    private Text m_pigeon_content;
    private RectTransform m_chat_wrap;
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
        // The lookups run only on the first show; later shows keep the cached wrapper and text,
        // and the wrapper is hidden only that first time.
        if (null != m_chat_wrap) {
            return;
        }
        m_chat_wrap = FindChild<RectTransform>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(261554), false, true);
        m_pigeon_content = FindChild<Text>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(261576), false, true);
        mygui_ext.SetActive (m_chat_wrap, false);
    }

    public void Show()
    {
    }

    public void Hide()
    {
    }

    public bool IsReady()
    {
        // Repeats the text lookup on every call, so readiness reflects whether the child exists
        // now, not the value cached in OnShow.
        m_pigeon_content = FindChild<Text>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(261576), false, true);
        return null != m_pigeon_content;
    }

    //显示传书消息
    protected void OnShowPigeonMsg(ChatMsg chatmsg)
    {
        // Messages arriving while this logic is not locally visible are dropped, not queued.
        if (!LocalVisible) {
            return;
        }

        // Falls back to a lookup when OnShow has not yet filled the field, using its own key.
        if (null == m_pigeon_content) {
            m_pigeon_content = FindChild<Text>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(261626), false, true);
        }

        // A null message clears the text and plays no effect.
        if (null == chatmsg) {
            mygui_ext.SetText (m_pigeon_content, "");
            return;
        }

        // The format string is fetched once and reused for later messages.
        if (null == strTxtPigeonFm) {
            strTxtPigeonFm = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(261656);
        }

        String vip;
        // The sender's VIP level is shown only when the chat system asks for it; otherwise level 0
        // is passed, so the same language entry is used either way.
        if (PluginMM.chat_sys.isNeedShowVip ()) {
            vip = PluginMM.chat_sys.model.getLangTxt (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256982), chatmsg.sender_vip);
        }
        else {
            vip = PluginMM.chat_sys.model.getLangTxt (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256982), 0);
        }

        // Arguments are passed in the order VIP text, nickname, content, matching placeholders 0,
        // 1 and 2 of the format.
        string str = String.Format (strTxtPigeonFm, vip, chatmsg.sender_nick, chatmsg.strContent);
        m_strPigeonTxt = str;
        mygui_ext.SetText (m_pigeon_content, str);

        // The text is still updated while the chat dialog is open; only the effect is skipped.
        if (PluginMM.chat_sys.IsChatDlgShowing ()) {
            return;
        }

        StartTask (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(261780), PlayEffect ());
    }


    //播放特效
    private IEnumerator PlayEffect()
    {
        // Relies on m_chat_wrap having been found in OnShow; the wrapper stays visible from here
        // until the task resumes after the yield and hides it.
        mygui_ext.SetActive (m_chat_wrap, true);
        PlayEffect (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(257058), m_chat_wrap.gameObject, Vector2.zero, 5f, -5);
        yield return 5000;
        mygui_ext.SetActive (m_chat_wrap, false);
    }
}
