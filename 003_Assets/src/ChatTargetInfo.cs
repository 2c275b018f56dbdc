/// <summary>
/// Holds one chat partner's details as public fields; ToString formats some of them into text.
/// </summary>
public class ChatTargetInfo
{
    public ulong gcid;

    public string nick;

    public int vip;

    public bool is_online;

    public int iNotReadCount;

    public int prof;

    public int gender;

    public bool is_robot;

    public string unique_key;

    public bool is_special_gm;

    public int head_id;

    public int head_frame_id;

    public override string ToString()
    {
        // Only gcid, nick, vip, is_online and unique_key go into the format, so the other fields
        // never appear in the result.
        return string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(251912), new object[]
        {
            this.gcid,
            this.nick,
            this.vip,
            this.is_online,
            this.unique_key
        });
    }
}
