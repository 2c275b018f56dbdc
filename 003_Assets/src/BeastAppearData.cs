/*
 * Beast fighter display data: the beast table row looked up by base id supplies the model resource
 * and name, and level is fixed at 1.
 */
using entity;

public class BeastAppearData : FighterAppearData
{
    public BeastBase beast_base;
    public override void ReadBinary(BinByteBufReader reader)
    {
        base.ReadBinary(reader);
        // Read last, after the base fields.
        this.max_hp = reader.ReadInt64();
    }

    public override void SetBaseId(int base_id)
    {
        base.SetBaseId(base_id);    
        this.beast_base = DB.BeastBaseMap[base_id];
        this.res_id = this.beast_base.res_id;
        this.nick = this.beast_base.title;
    }

    /// <summary>
    /// 获取按等级的显示模型数据
    /// </summary>
    /// <returns></returns>
    public override int GetLevel()
    {
        return 1;
    }
}
