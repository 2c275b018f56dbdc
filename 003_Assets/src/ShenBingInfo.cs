/*
 * Keeps the client-side view of one shenbing built from a server packet, filling everything else
 * from lookup tables. Build must run first: it stores the packet and profession, and looks up the
 * current base row plus a preview row for the next level, or the same row at max level. It then
 * loads the equip rows for both and wraps each element with its current and next-star detail rows.
 * The name, element and exp queries read those fields afterwards. ClearElementLevels and
 * RestoreElementLevels are a pair that temporarily sets every element star to 0 and then puts the
 * old values back by index.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;


/// <summary>
/// 神兵信息
/// </summary>
class ShenBingInfo
{
    // 服务端推送的信息
    public PackShenbing.shenbing_info info;
    // 职业
    public int prof;
    // 当前使用的神兵
    public entity.ShenbingBase cur_sbase;
    // 查看的神兵 
    public entity.ShenbingBase view_sbase;
    // 查看的装备
    public entity.EquipBase view_ebase;
    // 当前的装备
    public entity.EquipBase cur_ebase;
    // 六种元素信息 
    public List<ElementInfo> elements;

    // 是否六个元素都满级了 如果满了就不能阅读或吃经验了
    public bool is_all_elements_max;

    /// <summary>
    /// 神兵的实际名字
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string getRealName()
    {
        // A non-empty server name wins; otherwise the current equip title is used.
        if (haveChangeName())
        {
            return info.name;
        }
        return cur_ebase.title;
    }

    /// <summary>
    /// 神兵是否改名字
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool haveChangeName()
    {
        // Null and empty both count as not renamed.
        if (info.name == null)
        {
            return false;
        }
        return info.name != "";
    }

    /// <summary>
    /// 简单结构包信息
    /// 服务端是推送过来的 只记录当前形象和级数
    /// 其它的都是通过查表实现的
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Build(PackShenbing.shenbing_info info, int prof)
    {
        this.info = info;
        this.prof = prof;
        cur_sbase = ShenBingModel.FindBase(prof, info.level, true);
        // At max level the preview is the current row, so view and current show the same data.
        if (cur_sbase.is_max == 0)
        {
            view_sbase = ShenBingModel.FindBase(prof, info.level + 1, true);
        }
        else
        {
            view_sbase = cur_sbase;
        }
        
        view_ebase = DB.EquipBaseMap[view_sbase.shenbing_equip_id];
        cur_ebase = DB.EquipBaseMap[cur_sbase.shenbing_equip_id];

        this.elements = new List<ElementInfo>();
        // Starts true and only turns false when some element can still gain a star; it stays true
        // at max weapon level or when there are no elements.
        this.is_all_elements_max = true;
        foreach (var it in info.elements)
        {
            var element = new ElementInfo();
            element.info = it;
            element.cur_detail = ShenBingModel.FindDetail(info.level, it.element, it.star);
            if (cur_sbase.is_max == 0)
            {
                if (element.cur_detail.is_max == 0)
                {
                    element.view_detail = ShenBingModel.FindDetail(info.level, it.element, it.star + 1);
                    this.is_all_elements_max = false;
                }
                else
                {
                    element.view_detail = element.cur_detail;
                }
            }
            else
            {
                // At max weapon level every element is marked max whatever its own table row says,
                // so nothing previews a higher star.
                element.cur_detail.is_max = 1;
                element.view_detail = element.cur_detail;
            }
            this.elements.Add(element);
        }
    }

    /// <summary>
    /// 获取神兵信息
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ElementInfo FindElement(int element)
    {
        // Gives null when no element matches, and GetExp turns that into 0.
        return elements.Find(x=>x.info.element==element);
    }

    /// <summary>
    /// 获取物品服务端经验
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetExp(int element)
    {
        var e = FindElement(element);
        return e != null ? e.info.exp : 0;
    }

    /// <summary>
    /// 清除所有元素的星级信息
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int[] ClearElementLevels()
    {
        var arr = new int[elements.Count];
        for(var i = 0; i < arr.Length; i ++)
        {
            var e = elements[i].info;
            arr[i] = e.star;
            e.star = 0;
        }
        return arr;
    }

    /// <summary>
    /// 恢复星级信息
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RestoreElementLevels(int[] arr)
    {
        // Matches by position, so the element list must keep the same order and count as when the
        // array was taken.
        for (var i = 0; i < arr.Length; i ++)
        {
            var e = elements[i].info;
            e.star = arr[i];
        }
    }

    /// <summary>
    /// 神兵元素值
    /// </summary>
    public class ElementInfo
    {
        public PackShenbing.element_power info;
        public entity.ShenbingDetail cur_detail;
        public entity.ShenbingDetail view_detail;
    }
}

/// <summary>
/// 洗练过程信息
/// </summary>
class ShenBingXiLianInfo
{
    public List<PackShenbing.xilian_info> infos;
}
