/*
 * Groups level-strengthening entries by category and, after a lost PK, compares the player's
 * current power sources with thresholds set for the previous scene. At init the class subscribes
 * to scene entry, and onEnterScene calls ShowStrongPoint only when the last PK was lost.
 * initStrongDic rebuilds strongDic and strongList together from DB.levelStrongList, filtered by
 * open functions. ShowStrongPoint builds one StrongPointValue per open condition plus one for role
 * level, sorts them, and either opens StrongPointPanel or shows a message when every entry is met.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;

public class StrongControl : Control
{
    private StrongPanel m_strongpanel;
    private StrongPointPanel m_pointpanel;
    private StrongLevelPanel m_levelpanel;
    /// <summary>
    /// Keyed by sort_id and holding the same StrongInfo objects as strongList, so items appended
    /// through a dictionary lookup also appear in the ordered list.
    /// </summary>
    public Dictionary<int, StrongInfo> strongDic = new Dictionary<int, StrongInfo>();

    public List<StrongInfo> strongList = new List<StrongInfo>();

    public override void OnAppInit()
    {
        PluginMM.scene.EnterSceneEvent += new Action(onEnterScene);
    }

    /// <summary>
    /// Orders by order descending: orders 3 and 5 give 5 - 3 = 2, so the item with order 5 comes
    /// first.
    /// </summary>
    private int sortlevelStrongitem(LevelStrong itema, LevelStrong itemb)
    {
        return itemb.order - itema.order;
    }

    /// <summary>
    /// Ascending by strongtypeid: types 4 and 2 give 2, so type 2 sorts first.
    /// </summary>
    private int sortStrongTypeitem(StrongInfo itema, StrongInfo itemb)
    {
        return itema.strongtypeid - itemb.strongtypeid;
    }

    public void initStrongDic()
    {
        // Clearing both first makes repeated calls rebuild the data instead of duplicating it.
        strongDic.Clear();
        strongList.Clear();
        for (int i = 0; i < DB.levelStrongList.Count; i++)
        {
            LevelStrong levelStrong = DB.levelStrongList[i];
            // Entries with a closed function are dropped, so a category exists only if at least
            // one of its entries is open.
            if (PluginMM.func_open.IsFuncOpen(levelStrong.function_id))
            {
                StrongInfo value;
                // The first open entry of a sort_id creates the category with its sort_name; later
                // entries are appended to that itemlist.
                bool flag = strongDic.TryGetValue(levelStrong.sort_id, out value);
                if (!flag)
                {
                    value = new StrongInfo();
                    value.strongtypeid = levelStrong.sort_id;
                    value.strongname = levelStrong.sort_name;
                    value.itemlist = new List<LevelStrong>();
                    strongDic.Add(levelStrong.sort_id, value);
                    strongList.Add(value);
                }

                value.itemlist.Add(levelStrong);
            }
        }

        for (var i = 0; i < strongList.Count; i++)
        {
            strongList[i].itemlist.Sort(sortlevelStrongitem);
        }

        strongList.Sort(sortStrongTypeitem);
    }

    public void ShowStrongPanel()
    {
        // Goes through PluginMM.strong rather than calling the method on this instance.
        PluginMM.strong.ShowStrongLevelPanel();
    }

    private void onEnterScene()
    {
        if (PluginMM.scene.LastPkResult == PkResult.Lost)
        {
            ShowStrongPoint();
        }
    }

    /// <summary>
    /// Unmet entries come before met ones; within the same state, a lower curpoint/needpoint ratio
    /// sorts first, e.g. 50/100 = 0.5 before 80/100 = 0.8.
    /// </summary>
    private int sortStrongItem(StrongPointValue infoa, StrongPointValue infob)
    {
        bool flag = infoa.isPerfect && !infob.isPerfect;
        if (flag)
        {
            return 1;
        }

        bool flag2 = !infoa.isPerfect && infob.isPerfect;
        if (flag2)
        {
            return -1;
        }

        float num = (float)infoa.curpoint / (float)infoa.needpoint;
        float num2 = (float)infob.curpoint / (float)infob.needpoint;
        bool flag3 = num == num2;
        if (flag3)
        {
            return 0;
        }

        return num > num2 ? 1 : -1;
    }

    public void ShowStrongPoint()
    {
        bool flag = !PluginMM.func_open.IsFuncOpen(69);
        if (flag)
        {
            return;
        }

        // Thresholds come from the scene just left, not the one entered.
        SceneBase prev_scene_base = PluginMM.scene.model.prev_scene_base;
        Log.LogInfo("StrongPoint id " + prev_scene_base.id);
        // Read before the strongpointMap check, so the scene id must exist in DB.SceneBaseMap.
        int tj_level = DB.SceneBaseMap[prev_scene_base.id].tj_level;
        bool flag2 = !DB.strongpointMap.HasKey(prev_scene_base.id);
        if (flag2)
        {
            return;
        }

        Log.LogInfo("StrongPoint");
        bool flag3 = m_pointpanel == null;
        if (flag3)
        {
            // Created lazily and reused across calls.
            m_pointpanel = new StrongPointPanel();
        }

        Strongpoint strongpoint = DB.strongpointMap[prev_scene_base.id];
        List<StrongPointValue> list = new List<StrongPointValue>();
        bool allPerfect = true;
        // Each hashtable gives a strong type (im_way_id), the needed points (param1) and a factor
        // (condition_args) applied to the player's value.
        foreach (Hashtable condition in strongpoint.get_way)
        {
            int typeId = HashtableUtils.GetInt(condition, "im_way_id");
            int needPoint = HashtableUtils.GetInt(condition, "param1");
            float num4 = HashtableUtils.GetFloat(condition, "condition_args");
            StrongType strongType = DB.strongTypeMap[typeId];
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            PluginMM.pet.GetPetEachEvaluateScore(out num, out num2, out num3);
            // A closed condition adds no entry and cannot clear allPerfect.
            bool flag4 = !PluginMM.func_open.IsFuncOpen(strongType.function_id);
            if (flag4)
            {
                continue;
            }

            StrongPointValue strongPointValue = new StrongPointValue();
            strongPointValue.needpoint = needPoint;
            strongPointValue.typeinfo = strongType;
            float num5 = 0f;
            // Each branch picks one power source by function_id and scales it by the factor:
            // equipment fight 2000 with factor 0.5 gives curpoint 1000, which against needpoint
            // 1200 is unmet. An id matching no branch leaves curpoint as StrongPointValue starts
            // it.
            if (strongType.function_id == 17)
            {
                num5 = PluginMM.equipBarControl.GetEquipFight();
                strongPointValue.curpoint = num5 * num4;
            }
            else if (strongType.function_id == 10)
            {
                num5 = PluginMM.pet.GetAllPetFight();
                strongPointValue.curpoint = num5 * num4;
            }
            else if (strongType.function_id == 5)
            {
                num5 = PluginMM.zuoqi.model.ChHorseInfoData.fight_capacity;
                strongPointValue.curpoint = num5 * num4;
            }
            else if (strongType.function_id == 20)
            {
                num5 = PluginMM.equipBarControl.GetJewelFight();
                strongPointValue.curpoint = num5 * num4;
            }
            else if (strongType.function_id == 14)
            {
                num5 = PluginMM.petEquipControl.GetPetBaowuFCTotal();
                strongPointValue.curpoint = num5 * num4;
            }
            else if (strongType.function_id == 12)
            {
                num5 = num;
                strongPointValue.curpoint = num5 * num4;
            }
            else if (strongType.function_id == 13)
            {
                num5 = num2;
                strongPointValue.curpoint = num5 * num4;
            }
            else if (strongType.function_id == 39)
            {
                num5 = num3;
                strongPointValue.curpoint = num5 * num4;
            }

            // Reaching needpoint exactly counts as met.
            bool flag5 = strongPointValue.curpoint < strongPointValue.needpoint;
            if (flag5)
            {
                strongPointValue.isPerfect = false;
                allPerfect = false;
            }
            else
            {
                strongPointValue.isPerfect = true;
            }

            list.Add(strongPointValue);
        }

        // Extra entry comparing role level with the previous scene's tj_level, added whatever the
        // conditions are.
        StrongPointValue strongPointValue2 = new StrongPointValue();
        strongPointValue2.ItemGetID = 89000001;
        strongPointValue2.needpoint = tj_level;
        int level = PluginMM.role.model.role.level;
        strongPointValue2.curpoint = level;
        bool flag6 = level < tj_level;
        if (flag6)
        {
            strongPointValue2.isPerfect = false;
            allPerfect = false;
        }
        else
        {
            strongPointValue2.isPerfect = true;
        }

        // Built locally rather than taken from DB.strongTypeMap, setting only pic and title.
        strongPointValue2.typeinfo = new StrongType();
        strongPointValue2.typeinfo.pic = "czq";
        strongPointValue2.typeinfo.title = Lang.GetString("65002");
        list.Add(strongPointValue2);

        list.Sort(sortStrongItem);
        m_pointpanel.StrongInfo = list;
        m_pointpanel.needFightPower = strongpoint.fight_capacity;
        // The point panel opens when any entry falls short; when all are met, a message panel is
        // shown instead.
        bool flag7 = !allPerfect || list.Count <= 0;
        if (flag7)
        {
            ShowPanel<StrongPointPanel>(ref m_pointpanel, true);
        }
        else
        {
            CommonMessagePanel.ShowPanel(Lang.GetString("65003"), Lang.GetString("65004"), null, null, null, null, Lang.GetString("65005"), "", "", "", "", 0, UnityEngine.TextAnchor.UpperLeft, true);
        }
    }

    public void ShowStrongLevelPanel()
    {
        // Uses IsFuncOpenAndTip, not the IsFuncOpen that ShowStrongPoint uses; the panel opens
        // only when function 69 is open.
        bool flag = !PluginMM.func_open.IsFuncOpenAndTip(69);
        if (!flag)
        {
            ShowPanel<StrongLevelPanel>(ref m_levelpanel);
        }
    }
}
