/*
 * Decides from the DB stamp tables and the player's owned stamps in model whether a dragon stamp
 * can be shown or activated, keeps the dragon panel's tab flag current, and shows a summed
 * attribute tip. CanActiveStamp, CanShowStamp and CheckRedDot each walk a stamp's condition table,
 * hand every entry to IsConditonOk and stop at the first entry that fails. CheckRedDot runs on the
 * model's EventDragonUpdate, so model must be assigned and OnAppInit must have run before tab
 * flags refresh on updates.
 */
using System.Collections;
using System.Collections.Generic;
using entity;
using System.Text;

public class DragonStampControl : Control
{
    public DragonStampModel model;
    /// <summary>
    /// Cached highest level in DragonStampLvupList; 0 means not yet computed.
    /// </summary>
    int _max_level;

    public override void OnAppInit()
    {
        model.EventDragonUpdate += CheckRedDot;
    }

    public int MaxLevel
    {
        get
        {
            // Example: rows with levels 1 to 10 give 10. If the list is empty or no level is above
            // 0, the cache stays 0 and every read rescans.
            if (_max_level == 0)
            {
                foreach(DragonStampLvup info in DB.DragonStampLvupList)
                {
                    if (info.level > _max_level)
                    {
                        _max_level = info.level;
                    }
                }
            }
            return _max_level;
        }
    }

    /// <summary>
    /// A stamp with no activate_cond passes. Otherwise every entry must pass, and an empty table
    /// also passes because flag starts true.
    /// </summary>
    public bool CanActiveStamp(int stamp_id)
    {
        DragonStamp info = DB.DragonStampMap[stamp_id];
        bool flag = true;

        if (info.activate_cond != null)
        {
            foreach (DictionaryEntry i in info.activate_cond)
            {
                int key = ConvertUtils.ToInt(i.Key.ToString());
                int value = ConvertUtils.ToInt(i.Value.ToString());
                flag = IsConditonOk(key, value, info);

                if (!flag)
                {
                    break;
                }
            }
            return flag;
        }
        return true;
    }

    public bool CanShowStamp(int stamp_id)
    {
        DragonStamp info = DB.DragonStampMap[stamp_id];
        bool flag = true;

        // Ranks 1 and 4 or higher are always shown; show_condition is only consulted for ranks 2
        // and 3.
        if (info.stamp_rank >= 4 || info.stamp_rank == 1)
        {
            return true;
        }

        if (info.show_condition != null)
        {
            foreach (DictionaryEntry i in info.show_condition)
            {
                int key = ConvertUtils.ToInt(i.Key.ToString());
                int value = ConvertUtils.ToInt(i.Value.ToString());
                flag = IsConditonOk(key, value, info);

                if (!flag)
                {
                    break;
                }
            }
            return flag;
        }
        return true;
    }

    /// <summary>
    /// key picks the kind of requirement and num is its threshold; a key matching no case passes.
    /// </summary>
    public bool IsConditonOk(int key, int num, DragonStamp stamp_base)
    {
        bool flag = true;

        switch (key)
        {
            case StampUtils.ACT_COND_EQUIPSTRONGLEVEL:
                int level = PluginMM.equipBarControl.model.ChItemStrongInfo.reach_jewel_lev;
                flag = level >= num;
                break;
            case StampUtils.ACT_COND_DRAGONLEVEL:
                ChDragon info = PluginMM.dragon.model.GetChDragon(stamp_base.dragon_type);                
                // No dragon record for the stamp's dragon_type fails the check.
                flag = info == null ? false : info.level >= num;
                break;
            case StampUtils.ACT_COND_DRAGONSHENBINLEVEL:
                flag = model.DragonInfo.shenbin_lv >= num;
                break;
            case StampUtils.ACT_COND_DRAGONSTAMP:
                // Rank 1 has no lower rank to depend on, so it passes.
                if (stamp_base.stamp_rank == 1)
                {
                    flag = true;
                    break;
                }
                // For ranks other than 1 and 4, only the first stamp in DragonStampList with the
                // same dragon_type and stamp_type and a rank one lower is checked. It must be
                // owned at level num or higher. Example: rank 3 needs the matching rank 2 stamp at
                // level num. If no such stamp exists, the check fails.
                if (stamp_base.stamp_rank != 4)
                {
                    flag = false;
                    foreach (DragonStamp stamp in DB.DragonStampList)
                    {
                        if(stamp.dragon_type != stamp_base.dragon_type)
                        {
                            continue;
                        }
                        if(stamp.stamp_type != stamp_base.stamp_type)
                        {
                           continue; 
                        }
                        if (stamp.stamp_rank != stamp_base.stamp_rank - 1)
                        {
                            continue;
                        }

                        flag = model.DragonStampDict.ContainsKey(stamp.id);

                        if (flag)
                        {
                            // DragonStampDict holds a level-up row id per stamp, so the level is
                            // read from DragonStampLvupMap.
                            int level_id = model.DragonStampDict[stamp.id];
                            flag = DB.DragonStampLvupMap[level_id].level >= num;
                        }
                        break;
                    }
                }
                else
                {
                    // Rank 4 ignores stamp_type: every rank 3 stamp of the same dragon must be
                    // owned at level num or higher. If there are none, it passes.
                    flag = true;
                    foreach (DragonStamp stamp in DB.DragonStampList)
                    {
                        if (stamp.dragon_type != stamp_base.dragon_type)
                        {
                            continue;
                        }
                        if (stamp.stamp_rank != stamp_base.stamp_rank - 1)
                        {
                            continue;
                        }

                        flag = model.DragonStampDict.ContainsKey(stamp.id);
                        if (flag)
                        {
                            int level_id = model.DragonStampDict[stamp.id];
                            flag = DB.DragonStampLvupMap[level_id].level >= num;
                        }

                        if (!flag)
                        {
                            break;
                        }
                    }
                }
                break;
        }
        return flag;
    }

