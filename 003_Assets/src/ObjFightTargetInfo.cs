using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗结果中一个目标的数据
/// </summary>
public class ObjFightTargetInfo
{
    public int fight_number_id;
    public int attack_aoi_id;
    public int idTarget;
    public ObjBehaviour obj;
    public bool is_mianyi;          // 免疫 (显示免疫效果)
    public byte action_id;
    public int hit_num;
    public HitInfo[] hit_infos;
    public long total_change_hp;
    public long hp_now_hp;
    public long hp2_now_hp;
    public long hp3_now_hp;
    public byte tishen_num;
    public List<HitInfo> tishen_infos;      // 替身
    public HitInfo[] fanji_harm;            // 反击给攻击者的伤害
    public Vector3 begin_pos;
    public Vector3 attack_forward;
    public float fly_distance;
    public float usNewX;
    public float usNewY;
    // 飞行的表现
    public float time_start;
    public float time_end;
    public float radius;
    public float speed;
    public int res_id;

    public void ReadBinary(BinByteBufReader reader)
    {
        idTarget = reader.ReadInt32();
        action_id = reader.ReadByte();
        hp_now_hp = reader.ReadInt64();
        hp2_now_hp = reader.ReadInt64();
        hp3_now_hp = reader.ReadInt64();
        usNewX = reader.ReadCoord();
        usNewY = reader.ReadCoord();
        hit_num = reader.ReadByte();
        hit_infos = new HitInfo[hit_num];
        total_change_hp = 0;
        for (int i = 0; i < hit_num; ++i)
        {
            hit_infos[i] = new HitInfo();
            hit_infos[i].ReadBinary(reader);
            total_change_hp += hit_infos[i].change_hp;
        }
        tishen_num = reader.ReadByte();
        tishen_infos = tishen_num > 0 ? new List<HitInfo>(tishen_num) : null;
        for (int i = 0; i < tishen_num; ++i)
        {
            HitInfo hp = new HitInfo();
            hp.ReadBinary(reader);
            tishen_infos.Add(hp);
        }
        int fanji_num = reader.ReadByte();
        fanji_harm = fanji_num > 0 ? new HitInfo[fanji_num] : null;
        for (int i = 0; i < fanji_num; ++i)
        {
            fanji_harm[i] = new HitInfo();
            fanji_harm[i].ReadBinary(reader);
        }
    }
}
