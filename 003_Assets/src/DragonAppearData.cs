/*
 * Dragon fighter display data: the base id only caches its dragon table row, while the star id
 * fills model resource, name and effect id from the star table; level is fixed at 1.
 */
using entity;

public class DragonAppearData : FighterAppearData
{
    public DragonBase dragon_base;
    public int dragon_star_id;
    public int texiao_id; 
    public override void ReadBinary(BinByteBufReader reader)
    {
        base.ReadBinary(reader);
    }

    public override void SetBaseId(int base_id)
    {
        base.SetBaseId(base_id);
        this.dragon_base = DB.DragonBaseMap[base_id];
    }
    public void SetDragonStarID(int dragon_star_id)
    {
        this.dragon_star_id = dragon_star_id;
        DragonUpStarBase star_base = DB.DragonUpStarBaseMap[dragon_star_id];
        // Appearance comes from the star row, not from dragon_base.
        this.res_id = star_base.res_id;
        this.nick = star_base.nick;
        this.texiao_id = star_base.texiao_id;
    }
  

    /// <summary>
    /// 获取按等级的显示模型数据
    /// </summary>
    /// <returns></returns>
    public override int GetLevel()
    {
        int dragon_level = 1;
        return dragon_level;
    }
}
