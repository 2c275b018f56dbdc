/// <summary>
/// 一次命中的血量变化
/// </summary>
public class HitInfo
{
    public byte hp_index;       // 扣的哪一条血（人、内宠、外宠）
    public long change_hp;

    public void ReadBinary(BinByteBufReader reader)
    {
        hp_index = reader.ReadByte();
        change_hp = reader.ReadInt64();
    }
}
