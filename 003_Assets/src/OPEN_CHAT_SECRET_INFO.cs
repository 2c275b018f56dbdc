
/// <summary>
/// Plain mutable holder of an id, key, nickname and integer profile fields, without logic.
/// </summary>
public class OPEN_CHAT_SECRET_INFO
{
    public ulong gcid;
    public string unique_key;
    public string nick;
    public int vip;
    public int gender;
    public int prof;
    public int head_id;
    public int head_frame_id;
}
