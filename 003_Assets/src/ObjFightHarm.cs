/// <summary>
/// 物件受伤（持续伤害等，不经过出招）
/// </summary>
public class ObjFightHarm
{
    public int scene_ins_id;
    public int attacker_aoi_id;
    public ObjHarm[] harms;

    public void ReadBinary(BinByteBufReader reader)
    {
        scene_ins_id = reader.ReadInt32();
        attacker_aoi_id = reader.ReadInt32();
        harms = ObjHarm.ReadList(reader);
    }
}
