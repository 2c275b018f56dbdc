using entity;

public class TrapAppearData : FighterAppearData
{
    public MonsterBase monster_base;

    public override void SetBaseId(int base_id)
    {
        base.SetBaseId(base_id);
        this.monster_base = DB.MonsterBaseMap[base_id];
        this.res_id = this.monster_base.res_id;
        this.nick = this.monster_base.nick;
    }
}
