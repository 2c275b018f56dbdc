/*
 * Looks up pet shenge rows in DB tables and turns them into the three appearance resource ids a
 * pet shows, for avatar types 1, 2 and 3, keeping lazy per-pet and per-sort caches in static
 * dictionaries. Each row lookup scans its DB list in table order, returns the first match and logs
 * an error when nothing matches. SetPetAppear picks between the worn set and a previewed row, and
 * GetPetShengeResIds fills each slot from the selection, the worn order_by or the first row's
 * old_res_id. Separately, it copies server shenge data into ChPet, sums pet experience and steps
 * pet levels up against the role's level.
 */
using System.Collections.Generic;
using entity;
using UnityEngine;

public static class PetOtherUtils
{
    // 神格功能 (功能 645) 的红点标记名, 同其它功能的红点以功能 id 为名
    public const string FUNC_HELP_TAG_645 = "645";

    /// <summary>
    /// Maps pet_id to the old_res_id of its sort's first avatar type 1 row. It is filled on first
    /// request and never cleared; the next two dictionaries do the same for types 2 and 3.
    /// </summary>
    private static Dictionary<int, int> _shenge_shenwu_default_resid_dic = new Dictionary<int, int>();
    private static Dictionary<int, int> _shenge_shengyi_default_resid_dic = new Dictionary<int, int>();
    private static Dictionary<int, int> _shenge_yushi_default_resid_dic = new Dictionary<int, int>();
    /// <summary>
    /// Scratch value shared by every call of GetShengeOpenOrderByNum. TryGetValue overwrites it at
    /// the start of each call, so it only holds the count for the last sort id asked for.
    /// </summary>
    private static int _shenge_open_order_by_num = 0;
    /// <summary>
    /// Caches the number of base rows counted for each sort_id.
    /// </summary>
    private static Dictionary<int, int> _shenge_open_order_by_num_dic = new Dictionary<int, int>();

    /// <summary>
    /// Since the scan follows table order, "first" means the earliest row in DB.PetShengeBaseList
    /// with both the sort id and the avatar type. If none matches, it logs and returns null.
    /// </summary>
    public static PetShengeBase GetFirstShengeBaseByAvatarType(int pet_sort_id, int avatar_type)
    {
        PetShengeBase first_base = null;
        foreach (var base_data in DB.PetShengeBaseList)
        {
            if (base_data.sort_id != pet_sort_id || base_data.avatar_type != avatar_type) continue;
            first_base = base_data;
            break;
        }
        if(first_base == null) Log.LogError(string.Format("找不到{0}的第一个{1}类型幻兽神格", pet_sort_id, avatar_type));
        return first_base;
    }

    /// <summary>
    /// Only pets with aptitude above 10 get a value; all others get 0. A cached value of 0 or below
    /// counts as missing, so a row whose old_res_id is 0 is looked up again on every call. Example:
    /// pet with aptitude 12 and sort_id 5 stores the old_res_id of sort 5's first type 1 row under
    /// its pet_id.
    /// </summary>
    public static int GetShenwuDefaultResId(int pet_id)
    {
        var pet_base = DB.PetBaseMap[pet_id];
        if (pet_base.aptitude > 10)
        {
            int res_id = 0;
            _shenge_shenwu_default_resid_dic.TryGetValue(pet_id, out res_id);
            if (res_id <= 0)
            {
                var base_data = GetFirstShengeBaseByAvatarType(pet_base.sort_id, 1);
                _shenge_shenwu_default_resid_dic[pet_id] = base_data.old_res_id;
                return _shenge_shenwu_default_resid_dic[pet_id];
            }
            return res_id;
        }
        return 0;
    }

    /// <summary>
    /// Same as GetShenwuDefaultResId, but for avatar type 2 and its own cache.
    /// </summary>
    public static int GetShengyiDefaultResId(int pet_id)
    {
        var pet_base = DB.PetBaseMap[pet_id];
        if (pet_base.aptitude > 10)
        {
            int res_id = 0;
            _shenge_shengyi_default_resid_dic.TryGetValue(pet_id, out res_id);
            if (res_id <= 0)
            {
                var base_data = GetFirstShengeBaseByAvatarType(pet_base.sort_id, 2);
                _shenge_shengyi_default_resid_dic[pet_id] = base_data.old_res_id;
                return _shenge_shengyi_default_resid_dic[pet_id];
            }
            return res_id;
        }
        return 0;
    }

