using entity;

/// <summary>
/// 物件的战斗数据（ObjectModel 按 aoi_id 缓存）
/// </summary>
public class ObjFightData
{
    public int aoi_id;
    public FightAttrib fight_attrib;
}
