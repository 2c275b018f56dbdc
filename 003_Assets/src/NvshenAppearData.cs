/*
 * Goddess fighter display data: the base id picks a goddess table row whose 3D source and nickname
 * become the model resource and name; level is fixed at 1.
 */
using entity;

public class NvshenAppearData : FighterAppearData
{
    public GoddessBase gbase;
    public int nvshen_level;
    public int horse_id;
    public int yueqi_id;
    public override void ReadBinary(BinByteBufReader reader)
    {
        base.ReadBinary(reader);
    }

    public override void SetBaseId(int base_id)
    {
        base.SetBaseId(base_id);
        this.gbase = DB.GoddessBaseMap[base_id];
        this.res_id = this.gbase.source_3d;
        this.nick = this.gbase.goddess_nick;
    }

    /// <summary>
    /// 获取按等级的显示模型数据
    /// </summary>
    public override int GetLevel()
    {
        return 1;
    }
}