    /// <summary>
    /// Same as GetShenwuDefaultResId, but for avatar type 3 and its own cache.
    /// </summary>
    public static int GetYushiDefaultResId(int pet_id)
    {
        var pet_base = DB.PetBaseMap[pet_id];
        if (pet_base.aptitude > 10)
        {
            int res_id = 0;
            _shenge_yushi_default_resid_dic.TryGetValue(pet_id, out res_id);
            if (res_id <= 0)
            {
                var base_data = GetFirstShengeBaseByAvatarType(pet_base.sort_id, 3);
                _shenge_yushi_default_resid_dic[pet_id] = base_data.old_res_id;
                return _shenge_yushi_default_resid_dic[pet_id];
            }
            return res_id;
        }
        return 0;
    }

    /// <summary>
    /// A row is identified by sort id plus order_by. The first match wins, and a miss logs and
    /// returns null.
    /// </summary>
    public static PetShengeBase GetShengeBase(int pet_sort_id, int order_by)
    {
        PetShengeBase base_data = null;
        foreach (var i in DB.PetShengeBaseList)
        {
            if (i.sort_id == pet_sort_id && i.order_by == order_by) // 项对上了
            {
                base_data = i;
                break;
            }
        }
        if(base_data == null) Log.LogError(string.Format("找不到{0}的{1}项基础数据表", pet_sort_id, order_by));
        return base_data;
    }

    /// <summary>
    /// Keeps every matching row in table order. A miss logs and returns an empty list, not null.
    /// </summary>
    public static List<PetShengeBase> GetShengeBaseList(int pet_sort_id, int avatar_type)
    {
        List<PetShengeBase> item_list = new List<PetShengeBase>();
        foreach (var base_data in DB.PetShengeBaseList)
        {
            if (base_data.sort_id != pet_sort_id || base_data.avatar_type != avatar_type) continue;
            item_list.Add(base_data);
        }
        if(item_list.Count == 0) Log.LogError(string.Format("找不到{0}的{1}类型幻兽神格", pet_sort_id, avatar_type));
        return item_list;
    }

    /// <summary>
    /// Same as the overload above, but keeps rows of every avatar type for the sort.
    /// </summary>
    public static List<PetShengeBase> GetShengeBaseList(int pet_sort_id)
    {
        List<PetShengeBase> item_list = new List<PetShengeBase>();
        foreach (var base_data in DB.PetShengeBaseList)
        {
            if (base_data.sort_id != pet_sort_id) continue;
            item_list.Add(base_data);
        }
        if (item_list.Count == 0) Log.LogError(string.Format("找不到{0}的幻兽神格", pet_sort_id));
        return item_list;
    }

    /// <summary>
    /// Upgrade rows are keyed by sort id, order_by and level together, and all three must match.
    /// </summary>
    public static PetShengeUpgradeBase GetPetShengeUpgradeBase(int pet_sort_id, int order_by, int level)
    {
        PetShengeUpgradeBase upgrade_base = null;
        foreach (var base_data in DB.PetShengeUpgradeBaseList)
        {
            if (base_data.sort_id != pet_sort_id || base_data.order_by != order_by || base_data.level != level) continue;
            upgrade_base = base_data;
            break;
        }
        if(upgrade_base == null) Log.LogError(string.Format("找不到{0}的{1}项{2}级的神格提升表的数据", pet_sort_id, order_by, level));
        return upgrade_base;
    }

    /// <summary>
    /// When aptitude is 10 or lower, nothing happens and pet_appear keeps its current shenge info.
    /// Without a selected row, only the worn set is shown.
    /// </summary>
    public static void SetPetAppear(PetAppearData pet_appear, ChPet cpet, PetBase pet_base, PetShengeBase sel_shenge_base=null)
    {
        bool is_shenge_can_dress = pet_base.aptitude > 10;
        if (is_shenge_can_dress)
        {
            PetShengeResIds shenge_res_id;
            if (sel_shenge_base == null)
            {
                shenge_res_id = PetOtherUtils.GetPetShengeResIds(cpet.shenge_dress_orderbys, pet_base, 0, 0);
            }
            else
            {
                shenge_res_id = PetOtherUtils.GetPetShengeResIds(cpet, pet_base, sel_shenge_base);
            }
            pet_appear.SetShenGeInfo(shenge_res_id.shenwu_res_id, shenge_res_id.shengyi_res_id, shenge_res_id.yushi_res_id);
        }
    }

