/// <summary>
/// 物件受到的一次伤害
/// </summary>
public class ObjHarm
{
    public int aoi_id;
    public byte hp_index;
    public long change_hp;
    public long now_hp;
    public int action_id;

    public void ReadBinary(BinByteBufReader reader)
    {
        aoi_id = reader.ReadInt32();
        hp_index = reader.ReadByte();
        change_hp = reader.ReadInt64();
        now_hp = reader.ReadInt64();
        action_id = reader.ReadByte();
    }

    public static ObjHarm[] ReadList(BinByteBufReader reader)
    {
        ObjHarm[] harms = new ObjHarm[reader.ReadUInt16()];
        for (int i = 0; i < harms.Length; ++i)
        {
            harms[i] = new ObjHarm();
            harms[i].ReadBinary(reader);
        }
        return harms;
    }
}
