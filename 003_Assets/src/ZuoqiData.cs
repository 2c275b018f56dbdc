/// <summary>
/// 角色骑着的坐骑（ObjData.zuoqi）
/// </summary>
public class ZuoqiData
{
    public int equip_id;    // 坐骑 id

    public ZuoqiData(int equip_id)
    {
        this.equip_id = equip_id;
    }
}
