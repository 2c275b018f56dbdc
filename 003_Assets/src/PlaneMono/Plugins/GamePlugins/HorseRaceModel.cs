/*
 * Keeps the client-side copy of horse race state and wraps its network traffic. Public request
 * methods send small C2B packets. The B2C handlers registered in OnAppInit store each reply in a
 * field and raise the matching event so views can redraw. An update push is answered by requesting
 * the main info again, so race state always comes from a B2C_HORSE_RACE_MAIN reply. OnRestart
 * drops all cached replies.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class HorseRaceModel : Model
{
    public HorseRaceControl control;
    public Action EventRaceInfoUpdate;
    public Action EventHistoryUpdate;
    public Action EventTopListUpdate;
    public PackHorseRace.B2C_HORSE_RACE_MAIN HorseRaceInfo;
    public PackHorseRace.B2C_HORSE_RACE_RESULT_HISTORY RaceHistory;
    public PackHorseRace.B2C_HORSE_RACE_TOPLIST RaceTopList;

    /// <summary>
    /// Lookup from horse_id to the horse info in the current HorseRaceInfo. It is rebuilt on each
    /// main reply, and a repeated id keeps its last entry.
    /// </summary>
    private Dictionary<int, PackHorseRace.HorseRaceHorseInfo> _horse_dict = new Dictionary<int, PackHorseRace.HorseRaceHorseInfo>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        // Each reply type is tied to its handler here, so this must run before the matching
        // requests are sent.
        OpcodeMap.AddCallback(typeof(PackHorseRace.B2C_HORSE_RACE_ENTRY), new OpcodeMap.NetPackProbufCallback(this.ON_B2C_HORSE_RACE_ENTRY));
        OpcodeMap.AddCallback(typeof(PackHorseRace.B2C_HORSE_RACE_MAIN), new OpcodeMap.NetPackProbufCallback(this.ON_B2C_HORSE_RACE_MAIN));
        OpcodeMap.AddCallback(typeof(PackHorseRace.B2C_HORSE_RACE_BET), new OpcodeMap.NetPackProbufCallback(this.ON_B2C_HORSE_RACE_BET));
        OpcodeMap.AddCallback(typeof(PackHorseRace.B2C_HORSE_RACE_UPDATE), new OpcodeMap.NetPackProbufCallback(this.ON_B2C_HORSE_RACE_UPDATE));
        OpcodeMap.AddCallback(typeof(PackHorseRace.B2C_HORSE_RACE_RESULT_HISTORY), new OpcodeMap.NetPackProbufCallback(this.ON_B2C_HORSE_RACE_RESULT_HISTORY));
        OpcodeMap.AddCallback(typeof(PackHorseRace.B2C_HORSE_RACE_TOPLIST), new OpcodeMap.NetPackProbufCallback(this.ON_B2C_HORSE_RACE_TOPLIST));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnRestart()
    {
        // Events keep their subscribers; only the cached replies are dropped, so readers see null
        // until the next replies arrive.
        _horse_dict.Clear();
        HorseRaceInfo = null;
        RaceHistory = null;
        RaceTopList = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ON_B2C_HORSE_RACE_UPDATE(object obj)
    {
        // The push payload is not read; a fresh main request is sent and ON_B2C_HORSE_RACE_MAIN
        // does the actual refresh.
        GetRaceInfo();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetRaceInfo()
    {
        var m = new PackHorseRace.C2B_HORSE_RACE_MAIN();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HORSE_RACE_MAIN, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ON_B2C_HORSE_RACE_MAIN(object obj)
    {
        var m = (PackHorseRace.B2C_HORSE_RACE_MAIN)obj;
        if (m.horses != null)
        {
            // Sorts ascending by order_by, e.g. 3,1,2 becomes 1,2,3; the prepare panel fills its
            // slots in this order.
            m.horses.Sort((a, b) => a.order_by - b.order_by);
        }
        HorseRaceInfo = m;
        // Cleared before refilling so horses from an earlier reply do not linger when the new list
        // is shorter or null.
        _horse_dict.Clear();
        if (m.horses != null)
        {
            foreach (var i in HorseRaceInfo.horses)
            {
                _horse_dict[i.horse_id] = i;
            }
        }

        // A delegate with no subscribers is null, hence the check before invoking.
        if (EventRaceInfoUpdate != null)
        {
            EventRaceInfoUpdate();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Xiazhu(int horse_id, int num)
    {
        var m = new PackHorseRace.C2B_HORSE_RACE_BET();
        // Takes the session from the last main reply, so GetRaceInfo must have been answered
        // first; HorseRaceInfo is dereferenced without a check.
        m.session_id = HorseRaceInfo.session_id;
        m.horse_id = horse_id;
        m.bet_num = num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HORSE_RACE_BET, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ON_B2C_HORSE_RACE_BET(object obj)
    {
        var m = (PackHorseRace.B2C_HORSE_RACE_BET)obj;
        // The reply's contents are not read; every bet reply shows the same localized tip.
        BaseMM.notice.ShowTip(Lang.GetString("683040"), false, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetHistory()
    {
        var m = new PackHorseRace.C2B_HORSE_RACE_RESULT_HISTORY();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HORSE_RACE_RESULT_HISTORY, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ON_B2C_HORSE_RACE_RESULT_HISTORY(object obj)
    {
        var m = (PackHorseRace.B2C_HORSE_RACE_RESULT_HISTORY)obj;
        // Replaces the whole history; nothing is merged with the previous reply.
        RaceHistory = m;
        if (EventHistoryUpdate != null)
        {
            EventHistoryUpdate();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetTopList()
    {
        var m = new PackHorseRace.C2B_HORSE_RACE_TOPLIST();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HORSE_RACE_TOPLIST, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ON_B2C_HORSE_RACE_TOPLIST(object obj)
    {
        var m = (PackHorseRace.B2C_HORSE_RACE_TOPLIST)obj;
        RaceTopList = m;
        if (EventTopListUpdate != null)
        {
            EventTopListUpdate();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Enter()
    {
        var m = new PackHorseRace.C2B_HORSE_RACE_ENTRY();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HORSE_RACE_ENTRY, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ON_B2C_HORSE_RACE_ENTRY(object obj)
    {
    }
}
