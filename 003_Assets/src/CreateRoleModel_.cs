/*
 * Holds the client state for creating a character. OnAppInit registers two server reply handlers,
 * SendGetNick and SendCreateRole send requests, and RecvGetNick and RecvCreateRole store the
 * replies and raise GetNickEvent or CreateRoleEvent. SendCreateRole clears the created_ fields
 * before sending, and RecvCreateRole sets created_ret on any reply. Callers can therefore watch
 * created_ret to know an answer came back, and check created_ch to see whether it succeeded.
 * Debug_SendCreateRole fills the same fields with fixed values and sends nothing over the network.
 */
using System;
using System.Collections;
class CreateRoleModel : Model
{
    public event Action GetNickEvent;

    public event Action CreateRoleEvent;

    /// <summary>
    /// 获取随机名字返回的角色昵称
    /// </summary>
    public string get_nick = null;

    public CreateRoleControl    control;

    public bool                 created_ret;
    public long                 created_gcid;
    public entity.Character     created_ch;
    public override void OnAppInit()
    {
        // These must be registered before any request is sent, so that the replies reach
        // RecvGetNick and RecvCreateRole.
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHARACTER_GET_CHARACTER_NICK, RecvGetNick);
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHARACTER_CREATE_NEW_CHARACTER, RecvCreateRole);
    }
    /*******************************************************
     * 获取名字
     * *****************************************************/
    public void SendGetNick(int gender)
    {
        PluginApp.network.SendPacket(OpCodes_C2S.C2B_CHARACTER_GET_CHARACTER_NICK, "TUuSQDmMgZ", gender);
    }
    private void RecvGetNick(bool ok, Hashtable ht)
    {
        if (ok)
        {
            get_nick = (string)ht["nick"];
            Log.LogInfo("名字获得：{0}", get_nick);
        }
        else
        {
            // A failed reply keeps the previous get_nick and raises no event.
            return;
        }
        if (GetNickEvent != null) GetNickEvent();
    }
    /*******************************************************
     * 创建角色
     * *****************************************************/
    public void SendCreateRole(string nick, int picture, int gender, int prof, int hair_color, int cloth_color, int hairstyle)
    {
        Hashtable ht = new Hashtable();
        ht.Add("nick", nick);
        ht.Add("picture", picture);
        ht.Add("sex", gender);
        ht.Add("area", 0);
        ht.Add("profession", prof);

        ht.Add("hair_color", hair_color);
        // The cloth_color argument is sent under the key sink_color.
        ht.Add("sink_color", cloth_color);
        ht.Add("hairstyle", hairstyle);
        String device_id;
        device_id = UnityEngine.SystemInfo.deviceUniqueIdentifier;
        ht.Add("device_id", device_id);

        // Cleared before sending, so that an old result is not read as the answer to this request.
        this.created_ret = false;
        this.created_gcid = 0;
        this.created_ch = null;
        PluginApp.network.SendPacket(OpCodes_C2S.C2B_CHARACTER_CREATE_NEW_CHARACTER, ht);
    }
    private void RecvCreateRole(bool ok, Hashtable ht)
    {
        // This is set on failure too, so it only means a reply arrived; on failure created_gcid
        // stays 0 and created_ch stays null.
        this.created_ret = true;
        if (ok)
        {
            this.created_gcid = HashtableUtils.GetLong(ht, "gcid");
            this.created_ch = ConvertUtils.ChangeType4Hashtable<entity.Character>(ht["character"]);
            if (CreateRoleEvent != null) CreateRoleEvent();
        }
    }

    public void Debug_SendCreateRole()
    {
        this.created_ret = true;
        this.created_gcid = 1;

        this.created_ch = new entity.Character();
        // created_gcid was just set to 1, so the cast gives gcid 1.
        this.created_ch.gcid = (ulong)this.created_gcid;
        this.created_ch.nick = "昵称";
        this.created_ch.gender = 1;
        this.created_ch.hp = 1000;
        this.created_ch.max_hp = 1000;
        this.created_ch.min_attack = 1000;
        this.created_ch.max_attack = 1000;
        this.created_ch.defence_phy = 5000;
    }

}