    /// <summary>
    /// A selected row is previewed only when the pet does not own its order_by in cpet.shenges. If
    /// shenges is null, any selection is previewed. A selected row the pet already owns falls back
    /// to the worn set.
    /// </summary>
    public static PetShengeResIds GetPetShengeResIds(ChPet cpet, PetBase pet_base, PetShengeBase sel_shenge_base)
    {
        var shenge_res_dress_cmp = true;
        if (sel_shenge_base != null && cpet.shenges!=null)
        {
            shenge_res_dress_cmp = !cpet.shenges.ContainsKey(sel_shenge_base.order_by);
        }
        if (shenge_res_dress_cmp && sel_shenge_base != null)
        {
            return PetOtherUtils.GetPetShengeResIds(cpet.shenge_dress_orderbys, pet_base, sel_shenge_base.avatar_type, sel_shenge_base.res_id);
        }
        else
        {
            return PetOtherUtils.GetPetShengeResIds(cpet.shenge_dress_orderbys, pet_base, 0, 0);
        }
    }

    /// <summary>
    /// Slots are read by index: 0 for type 1, 1 for type 2 and 2 for type 3, so the list needs at
    /// least three entries. A null list leaves all three ids at their defaults. Example: worn
    /// [3,0,0] with sel_avatar_type 2 and sel_res_id 900 gives type 1 = res_id of row order_by 3,
    /// type 2 = 900, type 3 = first type 3 row's old_res_id.
    /// </summary>
    public static PetShengeResIds GetPetShengeResIds(List<int> shenge_dress_orderbys, PetBase pet_base, int sel_avatar_type, int sel_res_id)
    {
        PetShengeResIds stage_res_ids = new PetShengeResIds();
        if (shenge_dress_orderbys != null)
        {
            PetShengeBase shenge_base;
            // For each slot, the order is: a positive selected res_id of this avatar type, then
            // the worn order_by if it is positive, then the first row's old_res_id.
            if (sel_res_id > 0 && sel_avatar_type == 1) stage_res_ids.shenwu_res_id = sel_res_id;
            else if (shenge_dress_orderbys[0] > 0)
            {
                shenge_base = PetOtherUtils.GetShengeBase(pet_base.sort_id, shenge_dress_orderbys[0]);
                stage_res_ids.shenwu_res_id = shenge_base.res_id;
            }
            else
            {
                shenge_base = PetOtherUtils.GetFirstShengeBaseByAvatarType(pet_base.sort_id, 1);
                stage_res_ids.shenwu_res_id = shenge_base.old_res_id;
            }
            if (sel_res_id > 0 && sel_avatar_type == 2) stage_res_ids.shengyi_res_id = sel_res_id;
            else if (shenge_dress_orderbys[1] > 0)
            {
                shenge_base = PetOtherUtils.GetShengeBase(pet_base.sort_id, shenge_dress_orderbys[1]);
                stage_res_ids.shengyi_res_id = shenge_base.res_id;
            }
            else
            {
                shenge_base = PetOtherUtils.GetFirstShengeBaseByAvatarType(pet_base.sort_id, 2);
                stage_res_ids.shengyi_res_id = shenge_base.old_res_id;
            }
            if (sel_res_id > 0 && sel_avatar_type == 3) stage_res_ids.yushi_res_id = sel_res_id;
            else if (shenge_dress_orderbys[2] > 0)
            {
                shenge_base = PetOtherUtils.GetShengeBase(pet_base.sort_id, shenge_dress_orderbys[2]);
                stage_res_ids.yushi_res_id = shenge_base.res_id;
            }
            else
            {
                shenge_base = PetOtherUtils.GetFirstShengeBaseByAvatarType(pet_base.sort_id, 3);
                stage_res_ids.yushi_res_id = shenge_base.old_res_id;
            }
        }
        // Logs the resolved ids on every call, including when all three stay at their defaults.
        Log.LogInfo("(PetShengeResIds) shenwu: {0} , shengyi: {1} , yushi: {2}", stage_res_ids.shenwu_res_id, stage_res_ids.shengyi_res_id, stage_res_ids.yushi_res_id);
        return stage_res_ids;
    }

