using entity;

/// <summary>
/// 坐骑的外观 (坐骑界面和赛马里单独显示的马)
/// </summary>
public class HorseAppearData : FighterAppearData
{
    public HorseBase horse_base;
    public int partical_id;     // 身上的特效

    public override void SetBaseId(int base_id)
    {
        base.SetBaseId(base_id);
        this.horse_base = DB.HorseBaseMap[base_id];
        if (this.horse_base == null)
            return;
        this.res_id = this.horse_base.res_id;
        this.nick = this.horse_base.nick;
        this.partical_id = this.horse_base.texiao_id;
    }
}
