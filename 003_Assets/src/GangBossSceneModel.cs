/*
 * Keeps the latest gang boss harm and finish messages from the network and notifies listeners
 * through events. OnAppInit registers both receive handlers; each one casts the payload, stores it
 * in its field, then raises its event, so subscribers read the stored field. OnRestart drops both
 * stored messages.
 */
using System;
using PackGangBoss;
using System.Runtime.CompilerServices;

class GangBossSceneModel : Model
{
    public M2C_GANG_BOSS_FINISH _finish_info;
    public M2C_GANG_BOSS_HARM _harm_info;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(M2C_GANG_BOSS_FINISH), new OpcodeMap.NetPackProbufCallback(RecvM2C_GANG_BOSS_FINISH));
        OpcodeMap.AddCallback(typeof(M2C_GANG_BOSS_HARM), new OpcodeMap.NetPackProbufCallback(RecvM2C_GANG_BOSS_HARM));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnRestart()
    {
        // After a restart both fields read null until new messages arrive.
        _harm_info = null;
        _finish_info = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Clear()
    {

    }

    public event Action OnReceiveHarm;
    public event Action OnReceiveFinish;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void RecvM2C_GANG_BOSS_HARM(object obj)
    {
        M2C_GANG_BOSS_HARM info;

        info = (M2C_GANG_BOSS_HARM)obj;
        // Stored before the event fires so subscribers can read _harm_info; the cast throws if
        // another type is passed.
        _harm_info = info;

        if (null != OnReceiveHarm)
        {
            OnReceiveHarm();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void RecvM2C_GANG_BOSS_FINISH(object obj)
    {
        M2C_GANG_BOSS_FINISH info;

        info = (M2C_GANG_BOSS_FINISH)obj;
        _finish_info = info;

        // An event with no subscribers is null, so invoking it unchecked would throw.
        if (null != OnReceiveFinish)
        {
            OnReceiveFinish();
        }
    }

    public event Action OnReceiveBossInfo;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2M_GANG_BOSS_FINISH()
    {
        // No fields are set, so the opcode alone identifies the request.
        C2M_GANG_BOSS_FINISH instance = new C2M_GANG_BOSS_FINISH();

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GANG_BOSS_FINISH, instance);
    }
}
