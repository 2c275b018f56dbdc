// 怪物掉落的夹取物
public class ClampItemBase
{
    public int eid;
}
