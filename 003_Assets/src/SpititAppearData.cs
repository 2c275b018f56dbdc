/*
 * Fighter display data backed by an equipment table row: the base id supplies the name and a model
 * resource converted to an integer.
 */
using entity;

public class SpititAppearData : FighterAppearData
{
    public EquipBase ebase;
    public override void ReadBinary(BinByteBufReader reader)
    {
        base.ReadBinary(reader);
    }

    public override void SetBaseId(int base_id)
    {
        base.SetBaseId(base_id);   
        this.ebase = DB.EquipBaseMap[base_id];
		this.res_id = ConvertUtils.ToInt(this.ebase.res_id);//默认装备的res_id和模型对应
        this.nick = this.ebase.title;
    }

    /// <summary>
    /// 获取按等级的显示模型数据
    /// </summary>
    public override int GetLevel()
    {
        // Level is fixed at 1.
        return 1;
    }
}
