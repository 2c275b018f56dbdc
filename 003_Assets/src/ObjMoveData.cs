/// <summary>
/// 服务器通知物件开始移动
/// </summary>
public class ObjMoveData
{
    public int scene_ins_id;
    public int aoi_id;
    public int move_type;
    public float[] pos_arr;     // 路点坐标 x0,y0,x1,y1...

    public void ReadBinary(BinByteBufReader reader)
    {
        scene_ins_id = reader.ReadInt32();
        aoi_id = reader.ReadInt32();
        move_type = reader.ReadByte();
        int count = reader.ReadByte();
        pos_arr = new float[count * 2];
        for (int i = 0; i < pos_arr.Length; ++i)
        {
            pos_arr[i] = reader.ReadCoord();
        }
    }
}
