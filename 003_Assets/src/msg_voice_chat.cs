// 语音消息 msg_voice_chat: voice_rt is what a voice is for (VOICE_DATA_INFO.vrt, sent to the server as a byte).
// Values not fixed by the code.
public static class msg_voice_chat
{
    public enum voice_rt
    {
        eRoomID = 0,    // 世界 (world chat)
        eGang = 1,      // 帮派
        pkAll = 3,      // 全部 (pk all); distinct from the 2 GlobalCharmControl passes
    }
}
