/*
 * Handles debug commands typed into the chat input, and also tracks voice-playback highlighting
 * and the unsent chat text. DoClientCmd tests the typed text against a series of command strings.
 * The first match runs its action, usually shows a tip, and returns true; unmatched text returns
 * false. One command runs a byte-level self-test. It feeds the same 1024-byte pattern through
 * ZipUtils.DecompressFast, the pinned native call in DecompressFastX and the XOR loop in Encrypt,
 * then asserts that the last two agree. onPlayVoiceBegin moves the playing marker between list
 * rows using the shared fields m_current_focus_chatmsg and m_current_chatmsgPlaying.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using System.Runtime.CompilerServices;


public partial class ChatMainDlg : mygui2.MyPanel2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static byte[] Encrypt(object data)
    {
        byte[] bytes = (byte[]) data;
        int length = ((Array) data).Length;
        int key = length + 123;
        for (int index = 0; index < length; index++)
        {
            bytes[index] = (byte) (bytes[index] ^ key);
            key++;
        }
        return bytes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] DecompressFastX(byte[] data)
    {
        // Pins the array so the garbage collector cannot move it while the native helper works on
        // the raw address; the pin is released right after the call.
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(data, System.Runtime.InteropServices.GCHandleType.Pinned);
        int result = helper1(handle.AddrOfPinnedObject(), data.Length);
        handle.Free();
        // Returns the same array that was passed in; helper1's integer return value is not passed
        // on.
        return data;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int AACEncoderGetVersion()
    {
        // Passes through the number from AACEncoder_GetVersion; the version-info command below
        // prints it.
        return AACEncoder_GetVersion();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool DoClientCmd(string strTxt)
    {
        // Commands are tried in this order and the first StartsWith match wins, so a command whose
        // text begins with an earlier command's text is never reached. Returning true tells the
        // caller the input was consumed.
        if (strTxt.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259294)))
        {
            PluginMM.voice_chat.crash_test();
            return true;
        }

        if (strTxt.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259322)))
        {
            AppUtils.SetClipboard(ChatLog.gs_chatlog.getLogSecretAll());
            BaseMM.notice.ShowTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259344), false, false);
            return true;
        }

        if (strTxt.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259370)))
        {
            // Builds one tip from language, build, protocol, platform, timezone and library
            // version values, each inserted through its own format string.
            StringBuilder builder = new StringBuilder();
            builder.Append(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259384));
            builder.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259418), BuilderConfig.lang_id);
            builder.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259444), BuilderConfig.local_version);
            builder.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259484), BuilderConfig.vercode);
            builder.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259512), DLL_VERSION.DLL_SVN_VERSION, DLL_VERSION.DLL_SVN_VERSION_DT);
            builder.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259564), PluginApp.network.SERVER_PROTO_VER);
            builder.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259610), 2016030101);
            builder.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259662), UnityEngine.Application.platform);
            builder.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259692), BuilderConfig.xunfei_flag);
            builder.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259728), TimeUtils.get_server_timezone());
            builder.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259774), AppSVNVersion.APP_SVN_VERSION, AppSVNVersion.APP_SVN_VERSION_DT);
            builder.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259808), AACEncoderGetVersion());
            BaseMM.notice.ShowTip(((object)builder).ToString(), false, false);
            return true;
        }

        if (strTxt.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259848)))
        {
            ChatLog.gs_chatlog.DumpNotRead();
            return true;
        }

        if (strTxt.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259878)))
        {
            ChatLog.gs_chatlog.ClearNotReadTag();
            // After the tags are cleared, the model is told the unread secret-message count
            // changed, with an empty string as the argument.
            PluginMM.chat_sys.model.NotReadSecretMsgCountChanged("");
            return true;
        }

        if (strTxt.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259910)))
        {
            // Each use flips the flag, so typing the command twice restores the previous state.
            m_bShowChatMsgRcvData = !m_bShowChatMsgRcvData;
            return true;
        }

        if (strTxt.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259938)))
        {
            ChatLog.gs_chatlog.ClearMsgByChannel(1, null);
            BaseMM.notice.ShowTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(259970), false, false);
            return true;
        }

        if (strTxt.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260036)))
        {
            m_bRoleShowId = !m_bRoleShowId;
            // Re-runs the panel's OnShow right after the flip.
            OnShow();
            return true;
        }

        if (strTxt.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260064)))
        {
            // Each recorder command creates a fresh RecordButtonBehaviourIos instead of reusing
            // one.
            RecordButtonBehaviourIos ios = new RecordButtonBehaviourIos();
            BaseMM.notice.ShowTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260082), false, false);
            ios.RecorderStart();
            return true;
        }

        if (strTxt.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260100)))
        {
            RecordButtonBehaviourIos ios = new RecordButtonBehaviourIos();
            BaseMM.notice.ShowTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260118), false, false);
            try
            {
                string path = ios.getRecordVoiceDataTempFilePath();
                ios.writeLogDebug(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260132), new object[] { path });
                // Asks the SDK, by function name, to handle the recorded temp file. The boolean
                // result picks the success or failure tip. Any exception from the path lookup,
                // logging or SDK call shows a third tip instead of escaping.
                bool sent = App.sdk.CallSDKFuncBool(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260150), new object[] { path });
                if (sent)
                {
                    BaseMM.notice.ShowTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260168), false, false);
                }
                else
                {
                    BaseMM.notice.ShowTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260190), false, false);
                }
            }
            catch (Exception)
            {
                BaseMM.notice.ShowTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260212), false, false);
            }
            return true;
        }

        if (strTxt.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260230)))
        {
            RecordButtonBehaviourIos ios = new RecordButtonBehaviourIos();
            BaseMM.notice.ShowTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260250), false, false);
            ios.ResetAudioDevice();
            BaseMM.notice.ShowTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260268), false, false);
            return true;
        }

        if (strTxt.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260290)))
        {
            RecordButtonBehaviourIos ios = new RecordButtonBehaviourIos();
            BaseMM.notice.ShowTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260310), false, false);
            ios.RecorderStop();
            return true;
        }

        if (strTxt.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260328)))
        {
            RecordButtonBehaviourIos ios = new RecordButtonBehaviourIos();
            BaseMM.notice.ShowTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260348) + ios.IsMicrophoneRecording(), false, false);
            return true;
        }

        // Unlike the other commands, this one needs an exact match.
        if (strTxt == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260368))
        {
            byte[] buffer7 = new byte[0x400];
            // Fills each slot with num5 + 10 cast to a byte, so values run 10 to 255, wrap to 0 at
            // index 246, and end at 9 at index 1023.
            for (int num5 = 0; num5 < 0x400; num5++)
            {
                buffer7[num5] = (byte) (num5 + 10);
            }
            byte[] buffer6 = ZipUtils.DecompressFast(buffer7);
            if (null != buffer6)
            {
                // Reads the first three bytes, so this branch needs a result at least three bytes
                // long.
                BaseMM.notice.ShowTip(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260450), buffer6[0], buffer6[1], buffer6[2]), false, false);
            }
            else
            {
                BaseMM.notice.ShowTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260382), false, false);
            }

            // Refills buffer7 so the second routine starts from the same pattern even if the first
            // call wrote into it.
            for (int num5 = 0; num5 < 0x400; num5++)
            {
                buffer7[num5] = (byte) (num5 + 10);
            }
            byte[] buffer8 = DecompressFastX(buffer7);
            if (null != buffer8)
            {
                BaseMM.notice.ShowTip(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260604), buffer8[0], buffer8[1], buffer8[2]), false, false);
            }
            else
            {
                BaseMM.notice.ShowTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(260534), false, false);
            }

            byte[] buffer5 = new byte[0x400];
            for (int num5 = 0; num5 < 0x400; num5++)
            {
                buffer5[num5] = (byte) (num5 + 10);
            }
            // Encrypt changes buffer5 in place and its return value is ignored. The assertions
            // then require DecompressFastX to have left buffer7 holding exactly the bytes Encrypt
            // produces from the same pattern.
            Encrypt(buffer5);
            for (int num5 = 0; num5 < 0x400; num5++)
            {
                PBAssert.AssertTrue(buffer7[num5] == buffer5[num5]);
            }
            return true;
        }

        // The text is not a command, so the caller gets false.
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveChatTxtInput()
    {
        // Records the text only while the panel is visible and the input control exists; otherwise
        // the previously saved text is kept.
        if (IsShow && null != m_chat_txt)
        {
            this.m_strLastMsgBeforeClose = mygui_ext.GetText(this.m_chat_txt);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void onPlayVoiceBegin(string voice_id)
    {
        // Without a list or a focused message there is nothing to switch, so the current playing
        // marker is left as it is.
        if (null == m_chat_list_control || null == m_current_focus_chatmsg)
        {
            return;
        }

        // Redraws the row of the message that was playing before, if it is still in the list.
        GameObject item = m_chat_list_control.FindItemByData(m_current_chatmsgPlaying);
        if (null != item)
        {
            updateChatMsgItem(item, m_current_chatmsgPlaying);
        }
        // Clears the marker before the lookup, so if the focused row is missing, no message is
        // marked as playing.
        m_current_chatmsgPlaying = null;

        item = m_chat_list_control.FindItemByData(m_current_focus_chatmsg);
        if (null == item)
        {
            return;
        }
        updateChatMsgItem(item, m_current_focus_chatmsg);
        // The focused message becomes the playing one after its row is redrawn.
        m_current_chatmsgPlaying = m_current_focus_chatmsg;
    }
}
