/*
 * Holds one row of goddess data; Equals and GetHashCode both use only ch_goddess_id, so two items
 * with the same id match in lists and hash sets.
 */
using entity;            // 实体数据

// 仙剑化灵
public class GoddessXianjiItemData
{
    public int ch_goddess_id;
    public int goddess_id;
    public int level;
    public int fight;
    public bool is_inuse;
    public int shouhun;
    public int huanjing_num;

    public ChGoddessInfo ch_goddess;
    public GoddessBase goddess_base;

    public override bool Equals(object other)
    {
        GoddessXianjiItemData o = other as GoddessXianjiItemData;
        return o != null && this.ch_goddess_id == o.ch_goddess_id;
    }

    public override int GetHashCode()
    {
        return this.ch_goddess_id;
    }
}
