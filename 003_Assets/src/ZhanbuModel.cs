/*
 * Keeps the client's copy of this feature's server state and exchanges its messages. OnAppInit
 * registers the info reply handler, which stores the reply and notifies listeners; the two send
 * methods issue info and begin requests.
 */
using System;
using UnityEngine;

public class ZhanbuModel : Model
{
    public int _zhanbuid;
    public bool _isexpire;
    public bool _canzhanbu;
    public event Action OnReceiveZhanbuInfo;
    public override void OnAppInit()
    {
        // The registered message type must match the cast in ReceiveZhanbuInfo.
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_ZHANBU_INFO, ReceiveZhanbuInfo, typeof(PackZhanBu.M2C_ZHANBU_INFO));
    }

    public void ReceiveZhanbuInfo(object obj)
    {
        PackZhanBu.M2C_ZHANBU_INFO msg = (PackZhanBu.M2C_ZHANBU_INFO)obj;

        Log.LogInfo(string.Concat(new object[] { "ReceiveZhanbuInfo 1111111=", msg.zhan_bu_id, ", 222222=", msg.is_expire, ",333=", msg.can_zhan_bu }));

        // An expired reply stores id 0, not the server value: id 5 with is_expire true leaves
        // _zhanbuid at 0.
        if (msg.is_expire)
            _zhanbuid = 0;
        else
            _zhanbuid = (int)msg.zhan_bu_id;

        _isexpire = msg.is_expire;
        _canzhanbu = msg.can_zhan_bu;

        Log.LogInfo(string.Concat(new object[] { "ReceiveZhanbuInfo 1111111=", _zhanbuid, ", 222222=", _isexpire, ",333=", _canzhanbu }));
        // Listeners run only after all three fields are updated.
        if (OnReceiveZhanbuInfo != null)
            OnReceiveZhanbuInfo();

    }

    public void SendGetZhanbuInfo()
    {
        PackZhanBu.C2M_ZHANBU_INFO msg = new PackZhanBu.C2M_ZHANBU_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ZHANBU_INFO, msg);
    }
    public void SendClickZhanbu()
    {
        PackZhanBu.C2M_ZHANBU_BEGIN msg = new PackZhanBu.C2M_ZHANBU_BEGIN();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ZHANBU_BEGIN, msg);
    }
}
