using entity;

public class MonsterAppearData : FighterAppearData
{
    public MonsterBase monster_base;
    public string killer_name;

    public override void ReadBinary(BinByteBufReader reader)
    {
        base.ReadBinary(reader);
        this.max_hp = reader.ReadInt64();
    }

    public override void SetBaseId(int base_id)
    {
        base.SetBaseId(base_id);
        this.monster_base = DB.MonsterBaseMap[base_id];
        this.res_id = this.monster_base.res_id;
        this.nick = this.monster_base.nick;
    }
}
