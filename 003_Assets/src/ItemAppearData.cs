using System.Collections.Generic;
using UnityEngine;
using entity;

/// <summary>
/// 掉落物品的外观
/// </summary>
public class ItemAppearData : ObjAppearData
{
    public int partical_id;
    public byte item_type;              // 1、3: 掉落时播放掉落动画
    public int stack_num;
    public List<ulong> own_gcids;       // 可拾取的角色，null 表示所有人
    public int droper_aoi_id;
    public Vector2 drop_start_pos;
    public long disappear_time;
    public int life_time;

    public override void ReadBinary(BinByteBufReader reader)
    {
        base.ReadBinary(reader);
        item_type = reader.ReadByte();
        stack_num = reader.ReadInt32();
        droper_aoi_id = reader.ReadInt32();
        int count = reader.ReadByte();
        own_gcids = count > 0 ? new List<ulong>(count) : null;
        for (int i = 0; i < count; ++i)
        {
            own_gcids.Add(reader.ReadUInt64());
        }
    }
}
