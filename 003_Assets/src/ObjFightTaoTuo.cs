/// <summary>
/// 逃脱：被攻击者脱离到 (self_x, self_y)
/// </summary>
public class ObjFightTaoTuo
{
    public int scene_ins_id;
    public int attacker_id;
    public int be_attacker_id;
    public float self_x;
    public float self_y;

    public void ReadBinary(BinByteBufReader reader)
    {
        scene_ins_id = reader.ReadInt32();
        attacker_id = reader.ReadInt32();
        be_attacker_id = reader.ReadInt32();
        self_x = reader.ReadCoord();
        self_y = reader.ReadCoord();
    }
}
