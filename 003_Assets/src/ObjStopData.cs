/// <summary>
/// 服务器通知物件停止移动
/// </summary>
public class ObjStopData
{
    public int scene_ins_id;
    public int aoi_id;
    public float x;
    public float y;

    public void ReadBinary(BinByteBufReader reader)
    {
        scene_ins_id = reader.ReadInt32();
        aoi_id = reader.ReadInt32();
        x = reader.ReadCoord();
        y = reader.ReadCoord();
    }
}
