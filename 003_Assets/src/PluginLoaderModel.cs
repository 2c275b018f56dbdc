using System;
using System.Collections;
using System.Threading;

/// <summary>
/// Tracks the character login handshake. SendLogin sets state to SendLogin. The server's
/// character-base reply is only accepted in that state. It then moves state to Logined and fills
/// login_ch.
/// </summary>
internal class PluginLoaderModel : Model
{
    public PluginLoaderControl control;

    public PluginState state;

    public entity.Character login_ch;
    private Action onLoginEvent;
    public bool logout_ok;

    /// <summary>
    /// Each accessor takes a snapshot of the delegate and builds the combined or reduced delegate
    /// from it. It stores the result only if the field still holds that snapshot, and retries
    /// otherwise, so concurrent subscribes and unsubscribes are not lost.
    /// </summary>
    public event Action OnLoginEvent
    {
        add
        {
            Action action = this.onLoginEvent;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Combine(action2, value);
                action = Interlocked.CompareExchange<Action>(ref this.onLoginEvent, value2, action2);
            }
            while (action != action2);
        }
        remove
        {
            Action action = this.onLoginEvent;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Remove(action2, value);
                action = Interlocked.CompareExchange<Action>(ref this.onLoginEvent, value2, action2);
            }
            while (action != action2);
        }
    }

    /// <summary>
    /// The protobuf handlers are registered with their message type, so RecvCharacterBase and
    /// RecvCheckVer receive an already-typed object to cast. RecvLogout gets the JSON ok flag and
    /// hashtable instead.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHARACTER_GET_CHARACTER_BASE, new OpcodeMap.NetPackProbufCallback(this.RecvCharacterBase), typeof(PackCharacter.M2C_CHARACTER_GET_CHARACTER_BASE));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHARACTER_LOGOUT, new OpcodeMap.NetPackJsonCallback(this.RecvLogout));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHECK_PROTO_VER, new OpcodeMap.NetPackProbufCallback(this.RecvCheckVer), typeof(PackCommon.B2C_CHECK_PROTO_VER));
    }

    /// <summary>
    /// login_ch is cleared so the previous character is not readable until the new base reply
    /// arrives. The scene id is sent under the "session_key" key.
    /// </summary>
    public void SendLogin(long gcid, int login_scene_id)
    {
        this.state = PluginState.SendLogin;
        this.login_ch = null;
        Hashtable hashtable = new Hashtable();
        hashtable.Add("gcid", gcid);
        hashtable.Add("mode", 0);
        hashtable.Add("session_key", login_scene_id);
        PluginApp.network.SendPacket(OpCodes_C2S.C2B_CHARACTER_CHARACTER_LOGIN, hashtable);
    }

    private void RecvCharacterBase(object obj)
    {
        // A reply that arrives with no pending login, including a second reply after Logined, is
        // logged and ignored, and login_ch stays as it was.
        if (this.state != PluginState.SendLogin)
        {
            Log.LogError("out of expection login state: {0}", new object[]
            {
                this.state
            });
            return;
        }
        // The version check goes out before the reply is processed. Its answer is handled
        // separately by RecvCheckVer.
        this.SendReqCheckVer();
        PackCharacter.M2C_CHARACTER_GET_CHARACTER_BASE m2C_CHARACTER_GET_CHARACTER_BASE = (PackCharacter.M2C_CHARACTER_GET_CHARACTER_BASE)obj;
        int hashCode = 0;
        Console.WriteLine("hash: {0}", hashCode);
        this.state = PluginState.Logined;
        this.login_ch = new entity.Character();
        // Protobuf fields are copied onto a fresh entity. effects_ex gets its own entity object,
        // filled by CopyEffectEx, only when the message carries one.
        this.login_ch = ConvertUtils.CopyProbufFields<PackCharacter.Character, entity.Character>(m2C_CHARACTER_GET_CHARACTER_BASE.ch, this.login_ch);
        if (m2C_CHARACTER_GET_CHARACTER_BASE.ch.effects_ex != null)
        {
            this.login_ch.effects_ex = new entity.EffectsEx();
            FightAttribFunc.CopyEffectEx(this.login_ch.effects_ex, m2C_CHARACTER_GET_CHARACTER_BASE.ch.effects_ex);
        }
        Log.LogInfo("角色最小攻击力:{0} 角色最大士攻击力:{1}", new object[]
        {
            this.login_ch.min_attack,
            this.login_ch.max_attack
        });
        byte? is_actived = m2C_CHARACTER_GET_CHARACTER_BASE.ch.is_actived;
        // Only an explicit 0 sends the activation request. A missing value or any nonzero value
        // sends nothing.
        if (is_actived != null && is_actived.Value == 0)
        {
            PluginApp.network.SendPacket(OpCodes_C2S.C2M_CHARACTER_ACTIVED);
        }
        KLCrashReport.AddCustomInfo("UserInfo", string.Format("gcid={0} nick={1}", this.login_ch.gcid, this.login_ch.nick), true);

        // For builds whose vercode is above the threshold, the SDK receives voucher_aid, player_id
        // and id joined by commas, e.g. "a,p,i".
        if (BuilderConfig.vercode > 1481091499)
        {
            App.sdk.CallSDKFunc("sdk_role_info", new object[]
            {
                string.Format("{0},{1},{2}", BaseMM.base_loader.model.server_proxy.voucher_aid, this.login_ch.player_id, this.login_ch.id)
            });
        }

        // The role and login-info models are updated before subscribers run, so handlers see the
        // new character there.
        PluginMM.role.model.SetInitRole(this.login_ch);
        BaseMM.login.model.AddCurLogininfo(this.login_ch.level, this.login_ch.prof, this.login_ch.gender);
        if (this.onLoginEvent != null)
        {
            this.onLoginEvent();
        }
    }

    public void SendLogout()
    {
        // logout_ok is reset so callers can poll for the acknowledgement. RecvLogout sets it true
        // whatever its ok flag says.
        this.logout_ok = false;
        PluginApp.network.SendPacket(OpCodes_C2S.C2B_CHARACTER_LOGOUT);
    }

    private void RecvLogout(bool ok, Hashtable ht)
    {
        this.logout_ok = true;
    }

    public void SendReqCheckVer()
    {
        // -1 marks the server protocol version as unknown until RecvCheckVer stores ServerVersion
        // from the reply.
        PluginApp.network.SERVER_PROTO_VER = -1;
        PackCommon.C2B_CHECK_PROTO_VER c2B_CHECK_PROTO_VER = new PackCommon.C2B_CHECK_PROTO_VER();
        c2B_CHECK_PROTO_VER.ClientVersion = 2016030101;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHECK_PROTO_VER, c2B_CHECK_PROTO_VER);
    }

    private void RecvCheckVer(object obj)
    {
        PackCommon.B2C_CHECK_PROTO_VER b2C_CHECK_PROTO_VER = (PackCommon.B2C_CHECK_PROTO_VER)obj;
        PluginApp.network.SERVER_PROTO_VER = b2C_CHECK_PROTO_VER.ServerVersion;
    }
}
