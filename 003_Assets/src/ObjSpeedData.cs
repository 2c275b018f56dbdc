/// <summary>
/// 物件速度变化：在 (su_stop_x, su_stop_y) 处变成 su_speed，到 su_expire 为止
/// </summary>
public class ObjSpeedData
{
    public float speed;
    public float su_speed;
    public float su_stop_x;
    public float su_stop_y;
    public long su_expire;

    public void ReadBinary(BinByteBufReader reader)
    {
        speed = reader.ReadByte() / 10000f;
        su_speed = reader.ReadByte() / 10000f;
        su_stop_x = reader.ReadCoord();
        su_stop_y = reader.ReadCoord();
        su_expire = TimeUtils.ServerTime2GameTimeMs(reader.ReadInt64());
    }
}
