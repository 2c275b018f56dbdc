using entity;

/// <summary>
/// 自爆造成的伤害
/// </summary>
public class ObjZibaoHarm
{
    public int scene_ins_id;
    public int attack_aoi_id;
    public int target_aoi_id;
    public int skill_id;
    public SkillBase skillbase;
    public float target_x;
    public float target_y;
    public ObjHarm[] harms;

    public void ReadBinary(BinByteBufReader reader)
    {
        scene_ins_id = reader.ReadInt32();
        attack_aoi_id = reader.ReadInt32();
        target_aoi_id = reader.ReadInt32();
        skill_id = reader.ReadInt32();
        skillbase = DB.SkillBaseMap[skill_id];
        target_x = reader.ReadCoord();
        target_y = reader.ReadCoord();
        harms = ObjHarm.ReadList(reader);
    }
}
