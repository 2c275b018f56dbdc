/// <summary>
/// 替身承受的血量变化
/// </summary>
public class ChangeHp
{
    public byte hp_index;
    public long change_hp;

    public void ReadBinary(BinByteBufReader reader)
    {
        hp_index = reader.ReadByte();
        change_hp = reader.ReadInt64();
    }
}