    /// <summary>
    /// A non-null info.shenges replaces data.shenges as a whole, keyed by order_by; Dictionary.Add
    /// throws if two items share an order_by. Null fields in info leave the existing data
    /// unchanged.
    /// </summary>
    public static void UpdateShengeData(PackChPet.ChPet info, ChPet data)
    {
        if (info.shenges != null)
        {
            data.shenges = new Dictionary<int, ChPetShengeItem>();
            foreach (var i in info.shenges)
            {
                var item = new ChPetShengeItem();
                ConvertUtils.CopyProbufFields(i, item);
                data.shenges.Add(item.order_by, item);
            }
        }
        if (info.shenge_dress_orderbys != null)
        {
            data.shenge_dress_orderbys = info.shenge_dress_orderbys;
        }
    }

    /// <summary>
    /// Counts base rows of any avatar type for the sort and caches the count. A count of 0 is not
    /// cached, so a sort with no rows is scanned again on every call.
    /// </summary>
    public static int GetShengeOpenOrderByNum(int pet_sort_id)
    {
        int order_by = 0;
        _shenge_open_order_by_num_dic.TryGetValue(pet_sort_id, out _shenge_open_order_by_num);
        if (_shenge_open_order_by_num <= 0)
        {
            foreach(var item in DB.PetShengeBaseList)
            {
                if (item.sort_id != pet_sort_id) continue;
                _shenge_open_order_by_num++;
            }
            _shenge_open_order_by_num_dic[pet_sort_id] = _shenge_open_order_by_num;
        }
        order_by = _shenge_open_order_by_num;
        return order_by;
    }

    /// <summary>
    /// Adds the experience summed over the pet's levels to its current exp.
    /// </summary>
    public static long GetExpTotal(ChPet ch_pet)
    {
        return GetExpTotal(ch_pet.pet_id, ch_pet.level) +  ch_pet.exp;

    }
    /// <summary>
    /// Sums exp over every PetExpBase row with the pet's quality and level at or below pet_level.
    /// Example: rows of level 1, 2 and 3 with exp 100, 200 and 300 and pet_level 2 give 300.
    /// </summary>
    public static long GetExpTotal(int pet_id, int pet_level)
    {
        PetBase p = DB.PetBaseMap[pet_id];
        long return_exp = 0;
        foreach (PetExpBase a in DB.PetExpBaseList)
        {
            //等级更高或品质不同时跳过
            if (a.level > pet_level || a.quality != p.quality)
            {
                continue;
            }
            return_exp += a.exp;
        }
        return return_exp;
    }

    /// <summary>
    /// 升级
    /// </summary>
    /// <param name="now_exp">宠物当前经验</param>
    /// <param name="pet_upgrade_exp">宠物等级当前所需经验</param>
    /// <param name="pet_level">宠物等级</param>
    /// <param name="max_level">宠物最大等级</param>
    /// <param name="quality">宠物培养品质</param>
    public static int CalcUpgrade(ref long now_exp, int pet_upgrade_exp, int pet_level, int max_level, int quality)
    {
        // Spends now_exp on successive level requirements until it runs out or the cap is reached.
        // It returns the new level and leaves now_exp as the amount carried toward the next level.
        int new_level = pet_level;
        // The requirement for the current level is paid first, before the loop.
        now_exp = now_exp - pet_upgrade_exp;

        // A pet cannot pass the role's level, so max_level is lowered to it when needed.
        var player_level_enough = PluginMM.role.model.role.level >= max_level;
        if (!player_level_enough)
        {
            max_level = PluginMM.role.model.role.level;
        }

        while (now_exp >= 0 && new_level < max_level)
        {
            new_level++;
            // After reaching new_level, the cost looked up is the one for new_level + 1.
            pet_upgrade_exp = DBUtils.GetPetUpgradeExp(quality, new_level + 1);
            now_exp = now_exp - pet_upgrade_exp;
        }
        // Adds back the last requirement subtracted. Example: now_exp 250, cost 100 at level 1,
        // next costs 120 and 200, with a high cap: 150 gives level 2, 30 gives level 3, -170 stops
        // the loop, and the result is level 3 with now_exp 30.
        now_exp = now_exp + pet_upgrade_exp;
        return new_level;
    }
}
