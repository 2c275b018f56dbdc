/// <summary>
/// 延迟cd到期：被封印的目标
/// </summary>
public class ObjFightDelay
{
    public int[] target_aoi_ids;

    public void ReadBinary(BinByteBufReader reader)
    {
        int num = reader.ReadByte();
        target_aoi_ids = new int[num];
        for (int i = 0; i < num; i++)
        {
            target_aoi_ids[i] = reader.ReadInt32();
        }
    }
}
