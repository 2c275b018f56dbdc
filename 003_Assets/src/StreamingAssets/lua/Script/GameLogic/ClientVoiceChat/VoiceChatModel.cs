/*
 * Handles the client side of voice chat: it requests the voice server's address, uploads recorded
 * clips, and fetches clips back for playback. OnAppInit registers three opcode callbacks and must
 * run before any reply can reach them. The server-info reply is turned into a VoiceChatServerInfo
 * and passed to `control`, so `control` must be set before that reply arrives. Each upload stores
 * its transcript in `m_strResultTxt`. The upload acknowledgement for the local role reads that
 * text back to raise the send-OK event. A fetched clip is saved to a file and then played.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using PackVoiceChat;

/// <summary>
/// Plain holder filled from the server-info reply and handed to the control.
/// </summary>
class VoiceChatServerInfo
{
    public string host;
    public string ip;
    public Int32 port;
}

class VoiceChatModel : Model 
{
    public VoiceChatControl control;
    /// <summary>
    /// Upload sequence number, raised before each send, so the first packet carries 1; default
    /// unchecked arithmetic wraps it to 0 after UInt32.MaxValue.
    /// </summary>
    private UInt32 m_voice_id;
    private byte[] m_voiceData;
    /// <summary>
    /// Transcript of the latest SendVoiceData call; if two uploads overlap, both acknowledgements
    /// report the later text.
    /// </summary>
    private string m_strResultTxt;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GET_VOICE_CHAT_SERVER_INFO, RecvGetVoiceChatServerInfo);
        // These two replies are registered with a message type, and their handlers cast the
        // received object to it.
        OpcodeMap.AddCallback(OpCodes_S2C.V2C_VOICE_CHAT_DATA, OnRcvVoiceChatData, typeof(V2C_VOICE_CHAT_DATA));
        OpcodeMap.AddCallback(OpCodes_S2C.V2C_GET_VOICE_CHAT_DATA, OnRcvGetVoiceChatData, typeof(V2C_GET_VOICE_CHAT_DATA));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendGetVoiceChatServerInfo()
    {
        PluginApp.network.SendPacket(OpCodes_C2S.C2B_GET_VOICE_CHAT_SERVER_INFO);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvGetVoiceChatServerInfo(bool ok, Hashtable ht)
    {
        // A failed reply is dropped without notifying the control.
        if (!ok)
            return;

        VoiceChatServerInfo info = new VoiceChatServerInfo();

        info.ip = HashtableUtils.GetString(ht, "server_ip");
        info.port = HashtableUtils.GetInt(ht, "server_port");
        info.host = HashtableUtils.GetString(ht, "host");

        control.OnGetVoiceChatServerInfo(info);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendVoiceData(int vrt, byte[] voiceData, UInt32 uSeconds, string strResultTxt)
    {
        m_strResultTxt = strResultTxt;

        // Only vrt 1 is gated by the chat-function check, and it returns silently; other values
        // skip the check.
        if (vrt == 1)
        {
            if (!PluginMM.chat_sys.model.IsChatFuncOpened(null))
            {
                return;
            }
        }

        // An empty clip shows a tip and is not sent, so the sequence number is not advanced.
        if (voiceData.Length <= 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString("chat_function_closed"));
            return;
        }

        //need modify if  bigger
        PBAssert.AssertTrue(voiceData.Length < 1023 * 1024);

        m_voice_id++;
        m_voiceData = voiceData;

        Log.LogInfo("voice data length {0}", voiceData.Length);

        C2V_VOICE_CHAT_DATA packet = new C2V_VOICE_CHAT_DATA();
        packet.seq = m_voice_id;
        packet.gcid = PluginMM.role.model.role.gcid;
        packet.voiceData = voiceData;
        packet.seconds = uSeconds;
        packet.vrt = (byte)vrt;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2V_VOICE_CHAT_DATA, packet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnRcvVoiceChatData(object obj)
    {
        V2C_VOICE_CHAT_DATA packet = (V2C_VOICE_CHAT_DATA)obj;

        // Acknowledgements carrying another role's gcid are ignored.
        if (PluginMM.role.model.role.gcid != packet.gcid)
            return;

        VOICE_DATA_INFO data = new VOICE_DATA_INFO();
        data.voice_id = packet.voice_id;
        // A missing vrt defaults to 1, matching OnRcvGetVoiceChatData.
        data.vrt = (packet.vrt.HasValue ? (int)packet.vrt.Value : 1);
        data.strResultTxt = m_strResultTxt;


        PluginMM.voice_chat.TriggerEvent_onVoiceDataSendOK(data);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnRcvGetVoiceChatData(object obj)
    {
        V2C_GET_VOICE_CHAT_DATA packet = (V2C_GET_VOICE_CHAT_DATA)obj;

        int vrt = (packet.vrt.HasValue ? (int)packet.vrt.Value : 1);

        Log.LogInfo("voice_id:{0}, vrt:{1}", packet.voice_id, vrt);

        // The clip is saved before playback is requested by the same voice_id.
        SaveVoiceDataFile(packet.voice_id, packet.voiceData);
        PluginMM.voice_chat.PlayLoalVoiceDataFile(vrt, packet.voice_id);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveVoiceDataFile(string voice_id, byte[] voiceData)
    {
        PluginMM.voice_chat.SaveVoiceDataFile(voice_id, voiceData);
    }
}
