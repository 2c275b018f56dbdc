using System.Collections.Generic;

/// <summary>
/// 能战斗的物件的外观：血量上限、保护时间、身上的 buffer
/// </summary>
public class FighterAppearData : ObjAppearData
{
    public long max_hp;
    public long protect_expire;
    public long sys_protect_expire;
    public long relive_protect_expire;
    public Dictionary<int, long> buffers;   // buffer id -> 到期时间（服务器时间）
    public int partical_id;                 // 展示时附带的粒子特效 id, 0 为无

    public override void ReadBinary(BinByteBufReader reader)
    {
        base.ReadBinary(reader);
        int count = reader.ReadByte();
        buffers = count > 0 ? new Dictionary<int, long>(count) : null;
        for (int i = 0; i < count; ++i)
        {
            int buf_id = reader.ReadInt32();
            buffers[buf_id] = reader.ReadInt64();
        }
    }
}
