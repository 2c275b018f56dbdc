/*
 * Client-side state for a gang war. OnAppInit registers handlers for the server's gang war
 * packets. Each handler stores its packet in a public field, or turns it into map countdowns,
 * scene effects or a reward panel, then fires the matching event so listeners can refresh. Public
 * methods send the requests: war info, raid, Miaosha and boss trigger times. Handlers only run
 * once OnAppInit has registered them, and Clear resets the per-war fields but leaves WarInfo in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

class GangWarModel : Model
{
    public GangWarControl control;
    /// <summary>
    /// Backing delegate for EventWarInfoUpdate, invoked after a global info packet replaces
    /// WarInfo.
    /// </summary>
    Action _war_info_update;
    /// <summary>
    /// Shared by three handlers: goddess progress, invade progress and scene setup all fire this
    /// one event.
    /// </summary>
    Action _task_info_update;
    /// <summary>
    /// Backing delegate for EventResultUpdate, invoked after ResultInfo is replaced.
    /// </summary>
    Action _result_update;

    public event Action EventWarInfoUpdate
    {
        add
        {
            // Lock-free subscribe: read the current delegate, build the combined one, and swap it
            // in only if no other thread changed the field meanwhile; otherwise retry with the
            // fresh value. Combining with a null field just yields value.
            for (; ; )
            {
                Action callback = _war_info_update;
                Action newcallback = (Action)Delegate.Combine(callback, value);
                if (callback == Interlocked.CompareExchange(ref _war_info_update, newcallback, callback))
                {
                    break;
                }
            }
        }
        remove
        {
            // Same retry loop for unsubscribe; removing the last handler leaves the field null,
            // which the handlers' null checks rely on.
            for (; ; )
            {
                Action callback = _war_info_update;
                Action newcallback = (Action)Delegate.Remove(callback, value);
                if (callback == Interlocked.CompareExchange(ref _war_info_update, newcallback, callback))
                {
                    break;
                }
            }
        }
    }

    public event Action EventTaskInfoUpdate
    {
        add
        {
            for (; ; )
            {
                Action callback = _task_info_update;
                Action newcallback = (Action)Delegate.Combine(callback, value);
                if (callback == Interlocked.CompareExchange(ref _task_info_update, newcallback, callback))
                {
                    break;
                }
            }
        }
        remove
        {
            for (; ; )
            {
                Action callback = _task_info_update;
                Action newcallback = (Action)Delegate.Remove(callback, value);
                if (callback == Interlocked.CompareExchange(ref _task_info_update, newcallback, callback))
                {
                    break;
                }
            }
        }
    }

    public event Action EventResultUpdate
    {
        add
        {
            for (; ; )
            {
                Action callback = _result_update;
                Action newcallback = (Action)Delegate.Combine(callback, value);
                if (callback == Interlocked.CompareExchange(ref _result_update, newcallback, callback))
                {
                    break;
                }
            }
        }
        remove
        {
            for (; ; )
            {
                Action callback = _result_update;
                Action newcallback = (Action)Delegate.Remove(callback, value);
                if (callback == Interlocked.CompareExchange(ref _result_update, newcallback, callback))
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 当前进行的战斗ID
    /// </summary>
    public int CurWarID;
    public PackGangWar.B2C_GANGWAR_GLOBAL_INFO WarInfo;
    /// <summary>
    /// 女神副本进度
    /// </summary>
    public PackGangWar.PKM2C_GANGWAR_GAME_GODD GoddessInfo;
    /// <summary>
    /// 入侵副本进度
    /// </summary>
    public PackGangWar.PKM2C_GANGWAR_GAME_INVADE MonsterInfo;
    public PackGangWar.B2C_GANGWAR_REWARD ResultInfo;
    /// <summary>
    /// Keys of countdown markers currently placed on the small map, kept so the next timer packet
    /// can hide them first.
    /// </summary>
    List<int> _exist_count_down_key = new List<int>();

    public override void OnAppInit()
    {
        // Each packet type is bound to one handler; packets of these types have no effect here
        // until this has run.
        OpcodeMap.AddCallback(typeof(PackGangWar.B2C_GANGWAR_GLOBAL_INFO), new OpcodeMap.NetPackProbufCallback(ON_B2C_GANGWAR_GLOBAL_INFO));
        OpcodeMap.AddCallback(typeof(PackGangWar.B2C_GANGWAR_REWARD), new OpcodeMap.NetPackProbufCallback(ON_M2C_GANGWAR_REWARD));
        OpcodeMap.AddCallback(typeof(PackGangWar.PKM2C_GANGWAR_UPDATE_TIMER), new OpcodeMap.NetPackProbufCallback(ON_PKM2C_GANGWAR_UPDATE_TIMER));
        OpcodeMap.AddCallback(typeof(PackGangWar.M2C_GANGWAR_RAID), new OpcodeMap.NetPackProbufCallback(ON_M2C_GANGWAR_RAID));
        OpcodeMap.AddCallback(typeof(PackGangWar.PKM2C_GANGWAR_GAME_SCENE), new OpcodeMap.NetPackProbufCallback(ON_PKM2C_GANGWAR_GAME_SCENE));
        OpcodeMap.AddCallback(typeof(PackGangWar.PKM2C_GANGWAR_GAME_INVADE), new OpcodeMap.NetPackProbufCallback(ON_M2C_GANGWAR_GAME_INVADE));
        OpcodeMap.AddCallback(typeof(PackGangWar.PKM2C_GANGWAR_GAME_GODD), new OpcodeMap.NetPackProbufCallback(ON_M2C_GANGWAR_GAME_GODD));
    }

    public void Clear()
    {
        CurWarID = 0;
        GoddessInfo = null;
        MonsterInfo = null;
        _exist_count_down_key.Clear();
        ResultInfo = null;
    }

    void ON_PKM2C_GANGWAR_UPDATE_TIMER(object obj)
    {
        PackGangWar.PKM2C_GANGWAR_UPDATE_TIMER recv = obj as PackGangWar.PKM2C_GANGWAR_UPDATE_TIMER;
        // Every earlier countdown is hidden before the new set is drawn, so markers from a
        // previous timer packet do not linger.
        foreach (int id in _exist_count_down_key)
        {
            PluginMM.mainui.small_map.HideCountDown(id.ToString());
        }
        int idx = 1;
        int serv_time = TimeUtils.GetServerTimeSec();
        int delay_sec = recv.event_time;
        // The expiry test uses the packet-wide event_time, so it gives the same answer for every
        // position. If event_time is at or before server time, all positions are skipped.
        // Otherwise, with three positions, markers keyed "1", "2" and "3" all count down to the
        // same time.
        foreach (PackGarnetor.pos pos in recv.endposes)
        {
            Vector3 worldpos = VectorUtils.VECTOR3(new Vector2(pos.x, pos.y));
            if (delay_sec <= serv_time)
            {
                continue;
            }
            PluginMM.mainui.small_map.ShowCountDown(idx.ToString(), delay_sec, worldpos);
            _exist_count_down_key.Add(idx);
            idx++;
        }
    }

    public void GetWarInfo()
    {
        PackGangWar.C2B_GANGWAR_INFO send = new PackGangWar.C2B_GANGWAR_INFO();
        // The reply arrives later as B2C_GANGWAR_GLOBAL_INFO and is stored in WarInfo; boss info
        // and boss HP are requested through the boss model at the same time.
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANGWAR_INFO, send);
        PluginMM.gang_war_boss.model.GetBossInfo();
        PluginMM.gang_war_boss.model.GetBossHpInfo();
    }

    /// <summary>
    /// 判断本轮战斗是否全部通关
    /// </summary>
    public bool IsPassAll()
    {
        // Returns false until a global info packet with all_wars has arrived.
        if ((null == WarInfo) || (null == WarInfo.all_wars))
        {
            return false;
        }
        // pass_all is nullable; an unset value counts as not passed.
        bool val = WarInfo.all_wars.pass_all != null
            ? ((bool)WarInfo.all_wars.pass_all)
            : false;
        return val;
    }

    public void SetGangWarBossTime(List<int> times)
    {
        PackGangWar.C2B_GANGWAR_SET_TRIGGER_BOSS_TIME send = new PackGangWar.C2B_GANGWAR_SET_TRIGGER_BOSS_TIME();
        send.boos_trigger_hours = times;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANGWAR_SET_TRIGGER_BOSS_TIME, send);
    }

    void ON_B2C_GANGWAR_GLOBAL_INFO(object obj)
    {
        PackGangWar.B2C_GANGWAR_GLOBAL_INFO recv = obj as PackGangWar.B2C_GANGWAR_GLOBAL_INFO;
        WarInfo = recv;
        // WarInfo is assigned before the event fires, so listeners read the new packet.
        if (null != _war_info_update) _war_info_update();
    }

    public void SaoDang(int war_id, int raid_times = 1)
    {
        PackGangWar.C2B_GANGWAR_RAID send = new PackGangWar.C2B_GANGWAR_RAID();
        send.war_id = war_id;
        // raid_times defaults to 1 when the caller omits it.
        send.raid_times = raid_times;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANGWAR_RAID, send);
    }

    void ON_M2C_GANGWAR_RAID(object obj)
    {
        PackGangWar.M2C_GANGWAR_RAID recv = obj as PackGangWar.M2C_GANGWAR_RAID;
        List<entity.EquipItem> list = new List<entity.EquipItem>();
        // Each reward entry becomes an EquipItem carrying only its id and stack count, which is
        // what the shared reward panel displays.
        foreach (var item in recv.reward_list)
        {
            entity.EquipItem reward = new entity.EquipItem();
            reward.equip_id = item.id;
            reward.stack_num = item.num;
            list.Add(reward);
        }
        CommonRewardPanel.ShowSimplePanel(Lang.GetString("T_窥视掠夺_XDB"), list, null, true);
    }

    void ON_M2C_GANGWAR_GAME_GODD(object obj)
    {
        PackGangWar.PKM2C_GANGWAR_GAME_GODD send = obj as PackGangWar.PKM2C_GANGWAR_GAME_GODD;
        GoddessInfo = send;
        if (null != _task_info_update) _task_info_update();
    }

    void ON_M2C_GANGWAR_GAME_INVADE(object obj)
    {
        PackGangWar.PKM2C_GANGWAR_GAME_INVADE send = obj as PackGangWar.PKM2C_GANGWAR_GAME_INVADE;
        MonsterInfo = send;
        if (null != _task_info_update) _task_info_update();
    }

    void ON_PKM2C_GANGWAR_GAME_SCENE(object obj)
    {
        PackGangWar.PKM2C_GANGWAR_GAME_SCENE send = obj as PackGangWar.PKM2C_GANGWAR_GAME_SCENE;
        // A scene packet sets the current war, overriding any id set earlier by Miaosha.
        CurWarID = send.war_id;
        if (null != send.endposes)
        {
            // End positions get one ring effect and start positions another; either list may be
            // absent, which is why each is null-checked.
            foreach (PackGarnetor.pos pos in send.endposes)
            {
                Vector3 worldpos = PluginMM.scene.GetPos(pos.x, pos.y);
                BaseApp.simpleEffect.AddEffect("FXguangquan2219", worldpos);
            }
        }
        if (null != send.startposes)
        {
            foreach (PackGarnetor.pos pos in send.startposes)
            {
                Vector3 worldpos = PluginMM.scene.GetPos(pos.x, pos.y);
                BaseApp.simpleEffect.AddEffect("FXguangquan2215", worldpos);
            }
        }
        // Scene setup fires the task event too, so task listeners refresh once CurWarID is set.
        if (null != _task_info_update) _task_info_update();
    }

    void ON_M2C_GANGWAR_REWARD(object obj)
    {
        PackGangWar.B2C_GANGWAR_REWARD recv = obj as PackGangWar.B2C_GANGWAR_REWARD;
        // The stored reward stays in ResultInfo until the next reward packet or Clear.
        ResultInfo = recv;
        if (null != _result_update) _result_update();
    }

    public void Miaosha(int war_id)
    {
        PackGangWar.C2B_GANGWAR_MIAOSHA send = new PackGangWar.C2B_GANGWAR_MIAOSHA();
        send.war_id = war_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANGWAR_MIAOSHA, send);
        // CurWarID is set as soon as the request is sent, without waiting for a server reply.
        CurWarID = war_id;
    }
}
