using System.Collections.Generic;
using UnityEngine;
using entity;

/// <summary>
/// 一次出招的战斗结果（战报），服务器下发或客户端模拟计算
/// </summary>
public class ObjFightResult
{
    public ObjResultType fight_type;
    public int scene_ins_id;
    public int fight_number_id;
    public int attacker_aoi_id;
    public int target_aoi_id;
    public int skill_id;
    public int skill_level;
    public float usTarget_x;
    public float usTarget_y;
    public long e_time;                 // 招式结束时间
    public long skill_fight_etime;      // 被控制（硬直）的结束时间

    // 攻击者血量
    public byte attacker_is_update_hp;
    public long attacker_hp_now_hp;
    public long attacker_hp2_now_hp;
    public long attacker_hp3_now_hp;
    public byte attacker_update_num;
    public HitInfo[] attacker_change_hp_info;
    public float attacker_new_x;
    public float attacker_new_y;

    public byte target_num;
    public ObjFightTargetInfo[] targets_infos;

    // 表现用
    public ObjBehaviour attacker;
    public ObjBehaviour target;
    public Vector3 target_pos;
    public SkillBase skillbase;
    public BuildDefine.SkillConfig skill_config;
    public long start_time;
    public long last_hit_time;
    public long revert_attack_speed_time;
    public int current_hit;
    public bool has_harms_info;
    public bool has_effect_jitui;
    public bool can_interrupt;
    public bool is_end;
    public bool is_win;
    public bool stop;
    public bool death;
    public bool miss;
    public List<SimpleEffect> effect_list = new List<SimpleEffect>();

    // 位移
    public Vector3 attack_forward;
    public Vector3 attacker_begin_pos;
    public Vector3 attacker_end_pos;
    public float attacker_fly_distance;
    public Vector3 target_begin_pos;
    public Vector3 target_end_pos;
    public float target_fly_distance;

    /// <summary>
    /// 解析战报
    /// </summary>
    public void ReadBinary(BinByteBufReader reader)
    {
        ReadBinary2(reader);
        attacker_is_update_hp = reader.ReadByte();
        if (attacker_is_update_hp == 1)
        {
            attacker_hp_now_hp = reader.ReadInt64();
            attacker_hp2_now_hp = reader.ReadInt64();
            attacker_hp3_now_hp = reader.ReadInt64();
            attacker_update_num = reader.ReadByte();
            attacker_change_hp_info = new HitInfo[attacker_update_num];
            for (int i = 0; i < attacker_update_num; ++i)
            {
                attacker_change_hp_info[i] = new HitInfo();
                attacker_change_hp_info[i].ReadBinary(reader);
            }
        }
        attacker_new_x = reader.ReadCoord();
        attacker_new_y = reader.ReadCoord();
        skill_fight_etime = reader.ReadInt64();
        target_num = reader.ReadByte();
        targets_infos = new ObjFightTargetInfo[target_num];
        for (int i = 0; i < target_num; ++i)
        {
            targets_infos[i] = new ObjFightTargetInfo();
            targets_infos[i].ReadBinary(reader);
            targets_infos[i].fight_number_id = fight_number_id;
            targets_infos[i].attack_aoi_id = attacker_aoi_id;
        }
    }

    /// <summary>
    /// 解析不带攻击目标的出招（只有招式头）
    /// </summary>
    public void ReadBinary2(BinByteBufReader reader)
    {
        fight_type = ObjResultType.by_server;
        scene_ins_id = reader.ReadInt32();
        fight_number_id = reader.ReadInt32();
        attacker_aoi_id = reader.ReadInt32();
        target_aoi_id = reader.ReadInt32();
        skill_id = reader.ReadInt32();
        skill_level = reader.ReadByte();
        usTarget_x = reader.ReadCoord();
        usTarget_y = reader.ReadCoord();
        e_time = reader.ReadInt64();
    }

    /// <summary>
    /// 检查格式：目标列表不为空
    /// </summary>
    public void CheckFormat()
    {
        if (targets_infos == null)
            targets_infos = new ObjFightTargetInfo[0];
        target_num = (byte)targets_infos.Length;
    }

    /// <summary>
    /// 填充攻击者、目标、技能数据
    /// </summary>
    public void FillPreFightData()
    {
        attacker = PluginMM.obj.GetObject(attacker_aoi_id, false);
        target = target_aoi_id == 0 ? null : PluginMM.obj.GetObject(target_aoi_id, false);
        target_pos = PluginMM.scene.GetPos(usTarget_x, usTarget_y);
        skillbase = DB.SkillBaseMap[skill_id];
        if (skillbase != null)
            skill_config = SkillConfigManager.GetSkillConfig(skillbase.client_effect);
        start_time = TimeUtils.GetGameTimeMs();
    }

    /// <summary>
    /// 填充每个受击目标的物件
    /// </summary>
    public void FillEffectorData()
    {
        if (targets_infos == null)
            return;
        for (int i = 0; i < targets_infos.Length; ++i)
        {
            targets_infos[i].obj = PluginMM.obj.GetObject(targets_infos[i].idTarget, false);
        }
    }

    public ObjBehaviour GetFirstTarget(OTHER_TYPE type)
    {
        if (targets_infos == null)
            return null;
        for (int i = 0; i < targets_infos.Length; ++i)
        {
            if (targets_infos[i].obj != null)
                return targets_infos[i].obj;
        }
        return null;
    }

    /// <summary>
    /// 结果被打断：结束表现，停掉特效
    /// </summary>
    public void ResultInterrput()
    {
        is_end = true;
        for (int i = 0; i < effect_list.Count; ++i)
        {
            if (effect_list[i] != null)
                effect_list[i].StopNow();
        }
        effect_list.Clear();
    }
}
