/*
 * Keeps the last old-player info packet from the server, clears it on restart, sends activation
 * codes, and raises EventUpdate when info arrives.
 */
using System;

class OldPlayerModel : Model
{
    public OldPlayerControl control;
    public PackOldPlayer.B2C_OLD_PLAYER_GET Info;
    
    public event System.Action EventUpdate;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OLD_PLAYER_GET, RecvInfo, typeof(PackOldPlayer.B2C_OLD_PLAYER_GET));
    }

    public override void OnRestart()
    {
        Info = null;
    }

    public void Active(string act_code)
    {
        PackOldPlayer.C2B_OLD_PLAYER_WRITE_CODE p = new PackOldPlayer.C2B_OLD_PLAYER_WRITE_CODE();
        p.invitor_code = act_code;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OLD_PLAYER_WRITE_CODE, p);

    }

    void RecvInfo(object obj)
    {
        var ret = obj as PackOldPlayer.B2C_OLD_PLAYER_GET;

        // The as-cast leaves Info null for an object of another type, which the panel treats as
        // not activated.
        Info = ret;

        if (EventUpdate == null)
            return;
        EventUpdate();
    }
}