    /// <summary>
    /// Raises the tab flag when at least one unowned stamp meets all its activation conditions and
    /// can pay its full cost. The loop stops at the first such stamp.
    /// </summary>
    private void CheckRedDot()
    {
        bool flag = false;

        // With the feature closed the tab flag is left unchanged.
        if (!PluginMM.func_open.IsFuncOpen((int)FuncOpen.Dragon_Stamp))
        {
            return;
        }

        foreach (DragonStamp stamp in DB.DragonStampList)
        {
            int stamp_id = stamp.id;

            if (!model.DragonStampDict.ContainsKey(stamp_id))
            {                
                bool flag1 = true;
                if (stamp.activate_cond != null)
                {
                    foreach (DictionaryEntry i in stamp.activate_cond)
                    {
                        int key = ConvertUtils.ToInt(i.Key.ToString());
                        int value = ConvertUtils.ToInt(i.Value.ToString());
                        flag1 = IsConditonOk(key, value, stamp);

                        if (!flag1)
                        {
                            break;
                        }
                    }
                }

                if (flag1)
                {
                    // Each cost entry must be covered. One item id is compared with the role's
                    // silver field; every other id is compared with the package count for that id.
                    foreach (DictionaryEntry i in stamp.get_cost)
                    {
                        int item_id = ConvertUtils.ToInt(i.Key.ToString());
                        int count = ConvertUtils.ToInt(i.Value.ToString());

                        if (item_id == 21011501)
                        {
                            flag1 = PluginMM.role.model.role.silver >= count;
                        }
                        else
                        {
                            flag1 = PluginMM.packageControl.model.GetEquipNumberByID(item_id) >= count;
                        }

                        if (!flag1)
                        {
                            break;
                        }
                    }
                    if (flag1)
                    {
                        flag = true;
                        break;
                    }
                }   
            }
        }


        // Always pushed when the feature is open, so a false value clears the tab flag.
        DragonMainPanel.AddLeftFlags(
            "dragon3_Tab1",
            flag
            );
    }

    /// <summary>
    /// Sums add_foreverattr per attribute key over DragonInfo.stamp_ids, which are level-up row
    /// ids. Example: rows giving one key 10 and 15 show 25.
    /// </summary>
    public void ShowTotalAttribAdd()
    {
        Dictionary<string, float> attr_list = new Dictionary<string, float>();
        foreach(int id in model.DragonInfo.stamp_ids)
        {
            DragonStampLvup info = DB.DragonStampLvupMap[id];

            foreach(DictionaryEntry i in info.add_foreverattr)
            {
                string key = i.Key.ToString();
                float value = ConvertUtils.ToFloat(i.Value.ToString());

                if (!attr_list.ContainsKey(key))
                {
                    attr_list[key] = 0;
                }

                attr_list[key] += value;
            }
        }

        // Copied into a Hashtable because FormatEffectStr is called with Hashtable as its type
        // argument.
        Hashtable ht = new Hashtable();
        foreach(KeyValuePair<string,float> i in attr_list)
        {
            ht[i.Key] = i.Value;
        }

        List<string> list = EquipUtils.FormatEffectStr<Hashtable>(ht, "global_c_plus");

        StringBuilder namebuilder = new StringBuilder();
        // Formatted lines are joined one per line under the localized stamp_add_tip title.
        string name = string.Join("\n", list.ToArray());
        CommonHelpPanel.ShowHelp(Lang.GetString("stamp_add_tip"), name);
    }
}
