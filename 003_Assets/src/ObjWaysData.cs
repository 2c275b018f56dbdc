/// <summary>
/// 物件正在走的路线：路点坐标 x0,y0,x1,y1...
/// </summary>
public class ObjWaysData
{
    public int move_type;
    public float[] pos_arr;

    public void ReadBinary(BinByteBufReader reader)
    {
        move_type = reader.ReadByte();
        int count = reader.ReadByte();
        pos_arr = new float[count * 2];
        for (int i = 0; i < pos_arr.Length; ++i)
        {
            pos_arr[i] = reader.ReadCoord();
        }
    }
}
