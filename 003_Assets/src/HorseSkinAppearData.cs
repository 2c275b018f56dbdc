using entity;

/// <summary>
/// 坐骑皮肤预览用的外观：角色外观加上皮肤
/// </summary>
public class HorseSkinAppearData : RoleAppearData
{
    public override void SetBaseId(int base_id)
    {
        base.SetBaseId(base_id);
        this.horse_skin_equip_id = base_id;
    }
}
