/*
 * Holds the last main message from the server and sends the request. OnAppInit registers two
 * opcode handlers. The main message replaces _jicheng and raises OnRecvMain. The request reply
 * clears _jicheng and raises OnRecvJicheng.
 */
using PackAreaJiCheng;
using System;
using UnityEngine;

public class JichengModel : Model
{
    public PackAreaJiCheng.M2C_AREA_JI_CHENG_MAIN _jicheng;

    public event Action OnRecvMain;
    public event Action OnRecvJicheng;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_AREA_JI_CHENG_MAIN, RecvM2C_AREA_JI_CHENG_MAIN, typeof(M2C_AREA_JI_CHENG_MAIN));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_AREA_JI_CHENG_JICHENG, RecvM2C_AREA_JI_CHENG_JICHENG, typeof(M2C_AREA_JI_CHENG_JICHENG));
    }

    public override void OnRestart()
    {
        _jicheng = null;
    }

    public void SendC2M_AREA_JI_CHENG_JICHENG()
    {
        // The request carries no fields; only the opcode matters.
        C2M_AREA_JI_CHENG_JICHENG data = new C2M_AREA_JI_CHENG_JICHENG();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_AREA_JI_CHENG_JICHENG, data);
    }

    void RecvM2C_AREA_JI_CHENG_MAIN(object obj)
    {
        M2C_AREA_JI_CHENG_MAIN data = (M2C_AREA_JI_CHENG_MAIN)obj;
        _jicheng = data;
        if (OnRecvMain != null)
        {
            OnRecvMain();
        }
    }

    void RecvM2C_AREA_JI_CHENG_JICHENG(object obj)
    {
        // The reply's content is ignored. Clearing the stored data means a fresh main message is
        // needed before the panel can be shown again.
        _jicheng = null;
        if (OnRecvJicheng != null)
        {
            OnRecvJicheng();
        }
    }
}
