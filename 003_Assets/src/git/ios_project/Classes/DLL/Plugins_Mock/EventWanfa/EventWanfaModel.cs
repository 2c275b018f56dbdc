/*
 * Sends three event requests to the server and registers a handler for each response opcode. Each
 * handler casts the payload and raises a matching event. The main and sub responses are also kept
 * in fields until OnRestart clears them. The entry response is not kept; only its sub id is passed
 * on to subscribers.
 */
using UnityEngine;
using System;

public class EventWanfaModel : Model 
{
    public PackEventWanfa.M2C_EVENT_WANFA_MAIN _main_info;
    public PackEventWanfa.M2C_EVENT_WANFA_SUB _wanfa_sub_info;
    public event Action OnRecvMainInfo;
    public event Action OnRecvWanfaSubInfo;
    public event Action<int> OnRecvSubEntry;

    public int cur_wanfa_id;
    public int cur_sub_wanfa;

    public override void OnAppInit()
    {
        // Each handler receives an object that is decoded as the type given here, so the casts in
        // the Recv methods must match these registrations.
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_EVENT_WANFA_MAIN, RecvM2C_EVENT_WANFA_MAIN, typeof(PackEventWanfa.M2C_EVENT_WANFA_MAIN));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_EVENT_WANFA_SUB, RecvM2C_EVENT_WANFA_SUB, typeof(PackEventWanfa.M2C_EVENT_WANFA_SUB));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_EVENT_WANFA_SUB_ENTRY, RecvM2C_EVENT_WANFA_SUB_ENTRY, typeof(PackEventWanfa.M2C_EVENT_WANFA_SUB_ENTRY));
    }

    public override void OnRestart()
    {
        // After this reset, EventWanfaControl.HasUndoEventWanfaForMain returns false until a new
        // main response arrives.
        _main_info = null;
        _wanfa_sub_info = null;
    }


    public void SendC2M_EVENT_WANFA_MAIN()
    {
        PackEventWanfa.C2M_EVENT_WANFA_MAIN pb = new PackEventWanfa.C2M_EVENT_WANFA_MAIN();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_EVENT_WANFA_MAIN, pb);  
    }

    void RecvM2C_EVENT_WANFA_MAIN(object obj)
    {
        // The field is set before the event fires, so subscribers can read the new data.
        _main_info = (PackEventWanfa.M2C_EVENT_WANFA_MAIN)(obj);
        if (OnRecvMainInfo != null)
        {
            OnRecvMainInfo();  
        }
    }

    public void SendC2M_EVENT_WANFA_SUB(int event_wanfa_id)
    {
        PackEventWanfa.C2M_EVENT_WANFA_SUB pb = new PackEventWanfa.C2M_EVENT_WANFA_SUB();
        pb.event_wanfa_id=event_wanfa_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_EVENT_WANFA_SUB, pb);  
    }

    void RecvM2C_EVENT_WANFA_SUB(object obj)
    {
        // The stored sub info replaces any earlier response; only the latest one is kept.
        _wanfa_sub_info = (PackEventWanfa.M2C_EVENT_WANFA_SUB)(obj);
        if (OnRecvWanfaSubInfo != null)
        {
            OnRecvWanfaSubInfo();
        }
    }

    public void SendC2M_EVENT_WANFA_SUB_ENTRY(int event_sub_id)
    {

        PackEventWanfa.C2M_EVENT_WANFA_SUB_ENTRY pb =new PackEventWanfa.C2M_EVENT_WANFA_SUB_ENTRY(); ;
        pb.event_sub_id=event_sub_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_EVENT_WANFA_SUB_ENTRY, pb);  
    }

    void RecvM2C_EVENT_WANFA_SUB_ENTRY(object obj)
    {
        PackEventWanfa.M2C_EVENT_WANFA_SUB_ENTRY pb = (PackEventWanfa.M2C_EVENT_WANFA_SUB_ENTRY)(obj);
        if (OnRecvSubEntry != null)
        {
            // Subscribers get only the sub id from the response; EventWanfaControl uses it to find
            // the scene to move to.
            OnRecvSubEntry(pb.event_sub_id);
        }
    }
}
