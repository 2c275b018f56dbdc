// 按事件名发出查看他人信息的请求 (EventDispatch 用)
public partial class OtherRoleModel
{
    public const string REQUEST_USER_PET_INFO = "REQUEST_USER_PET_INFO";     // data: uint[] { gcid, cpid }
    public const string REQUEST_FIGHT_PET_INFO = "REQUEST_FIGHT_PET_INFO";   // data: gcid
    public const string REQUEST_USER_EQUP_INFO = "REQUEST_USER_EQUP_INFO";   // data: uint[] { gcid, ch_equip_id, equip_id }

    public void dispatch(string event_name, object data)
    {
        uint[] args = data as uint[];
        switch (event_name)
        {
            case REQUEST_USER_PET_INFO:
                SendGetOtherChPet(args[0], (int)args[1]);
                break;
            case REQUEST_FIGHT_PET_INFO:
                RequestRoleInfo((ulong)data, true);
                break;
            case REQUEST_USER_EQUP_INFO:
                SendGetOtherChEquips(args[0], (int)args[1]);
                break;
        }
    }

    // 道具栏与强化随角色信息一起下发
    public void SendGetItemBar(ulong gcid, int order_by)
    {
        RequestRoleInfo(gcid, true);
    }

    public void SendGetItemStrong(ulong gcid, int order_by)
    {
        RequestRoleInfo(gcid, true);
    }
}
