using System.Collections;
using entity;

/// <summary>
/// 物件的外观数据（ObjData.appear），按 aoi_type 分出各种外观
/// </summary>
public class ObjAppearData
{
    public int aoi_id;
    public byte aoi_type;
    public int base_id;
    public int res_id;
    public UnityEngine.Vector2 drop_start_pos; // 掉落物从哪里落下 (平面坐标)
    public string nick;
    public int ctime;                       // 外观的修改时间，和 ObjData.mtime 对比
    public ObjModelQuality model_quality;
    public bool init_head_info_visible = true;
    public bool has_tmp_appear;
    public bool hide_partical;             // 隐藏粒子特效

    /// <summary>
    /// 从字节流中读取一个外观：aoi_id、aoi_type，再按类型读出各自的数据
    /// </summary>
    public static ObjAppearData ReadAppearData(BinByteBufReader reader)
    {
        int aoi_id = reader.ReadInt32();
        byte aoi_type = reader.ReadByte();
        ObjAppearData data = Create(aoi_type);
        data.aoi_id = aoi_id;
        data.aoi_type = aoi_type;
        data.ReadBinary(reader);
        return data;
    }

    public static ObjAppearData Create(int aoi_type)
    {
        switch (aoi_type)
        {
            case AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER:
            case AoiObjectType.AOI_OBJECT_TYPE_ID_ROBOT: return new RoleAppearData();
            case AoiObjectType.AOI_OBJECT_TYPE_ID_PET: return new PetAppearData();
            case AoiObjectType.AOI_OBJECT_TYPE_ID_GUARD_NPC: return new GuardNpcAppearData();
            case AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER: return new MonsterAppearData();
            case AoiObjectType.AOI_OBJECT_TYPE_ID_NPC: return new NpcAppearData();
            case AoiObjectType.AOI_OBJECT_TYPE_ID_ITEM: return new ItemAppearData();
            case AoiObjectType.AOI_OBJECT_TYPE_ID_GODDNESS: return new NvshenAppearData();
            case AoiObjectType.AOI_OBJECT_TYPE_ID_TRAP: return new TrapAppearData();
            case AoiObjectType.AOI_OBJECT_TYPE_ID_BEAST: return new BeastAppearData();
            case AoiObjectType.AOI_OBJECT_TYPE_ID_SPIRIT: return new SpititAppearData();
            default: return new ObjAppearData();
        }
    }

    /// <summary>
    /// 公共部分：修改时间和基础表 id
    /// </summary>
    public virtual void ReadBinary(BinByteBufReader reader)
    {
        ctime = reader.ReadInt32();
        SetBaseId(reader.ReadInt32());
    }

    public virtual void SetBaseId(int base_id)
    {
        this.base_id = base_id;
    }

    /// <summary>
    /// 获取按等级的显示模型数据
    /// </summary>
    public virtual int GetLevel()
    {
        return 1;
    }

    public virtual void SetTmpAppear(Hashtable ht)
    {
    }

    public virtual void UpdateTmpAppear()
    {
    }
}
