/*
 * Keeps client-side state for the monster hunter activity: per-item ChMHunter records keyed by
 * act_item_id, plus a list of reward BCLog entries. OnAppInit registers three server reply
 * handlers. Each Send method posts a request carrying the last luptime received, and the matching
 * Recv handler updates the cached data, stores the new luptime and raises an event for listeners.
 * OnRestart clears the caches and resets both luptimes to 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PackMHunter;
using entity;

public class MHunterModel : Model
{
    public MHunterControl control;
    /// <summary>
    /// The info reply replaces this whole dictionary. An attack reply patches or adds only the
    /// entry for its own act_item_id.
    /// </summary>
    private Dictionary<int, PackMHunter.ChMHunter> _ch_mhunters_dic = new Dictionary<int, PackMHunter.ChMHunter>();
    public Dictionary<int, PackMHunter.ChMHunter> ChMHuntersDic { [MethodImpl(MethodImplOptions.NoInlining)] get { return _ch_mhunters_dic; } }
    /// <summary>
    /// Set to true once any info reply arrives, even one with no records, so an empty dictionary
    /// can still count as loaded.
    /// </summary>
    public bool is_geted_ch_mhunters_data;
    public List<AttackRewardBCLog> mhunter_reward_bclogs = new List<AttackRewardBCLog>();
    /// <summary>
    /// Sent with the info request and updated by both the info reply and the attack reply.
    /// </summary>
    private int _ch_mhunters_luptime;
    private int _mhunters_reward_bclog_luptime;

    public event Action MHunterItemsGetEvent;
    public event Action<List<EquipItem>, PackMHunter.ChMHunter> MHunterAttackFinishEvent;
    public event Action MHunterRewardBCLogUpEvent;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_ACT_MONSTER_HUNTER_INFO_GET, RecvGetMHunterInfo, typeof(B2C_ACT_MONSTER_HUNTER_INFO_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_ACT_MONSTER_HUNTER_ATTACK, RecvAttackMHunter, typeof(M2C_ACT_MONSTER_HUNTER_ATTACK));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_ACT_MONSTER_HUNTER_BCLOG_GET, RecvRwardBCLogs, typeof(B2C_ACT_MONSTER_HUNTER_BCLOG_GET));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnRestart()
    {
        _ch_mhunters_dic.Clear();
        mhunter_reward_bclogs.Clear();
        _ch_mhunters_luptime = 0;
        _mhunters_reward_bclog_luptime = 0;
        is_geted_ch_mhunters_data = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendGetMHunterInfo(int ope_act_id)
    {
        var packet = new C2B_ACT_MONSTER_HUNTER_INFO_GET();
        packet.act_id = ope_act_id;
        packet.luptime = _ch_mhunters_luptime;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_ACT_MONSTER_HUNTER_INFO_GET, packet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvGetMHunterInfo(object obj)
    {
        B2C_ACT_MONSTER_HUNTER_INFO_GET packet = obj as B2C_ACT_MONSTER_HUNTER_INFO_GET;
        // This is a full replacement, so records missing from the reply are dropped. If the reply
        // repeats an act_item_id, the later record wins.
        _ch_mhunters_dic.Clear();
        is_geted_ch_mhunters_data = true;
        if (packet.ch_mhunters != null)
        {
            foreach (var ch_mhunter in packet.ch_mhunters)
                _ch_mhunters_dic[ch_mhunter.act_item_id] = ch_mhunter;
        }
        _ch_mhunters_luptime = packet.luptime;
        if (MHunterItemsGetEvent != null)
            MHunterItemsGetEvent();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendAttackMHunter(int act_item_id, int attack_times)
    {
        var packet = new C2B_ACT_MONSTER_HUNTER_ATTACK();
        packet.act_item_id = act_item_id;
        packet.attack_times = attack_times;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_ACT_MONSTER_HUNTER_ATTACK, packet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvAttackMHunter(object obj)
    {
        M2C_ACT_MONSTER_HUNTER_ATTACK packet = obj as M2C_ACT_MONSTER_HUNTER_ATTACK;
        PackMHunter.ChMHunter recv_ch_mhunter = packet.ch_mhunter;
        // For a known item, fields are copied into the cached object in place.
        // killed_reward_equips is only overwritten when the reply carries it, and new reward infos
        // are appended after the existing ones, since InsertRange at Count adds to the end.
        if (_ch_mhunters_dic.ContainsKey(packet.act_item_id))
        {
            var ch_mhunter = _ch_mhunters_dic[packet.act_item_id];
            ch_mhunter.harm = recv_ch_mhunter.harm;
            ch_mhunter.killed_time = recv_ch_mhunter.killed_time;
            if (recv_ch_mhunter.killed_reward_equips != null)
                ch_mhunter.killed_reward_equips = recv_ch_mhunter.killed_reward_equips;
            if (packet.attack_reward_infos != null)
            {
                if (ch_mhunter.attack_reward_infos == null)
                    ch_mhunter.attack_reward_infos = new List<PackMHunter.MHunterAttackRewardInfo>();
                ch_mhunter.attack_reward_infos.InsertRange(ch_mhunter.attack_reward_infos.Count, packet.attack_reward_infos);
            }
        }
        else
        {
            // For an unknown item, the received record is cached as is, and its reward list holds
            // only this packet's infos.
            recv_ch_mhunter.attack_reward_infos = packet.attack_reward_infos;
            _ch_mhunters_dic[packet.act_item_id] = recv_ch_mhunter;
        }
        _ch_mhunters_luptime = packet.luptime;

        // Each key/value pair in every reward info becomes one EquipItem, with the key as equip_id
        // and the value as stack_num. For example, infos {1001:3} and {1001:2} give two separate
        // items rather than one of stack 5.
        List<EquipItem> bags = new List<EquipItem>();
        if (packet.attack_reward_infos != null)
        {
            foreach (var reward_info in packet.attack_reward_infos)
            {
                foreach (DictionaryEntry e in reward_info.rewards)
                {
                    var bag = new EquipItem();
                    bag.equip_id = Convert.ToInt32(e.Key);
                    bag.stack_num = Convert.ToInt32(e.Value);
                    bags.Add(bag);
                }
            }
        }
        if (MHunterAttackFinishEvent != null)
            MHunterAttackFinishEvent(bags, _ch_mhunters_dic[packet.act_item_id]);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendGetRewardBCLogs(int ope_act_id)
    {
        var packet = new C2B_ACT_MONSTER_HUNTER_BCLOG_GET();
        packet.act_id = ope_act_id;
        packet.luptime = _mhunters_reward_bclog_luptime;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_ACT_MONSTER_HUNTER_BCLOG_GET, packet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvRwardBCLogs(object obj)
    {
        B2C_ACT_MONSTER_HUNTER_BCLOG_GET packet = obj as B2C_ACT_MONSTER_HUNTER_BCLOG_GET;
        // If the reply has no list, the cache ends up empty. Otherwise the field is pointed at the
        // packet's own list instead of being copied.
        mhunter_reward_bclogs.Clear();
        if (packet.reward_bclogs != null)
            mhunter_reward_bclogs = packet.reward_bclogs;

        _mhunters_reward_bclog_luptime = packet.luptime;
        if (MHunterRewardBCLogUpEvent != null)
            MHunterRewardBCLogUpEvent();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PackMHunter.ChMHunter GetChMHunterByActItemId(int act_item_id)
    {
        PackMHunter.ChMHunter ch_mhunter;
        _ch_mhunters_dic.TryGetValue(act_item_id, out ch_mhunter);
        // A missing id yields a new zeroed record that is not stored, so changes made to it are
        // not kept in the dictionary.
        if (ch_mhunter == null)
            ch_mhunter = new PackMHunter.ChMHunter() { act_item_id = act_item_id, harm = 0, killed_time = 0 };
        return ch_mhunter;
    }
}
