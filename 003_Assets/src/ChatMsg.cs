/*
 * Holds one chat message as public fields: its type and text, sender and receiver details, read
 * and invite flags, and hongbao values, with Clone producing a copy.
 */
using System;
using System.Runtime.CompilerServices;

public class ChatMsg : ICloneable
{
    public int iChatType;
    public string strContent;
    public string strRcvDT;
    public string strFromSvr;
    public ulong sender_gcid;
    public string sender_nick;
    public int sender_vip;
    public bool sender_is_gm;
    public int sender_prof;
    public int sender_gender;
    public int sender_head_id;
    public int sender_head_frame_id;
    public string sender_unique_key;
    public ulong recv_gcid;
    public string recv_nick;
    public int recv_vip;
    public int recv_is_gm;
    public int recv_prof;
    public int recv_gender;
    public int recv_head_id;
    public int recv_head_frame_id;
    public int chat_timestamp;
    public string recv_unique_key;
    public bool bGangCmd;
    public bool bIsTeamInvite;
    /// <summary>
    /// These are nullable, so an online state can be left unset instead of being false.
    /// </summary>
    public bool? sender_is_online;
    public bool? recv_is_online;
    public string voice_id;
    public bool bNotRead;
    public int oldtype;
    public bool m_islocal;
    public int m_ignore;
    public int hongbao_id;
    public int hongbao_gold;
    public int hongbao_expire_sec;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public object Clone()
    {
        // MemberwiseClone copies every field, and all fields are value types, nullable values or
        // strings, so the copy shares no mutable state.
        return this.MemberwiseClone();
    }
}
