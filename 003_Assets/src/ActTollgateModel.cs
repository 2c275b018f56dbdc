/*
 * Client-side model for activity stages. At app init it registers handlers for four server
 * messages, and it provides send methods for the main, entry and finish requests. Each handler
 * casts the untyped packet to its expected type and stores any state it keeps. It then raises the
 * matching event only if something has subscribed. Events are not replayed, so listeners must
 * subscribe before the reply arrives, but the cached fields can be read at any later time.
 */
using System;
using UnityEngine;
using PackActTollgate;

public class ActTollgateModel : Model
{
    /// <summary>
    /// Holds the latest activity packet, replaced whole on each receipt; it is null until the first
    /// one arrives.
    /// </summary>
    public PackActTollgate.M2C_ACT_TOLLGATE_ACT _act_tollgate_info;
    public PackActTollgate.M2C_ACT_TOLLGATE_MAIN _act_tollgate_main;

    public int cur_scene_id = 0;
    public long enter_tollgte_mtime = 0;
    public event Action OnRecvActTollgate;
    public event Action OnRecvActTollgateMain;
    public event Action<int> OnRecvEntry;         //请求进入关卡
    public event Action<int> OnRecvFinish;        //通知活动完成

    public override void OnAppInit()
    {
        // Each opcode is registered together with its packet type, and the handler later casts to
        // that type.
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_ACT_TOLLGATE_FINISH, new OpcodeMap.NetPackProbufCallback(RecvM2C_ACT_TOLLGATE_FINISH), typeof(M2C_ACT_TOLLGATE_FINISH));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_ACT_TOLLGATE_ACT, new OpcodeMap.NetPackProbufCallback(RecvM2C_ACT_TOLLGATE_ACT), typeof(M2C_ACT_TOLLGATE_ACT));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_ACT_TOLLGATE_MAIN, new OpcodeMap.NetPackProbufCallback(RecvM2C_ACT_TOLLGATE_MAIN), typeof(M2C_ACT_TOLLGATE_MAIN));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_ACT_TOLLGATE_ENTRY, new OpcodeMap.NetPackProbufCallback(RecvM2C_ACT_TOLLGATE_ENTRY), typeof(M2C_ACT_TOLLGATE_ENTRY));
    }

    public override void OnRestart()
    {

    }

    private void RecvM2C_ACT_TOLLGATE_ACT(object obj)
    {
        M2C_ACT_TOLLGATE_ACT proto = (M2C_ACT_TOLLGATE_ACT)obj;
        _act_tollgate_info = proto;
        // Raising an event that has no subscribers would throw a NullReferenceException, so it
        // returns early instead.
        if (OnRecvActTollgate == null)
        {
            return;
        }
        OnRecvActTollgate();
    }

    public void SendC2M_ACT_TOLLGATE_MAIN()
    {
        C2M_ACT_TOLLGATE_MAIN proto = new C2M_ACT_TOLLGATE_MAIN();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ACT_TOLLGATE_MAIN, proto);
    }

    private void RecvM2C_ACT_TOLLGATE_MAIN(object obj)
    {
        M2C_ACT_TOLLGATE_MAIN proto = (M2C_ACT_TOLLGATE_MAIN)obj;
        _act_tollgate_main = proto;
        if (OnRecvActTollgateMain == null)
        {
            return;
        }
        OnRecvActTollgateMain();
    }

    public void SendC2M_ACT_TOLLGATE_ENTRY(int scene_id)
    {
        C2M_ACT_TOLLGATE_ENTRY proto = new C2M_ACT_TOLLGATE_ENTRY();
        proto.scene_id = scene_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ACT_TOLLGATE_ENTRY, proto);
    }

    private void RecvM2C_ACT_TOLLGATE_ENTRY(object obj)
    {
        M2C_ACT_TOLLGATE_ENTRY proto = (M2C_ACT_TOLLGATE_ENTRY)obj;
        // Stored before notifying, so subscribers and later readers of cur_scene_id see the same
        // value.
        cur_scene_id = proto.scene_id;
        if (OnRecvEntry == null)
        {
            return;
        }
        OnRecvEntry(cur_scene_id);
    }

    public void SendC2M_ACT_TOLLGATE_FINISH(int scene_id)
    {
        C2M_ACT_TOLLGATE_FINISH proto = new C2M_ACT_TOLLGATE_FINISH();
        proto.scene_id = scene_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ACT_TOLLGATE_FINISH, proto);
    }

    private void RecvM2C_ACT_TOLLGATE_FINISH(object obj)
    {
        // Nothing is cached here; the scene id is forwarded straight from the packet, not taken
        // from cur_scene_id.
        M2C_ACT_TOLLGATE_FINISH proto = (M2C_ACT_TOLLGATE_FINISH)obj;
        if (OnRecvFinish == null)
        {
            return;
        }
        OnRecvFinish(proto.scene_id);
    }
}
