/// <summary>
/// 战斗错误返回
/// </summary>
public class ObjFightError
{
    public int aoi_id;
    public int fight_num_id;
    public int skill_id;
    public int error_id;

    public void ReadBinary(BinByteBufReader reader)
    {
        aoi_id = reader.ReadInt32();
        fight_num_id = reader.ReadInt32();
        skill_id = reader.ReadInt32();
        error_id = reader.ReadInt32();
    }
}
