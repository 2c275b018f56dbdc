/*
 * Client-side state and messaging for a temple task activity. OnAppInit attaches a handler to
 * OpcodeMap for each server packet type. NPC and task info packets replace the cached NpcDict,
 * TaskDict, TaskList, TeamAoiIds and EndTime, and then raise EventNpcUpdate or EventTaskUpdate so
 * listeners can read the new values. Time-out and finished-task packets are stored in
 * TimeOutResult and TaskSimpleInfo before their events fire. The public request methods only build
 * a packet and send it through PluginApp.network. ClearData, run on restart, resets every cached
 * field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using PackLoverTemple;

class LoveTaskModel : Model
{
    public LoveTaskControl control;

    public event Action EventNpcUpdate;
    public event Action EventTaskUpdate;
    public event Action EventTimeOut;
    public event Action EventTaskSimpleInfo;

    /// <summary>
    /// Keyed by npc_id and rebuilt from scratch by each NPC info packet; if two NPCs share an id,
    /// the later one in the packet wins.
    /// </summary>
    Dictionary<int, task_npc> _npc_dict = new Dictionary<int, task_npc>();

    /// <summary>
    /// Null until the first task info packet arrives and again after ClearData, so readers of
    /// TaskList must handle null.
    /// </summary>
    List<ch_task> _task_list;
    /// <summary>
    /// Keyed by task_id and always rebuilt from _task_list, so both describe the same task set.
    /// </summary>
    public Dictionary<int, ch_task> TaskDict = new Dictionary<int, ch_task>();
    /// <summary>
    /// Taken as-is from the task info packet's aoi_ids; null before that packet arrives and after
    /// ClearData.
    /// </summary>
    List<int> _team_aoi_ids;

    public PKM2C_LOVER_TEMPLE_FIN_TASK_UPDATE TaskSimpleInfo;

    public PKM2C_LOVE_TEMPLE_TIME_OUT TimeOutResult;

    public int EndTime;

    public Dictionary<int, task_npc> NpcDict
    {
        get
        {
            return _npc_dict;
        }
    }

    public List<int> TeamAoiIds
    {
        get
        {
            return _team_aoi_ids;
        }
    }

    public List<ch_task> TaskList
    {
        get
        {
            return _task_list;
        }
    }
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PKM2C_LOVE_TEMPLE_NPC_INFO), ON_PKM2C_LOVE_TEMPLE_NPC_INFO);
        OpcodeMap.AddCallback(typeof(PKM2C_LOVE_TEMPLE_TASK_INFO), ON_PKM2C_LOVE_TEMPLE_TASK_INFO);
        OpcodeMap.AddCallback(typeof(PKM2C_LOVE_TEMPLE_ACCEPT), ON_PKM2C_LOVE_TEMPLE_ACCEPT);
        OpcodeMap.AddCallback(typeof(PKM2C_LOVE_TEMPLE_FINISH), ON_PKM2C_LOVE_TEMPLE_FINISH);
        OpcodeMap.AddCallback(typeof(PKM2C_LOVE_TEMPLE_GIVE_UP), ON_PKM2C_LOVE_TEMPLE_GIVE_UP);
        OpcodeMap.AddCallback(typeof(PKM2C_LOVE_TEMPLE_WABAO_START), ON_PKM2C_LOVE_TEMPLE_WABAO_START);
        OpcodeMap.AddCallback(typeof(PKM2C_LOVE_TEMPLE_CAIJI_START), ON_PKM2C_LOVE_TEMPLE_CAIJI_START);
        OpcodeMap.AddCallback(typeof(PKM2C_LOVE_TEMPLE_WABAO_FIN), ON_PKM2C_LOVE_TEMPLE_WABAO_FIN);
        OpcodeMap.AddCallback(typeof(PKM2C_LOVE_TEMPLE_CAIJI_FIN), ON_PKM2C_LOVE_TEMPLE_CAIJI_FIN);
        OpcodeMap.AddCallback(typeof(PKM2C_LOVE_TEMPLE_TIME_OUT), ON_PKM2C_LOVE_TEMPLE_TIME_OUT);
        OpcodeMap.AddCallback(typeof(PKM2C_LOVER_TEMPLE_FIN_TASK_UPDATE), ON_PKM2C_LOVER_TEMPLE_FIN_TASK_UPDATE);
    }

    public override void OnRestart()
    {
        ClearData();
    }

    /// <summary>
    /// The dictionaries are cleared in place rather than replaced, so references obtained earlier
    /// through NpcDict or TaskDict stay the same objects and just become empty.
    /// </summary>
    public void ClearData()
    {
        _npc_dict.Clear();
        TaskDict.Clear();
        _team_aoi_ids = null;
        _task_list = null;
        EndTime = 0;
        TimeOutResult = null;
        TaskSimpleInfo = null;
    }

    void ON_PKM2C_LOVE_TEMPLE_NPC_INFO(object obj)
    {
        PKM2C_LOVE_TEMPLE_NPC_INFO rev = (PKM2C_LOVE_TEMPLE_NPC_INFO)obj;
        // Clearing first drops NPCs that are absent from the new packet instead of merging them
        // with old entries.
        _npc_dict.Clear();
        foreach (task_npc npc in rev.task_npcs)
            _npc_dict[npc.npc_id] = npc;
        if (EventNpcUpdate != null) EventNpcUpdate();
    }


    void ON_PKM2C_LOVE_TEMPLE_TASK_INFO(object obj)
    {
        PKM2C_LOVE_TEMPLE_TASK_INFO rev = (PKM2C_LOVE_TEMPLE_TASK_INFO)obj;
        _task_list = rev.tasks;
        TaskDict.Clear();
        // A packet without tasks leaves TaskDict empty and TaskList null, but aoi_ids and end_time
        // are still applied.
        if (_task_list != null)
        {
            foreach (ch_task t in _task_list)
                TaskDict[t.task_id] = t;
        }
        _team_aoi_ids = rev.aoi_ids;
        EndTime = (int)rev.end_time;
        // Fires only after every field is updated, so handlers see the list, dictionary, ids and
        // end time from the same packet.
        if (EventTaskUpdate != null) EventTaskUpdate();
    }

    /// <summary>
    /// Only sends the request; local task state changes only when a later task info packet is
    /// handled.
    /// </summary>
    public void AccpetTask(int id)
    {
        C2PKM_LOVE_TEMPLE_ACCEPT data = new C2PKM_LOVE_TEMPLE_ACCEPT();
        data.task_id = id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_LOVE_TEMPLE_ACCEPT, data);
    }
    void ON_PKM2C_LOVE_TEMPLE_ACCEPT(object obj)
    {
    }

    public void FinishTask(int id)
    {
        C2PKM_LOVE_TEMPLE_FINISH data = new C2PKM_LOVE_TEMPLE_FINISH();
        data.task_id = id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_LOVE_TEMPLE_FINISH, data);
    }
    void ON_PKM2C_LOVE_TEMPLE_FINISH(object obj)
    {
        PKM2C_LOVE_TEMPLE_FINISH rev = (PKM2C_LOVE_TEMPLE_FINISH)obj;
        ch_task task = rev.task;
        // Only the UI effect is played; the cached task collections are not touched by this reply.
        PluginMM.mainui.PlayEffect("fx_ui/UIFX/UI_XinfuFin", 0);
    }

    public void GiveupTask(int id)
    {
        C2PKM_LOVE_TEMPLE_GIVE_UP data = new C2PKM_LOVE_TEMPLE_GIVE_UP();
        data.task_id = id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_LOVE_TEMPLE_GIVE_UP, data);
    }
    void ON_PKM2C_LOVE_TEMPLE_GIVE_UP(object obj)
    {
    }

    //亲密探宝
    public void Dig(int status, int task_id)
    {
        C2PKM_LOVE_TEMPLE_WABAO_START data = new C2PKM_LOVE_TEMPLE_WABAO_START();
        data.status = status;
        data.task_id = task_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_LOVE_TEMPLE_WABAO_START, data);
    }

    void ON_PKM2C_LOVE_TEMPLE_WABAO_START(object obj)
    {

    }

    //缘分采集
    void ON_PKM2C_LOVE_TEMPLE_CAIJI_START(object obj)
    {

    }

    void ON_PKM2C_LOVE_TEMPLE_CAIJI_FIN(object obj)
    {
        PKM2C_LOVE_TEMPLE_CAIJI_FIN rev = (PKM2C_LOVE_TEMPLE_CAIJI_FIN)obj;
        // The gather entry's nick is looked up by the caiji_id the server echoes back and is
        // substituted into the localized tip.
        string name = DB.GatherBaseMap[rev.caiji_id].nick;
        BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(689946), name), false, false);
    }

    void ON_PKM2C_LOVE_TEMPLE_WABAO_FIN(object obj)
    {
        PKM2C_LOVE_TEMPLE_WABAO_FIN rev = (PKM2C_LOVE_TEMPLE_WABAO_FIN)obj;
        int isSu = rev.status;
        if (isSu == 1)
        {
            BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(689992)), false, false);
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(689992)), false, false);
        }
        // The effect plays after the tip whatever status the server returned.
        PluginMM.mainui.PlayEffect("fx_ui/FX_UI/UIFX/UI_XinFu_BaoZang", 0f);
    }

    public void FinishDig(int status, int task_id)
    {
        C2PKM_LOVE_TEMPLE_WABAO_FIN data = new C2PKM_LOVE_TEMPLE_WABAO_FIN();
        data.status = status;
        data.task_id = task_id;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_LOVE_TEMPLE_WABAO_FIN, data);
    }

    //亲密采集
    public void Collect(int caiji_id)
    {
        C2PKM_LOVE_TEMPLE_CAIJI_START data = new C2PKM_LOVE_TEMPLE_CAIJI_START();
        data.caiji_id = caiji_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_LOVE_TEMPLE_CAIJI_START, data);
    }

    public void FinishCollect(int caiji_id, int task_id)
    {
        C2PKM_LOVE_TEMPLE_CAIJI_FIN data = new C2PKM_LOVE_TEMPLE_CAIJI_FIN();
        data.caiji_id = caiji_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_LOVE_TEMPLE_CAIJI_FIN, data);
    }

    // 时间结束
    void ON_PKM2C_LOVE_TEMPLE_TIME_OUT(object obj)
    {
        PKM2C_LOVE_TEMPLE_TIME_OUT rev = (PKM2C_LOVE_TEMPLE_TIME_OUT)obj;
        // Stored before the event is raised so that subscribers, and later readers, can fetch the
        // result from TimeOutResult.
        TimeOutResult = rev;
        if (EventTimeOut != null) EventTimeOut();
    }

    void ON_PKM2C_LOVER_TEMPLE_FIN_TASK_UPDATE(object obj)
    {
        PKM2C_LOVER_TEMPLE_FIN_TASK_UPDATE proto = (PKM2C_LOVER_TEMPLE_FIN_TASK_UPDATE)obj;
        TaskSimpleInfo = proto;
        // With no subscriber the packet is still kept in TaskSimpleInfo, so a UI opened later can
        // read it.
        if (EventTaskSimpleInfo == null) return;
        EventTaskSimpleInfo();
    }
}
