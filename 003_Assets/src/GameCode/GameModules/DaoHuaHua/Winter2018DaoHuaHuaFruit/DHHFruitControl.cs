/*
 * Drives the winter fruit feature. It opens the panel only when function 196 is open and at least
 * one fruit type is usable. It also keeps a red dot on the daily tollgate entry in step with the
 * player's state. OnAppInit subscribes AddDelTimesRedFlag to package, tollgate-times and
 * fruit-model updates, so the dot is recomputed whenever any of them changes. Fruit records are
 * keyed in DB.GuoShiMap by fruit_type * 1000 + level, and a fruit whose level + 1 has no record
 * counts as fully levelled.
 */
using entity;
using mygui2;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class DHHFruitControl : Control
{
    public DHHFruitModel model;
    private DHHFruitPanel dhh_fruit_panel;

    public override void OnAppInit()
    {
        PluginMM.packageControl.model.OnPackageItemUpdate += AddDelTimesRedFlag;
        PluginMM.dhh_tollgate.model.OnTollgateTimesUpdate += AddDelTimesRedFlag;
        model.DHHFruitUpdate += AddDelTimesRedFlag;
    }
    public void ShowDHHFruitPanel()
    {
        if(!PluginMM.func_open.IsFuncOpenAndTip(196))
        {
            return ;
        }
        // With no fruit that has progress and no held level-1 upgrade item, a finish tip is shown
        // instead of the panel.
        if (GetOwnSeedFruitTypes().Count == 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString("winter_activity_finish"));
            return;
        }
        ShowPanel<DHHFruitPanel>(ref dhh_fruit_panel);
    }


    /// <summary>
    /// Example: fruit type 3 at level 12 gives id 3012, which assumes levels stay below 1000.
    /// </summary>
    public int GetGuoshiId(int fruit_type,int level)
    {
        return fruit_type * 1000 + level;
    }
    public void AddDelTimesRedFlag()
    {
        bool need_flag;
        string ownerid;
        // The dot is shown when the function is open and either tollgate times remain or some
        // fruit can be upgraded; otherwise it is removed.
        if (!PluginMM.func_open.IsFuncOpen(196))
        {
            need_flag = false;
        }
        else if (PluginMM.dhh_tollgate.model.GetLeaveTimes() > 0)
        {
            need_flag = true;
        }
        else
        {
            need_flag = IsEnInjuctOrUpLev();
        }

        ownerid = Const.RedFlag_root + DailyWanfaUILogic.GetItemName(DailyActiveDef.DHHTollgate);
        if (need_flag)
        {
            // The offsets -14 and -19 position the dot on the entry.
            UILogic.AddFlag(ownerid, FlagType.RedDot, null, false, -14f, -19f);
            return;
        }
         
        UILogic.RemoveFlag(ownerid);
    }

    public bool IsEnInjuctOrUpLev()
    {
        int num;
        num = 1;
        // Checks the fixed types 1 through 8, independent of model.dhh_fruit_types, so
        // dhh_fruit_dic must hold every one of them.
        while(num <=8)
        {
            if (IsEnInjuctOrUpLev(num, false) == true)
            {
                return true;
            }
            num++;
        }
        return false;
    }
    /// <summary>
    /// Returns true when the next level's need_blood is reached and every required item is held in
    /// at least its stack_num count. When the score falls short, it returns true only if
    /// is_only_check_uplev is false and item 21011022 is held.
    /// </summary>
    public bool IsEnInjuctOrUpLev(int fruit_type, bool is_only_check_uplev = false)
    {
        PackGuoShi.one_guoshi current_one;
        entity.GuoShi upguoshiinfo;
        List<EquipItem> lvupitems;
        List<EquipItem>.Enumerator enumerator;
        EquipItem current;
        int need_num;
        int have_num;
        current_one = model.dhh_fruit_dic[fruit_type];
        int upid = GetGuoshiId(fruit_type, current_one.level + 1);

        var temp = DB.GuoShiMap.HasKey(upid) ? DB.GuoShiMap[upid]:null;
        upguoshiinfo = temp;
        // A missing next-level record means the fruit is already at its top level, so nothing can
        // be done.
        if (upguoshiinfo == null)
        {
            return false;
        }

        if (current_one.score >= upguoshiinfo.need_blood)
        {
            // The first required item held below its needed count makes the whole check fail.
            lvupitems = EquipUtils.EquipIdNumArr2EquipItems(upguoshiinfo.lvup_need_item, null);
            enumerator = lvupitems.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    current = enumerator.Current;
                    need_num = current.stack_num;
                    int equip_id = current.equip_id;
                    have_num = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false);
                    if (have_num < need_num)
                    {
                        return false;
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }
            return true;
        }

        // Reached only when the score is still below need_blood.
        if (!is_only_check_uplev && PluginMM.packageControl.model.GetEquipNumberByID(21011022, false) > 0)
        {
            return true;
        }
        return false;
    }
    public bool IsFruitFullLev(int fruit_type)
    {
        PackGuoShi.one_guoshi current_one;
        int id;
        entity.GuoShi upguoshiinfo;
        bool flag;

        current_one = model.dhh_fruit_dic[fruit_type];
        id = GetGuoshiId(fruit_type, current_one.level + 1);

        var temp = DB.GuoShiMap.HasKey(id) ? DB.GuoShiMap[id] : null;
        GuoShi guoShi = temp;
 
        upguoshiinfo = guoShi;
        // Full level is decided solely by the absence of a record for level + 1.
        bool flag2 = upguoshiinfo == null;
        flag = flag2;
        return flag;
    }
    public List<int> GetOwnSeedFruitTypes()
    {
        List<int> result = new List<int>();
        PackageModel packagemodel = PluginMM.packageControl.model;
        int fruit_type;
        PackGuoShi.one_guoshi current_one;
        bool flag;
        entity.GuoShi info;
        int i;
        using (List<int>.Enumerator enumerator = model.dhh_fruit_types.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                fruit_type = enumerator.Current;
                current_one = model.dhh_fruit_dic[fruit_type];
                // A type counts when it has score or a level above zero.
                flag = current_one.score <= 0 && !(current_one.level > 0);
                if (!flag)
                {
                    result.Add(fruit_type);
                }
                else
                {
                    // For a type with no score or level, the level-1 record must exist, since it
                    // is indexed directly.
                    info = DB.GuoShiMap[GetGuoshiId(fruit_type, 1)];
                    // The step of 2 reads only the even entries of lvup_need_item as equip ids,
                    // and holding any one of them makes the type usable.
                    for (i = 0; i < info.lvup_need_item.Length; i += 2)
                    {
                        flag = packagemodel.GetEquipNumberByID(info.lvup_need_item[i], false) > 0 ;
                        if (flag)
                        {
                            result.Add(fruit_type);
                            break;
                        }
                    }
                }
            }
        }
        return result;
    }

}
