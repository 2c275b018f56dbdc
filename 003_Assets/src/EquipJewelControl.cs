/*
 * Drives the equipment jewel screens by opening the embed-selection and reach-effect panels and by
 * building views of jewels held in the package and embedded in equipment. GetPackageJewels merges
 * package entries that share a ch_equip_id, keeps only jewel sorts, groups them by sort id and
 * orders each group with JewelSortCmp. GetPackageJewelsBySort counts stacks per base id for one
 * sort, and GetJewelKillForceTotal sums jewel_value over the embedded jewels of one sort. The
 * remaining methods report, through function-open checks, whether embedding or hidden holes beyond
 * position 3 are available. OnAppInit must run before the package queries, because they read the
 * cached base map it sets.
 */
using System;
using System.Collections.Generic;
using entity;

class EquipJewelControl : MPanelSelTabCtrl
{
    public EquipJewelModel model;
    public EquipJewelMainPanel _main_panel;
    private EquipJewelEmbedSelPanel _jewel_embed_sel_panel;
    private EquipJewelEmbedSelV110Panel _jewel_embed_sel_v110_panel;
    /// <summary>
    /// Set from DB.EquipBaseMap in OnAppInit and left null until then, so GetPackageJewels and
    /// GetPackageJewelsBySort depend on that call having happened.
    /// </summary>
    private SafeDictionary<int, EquipBase> _equip_base_map;
    private EquipStrongReachEffectPanel _jewel_reach_effect_panel;

    public override void OnAppInit()
    {
        this._equip_base_map = DB.EquipBaseMap;
    }

    /// <summary>
    /// The field is passed by ref, so whatever instance ShowPanel leaves in it is the one returned
    /// to the caller.
    /// </summary>
    public EquipJewelEmbedSelV110Panel ShowJewelEnmbedSelV110Panel()
    {
        this.ShowPanel<EquipJewelEmbedSelV110Panel>(ref this._jewel_embed_sel_v110_panel, true);
        return this._jewel_embed_sel_v110_panel;
    }

    public EquipJewelEmbedSelPanel ShowJewelEnmbedSelPanel()
    {
        this.ShowPanel<EquipJewelEmbedSelPanel>(ref this._jewel_embed_sel_panel, true);
        return this._jewel_embed_sel_panel;
    }

    public void ShowJewelReachEffectPanel()
    {
        ChItemStrongsInfo info = PluginMM.equipBarControl.model.ChItemStrongInfo;
        EquipExtEffectBase currentJewelAddiEffects = EquipUtils.GetJewelAddiEffects(info.reach_jewel_lev);
        EquipExtEffectBase nextJewelAddiEffects = EquipUtils.GetNextJewelAddiEffects(info.reach_jewel_lev);
        // The panel is created here when missing so that its fields can be filled before ShowPanel
        // runs. Later calls reuse the same instance and overwrite the current effect, the next
        // effect and the counts.
        bool isNull = this._jewel_reach_effect_panel == null;
        if (isNull)
        {
            this._jewel_reach_effect_panel = new EquipStrongReachEffectPanel();
        }
        this._jewel_reach_effect_panel.effect_base = currentJewelAddiEffects;
        this._jewel_reach_effect_panel.next_effect_base = nextJewelAddiEffects;
        this._jewel_reach_effect_panel.next_lev_cnt = info.next_jewel_lev_cnt;
        // Fixed at 30 on every call, whatever the strong info holds.
        this._jewel_reach_effect_panel.full_condition_num = 30;
        this.ShowPanel<EquipStrongReachEffectPanel>(ref this._jewel_reach_effect_panel, true);
    }

    public Dictionary<int, List<ChItemPackage>> GetPackageJewels()
    {
        Dictionary<int, ChItemPackage> packageDic = PluginMM.packageControl.model.packageDic;
        Dictionary<int, List<ChItemPackage>> jewelMap = new Dictionary<int, List<ChItemPackage>>();
        // Keyed by ch_equip_id. The first entry seen for a key is copied into a new object, so
        // adding stack_num later changes the copy and not the entries in packageDic. Example: two
        // entries with the same ch_equip_id and stacks of 3 and 5 become one entry with a stack of
        // 8. Its other fields come from whichever entry was enumerated first.
        Dictionary<int, ChItemPackage> mergedMap = new Dictionary<int, ChItemPackage>();
        foreach (int key in packageDic.Keys)
        {
            bool flag = !mergedMap.ContainsKey(packageDic[key].ch_equip_id);
            if (flag)
            {
                ChItemPackage chItemPackage = new ChItemPackage();
                ConvertUtils.CopyFields<ChItemPackage, ChItemPackage>(packageDic[key], chItemPackage);
                mergedMap[packageDic[key].ch_equip_id] = chItemPackage;
            }
            else
            {
                ChItemPackage chItemPackage = mergedMap[packageDic[key].ch_equip_id];
                chItemPackage.stack_num += packageDic[key].stack_num;
            }
        }
        using (Dictionary<int, ChItemPackage>.KeyCollection.Enumerator enumerator2 = mergedMap.Keys.GetEnumerator())
        {
            while (enumerator2.MoveNext())
            {
                int key = enumerator2.Current;
                ChItemPackage chItemPackage = mergedMap[key];
                // The sort is read through the merged copy's equip_id, which is the equip_id of
                // the first entry in its ch_equip_id group. Entries whose sort is not a jewel sort
                // are dropped.
                EquipBase equipBase = this._equip_base_map[chItemPackage.equip_id];
                int equip_sort_id = equipBase.equip_sort_id;
                bool flag2 = EquipUtils.IsJewelEquip(equip_sort_id);
                if (flag2)
                {
                    bool flag3 = !jewelMap.ContainsKey(equip_sort_id);
                    List<ChItemPackage> list;
                    if (flag3)
                    {
                        list = new List<ChItemPackage>();
                        jewelMap[equip_sort_id] = list;
                    }
                    else
                    {
                        list = jewelMap[equip_sort_id];
                    }
                    list.Add(chItemPackage);
                }
            }
        }
        using (Dictionary<int, List<ChItemPackage>>.KeyCollection.Enumerator enumerator3 = jewelMap.Keys.GetEnumerator())
        {
            while (enumerator3.MoveNext())
            {
                int key = enumerator3.Current;
                List<ChItemPackage> list = jewelMap[key];
                // Each group is sorted in place, so the lists in the returned map are already
                // ordered.
                list.Sort(new Comparison<ChItemPackage>(this.JewelSortCmp));
            }
        }
        return jewelMap;
    }

    /// <summary>
    /// Returns 1 when a has the lower jewel_level, -1 when it has the higher one, and 0 when they
    /// are equal, so List.Sort puts higher levels first. List.Sort is not stable, so items with
    /// equal levels have no guaranteed order. Base data is read from DB.EquipBaseMap directly
    /// rather than from the cached field.
    /// </summary>
    private int JewelSortCmp(ChItemPackage a, ChItemPackage b)
    {
        EquipBase ca = DB.EquipBaseMap[a.equip_id];
        EquipBase cb = DB.EquipBaseMap[b.equip_id];
        int r = 0;
        bool lev = ca.jewel_level < cb.jewel_level;
        if (lev)
        {
            r = 1;
        }
        else
        {
            bool flag = ca.jewel_level > cb.jewel_level;
            if (flag)
            {
                r = -1;
            }
        }
        return r;
    }

    /// <summary>
    /// Unlike GetPackageJewels, this does not merge by ch_equip_id. It sums stack_num per
    /// EquipBase.id over every package entry. Example: base ids 10 (stack 2), 10 (stack 4) and 11
    /// (stack 1) in the requested sort give {10: 6, 11: 1}. The map is empty when the sort id is
    /// not a jewel sort.
    /// </summary>
    public Dictionary<int, int> GetPackageJewelsBySort(int equip_sort_id)
    {
        Dictionary<int, ChItemPackage> packageDic = PluginMM.packageControl.model.packageDic;
        Dictionary<int, int> countMap = new Dictionary<int, int>();
        using (Dictionary<int, ChItemPackage>.KeyCollection.Enumerator enumerator = packageDic.Keys.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                int key = enumerator.Current;
                ChItemPackage chItemPackage = packageDic[key];
                EquipBase equipBase = this._equip_base_map[chItemPackage.equip_id];
                bool flag = equip_sort_id == equipBase.equip_sort_id && EquipUtils.IsJewelEquip(equipBase.equip_sort_id);
                if (flag)
                {
                    bool flag2 = !countMap.ContainsKey(equipBase.id);
                    if (flag2)
                    {
                        countMap[equipBase.id] = chItemPackage.stack_num;
                    }
                    else
                    {
                        countMap[equipBase.id] += chItemPackage.stack_num;
                    }
                }
            }
        }
        return countMap;
    }

    public int GetJewelKillForceTotal()
    {
        int result = 0;
        using (Dictionary<int, ChItemStrong>.KeyCollection.Enumerator enumerator = PluginMM.equipBarControl.model.chItemStrongDic.Keys.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                int key = enumerator.Current;
                bool flag = !PluginMM.equipBarControl.model.chItemStrongDic.ContainsKey(key);
                if (!flag)
                {
                    ChItemStrong chItemStrong = PluginMM.equipBarControl.model.chItemStrongDic[key];
                    List<int> embed_jewel_ids = chItemStrong.embed_jewel_ids;
                    bool flag2 = embed_jewel_ids != null && embed_jewel_ids.Count > 0;
                    if (flag2)
                    {
                        for (int i = 0; i < embed_jewel_ids.Count; i++)
                        {
                            // Ids of zero or below are skipped before the base lookup.
                            bool flag3 = embed_jewel_ids[i] <= 0;
                            if (!flag3)
                            {
                                EquipBase equipBase = DB.EquipBaseMap[embed_jewel_ids[i]];
                                // Only embedded jewels whose sort id is 2404 add their
                                // jewel_value. All other sorts are ignored.
                                bool flag5 = equipBase.equip_sort_id == 2404;
                                if (flag5)
                                {
                                    result += equipBase.jewel_value;
                                }
                            }
                        }
                    }
                }
            }
        }
        return result;
    }

    public bool IsOpenHorseJewelEmbed()
    {
        // The result is false when function 142 is closed or when there are no non-empty horse bar
        // items, and true otherwise. The branches below only invert this flag.
        bool flag = !PluginMM.func_open.IsFuncOpen(142) || PluginMM.equipBarControl.model.GetNoEmptyHorseBarItems().Count <= 0;
        bool flag2;
        if (flag)
        {
            flag2 = false;
        }
        else
        {
            flag2 = true;
        }
        return flag2;
    }

    public bool IsOpenOtherJewelEmbed()
    {
        // Same rule as the horse check, using function 143 and the non-empty other bar items.
        bool flag = !PluginMM.func_open.IsFuncOpen(143) || PluginMM.equipBarControl.model.GetNoEmptyOtherBarItems().Count <= 0;
        bool flag2;
        if (flag)
        {
            flag2 = false;
        }
        else
        {
            flag2 = true;
        }
        return flag2;
    }

    /// <summary>
    /// This check and the three after it depend only on their function-open id, with no bar-item
    /// condition.
    /// </summary>
    public bool IsOpenPetBWJewelEmbed()
    {
        bool flag2 = PluginMM.func_open.IsFuncOpen(171);
        return flag2;
    }

    public bool IsOpenPKJewelEmbed()
    {
        bool flag2 = PluginMM.func_open.IsFuncOpen(313);
        return flag2;
    }

    public bool IsOpenDragonEquipJewelEmbed()
    {
        bool flag2 = PluginMM.func_open.IsFuncOpen(303);
        return flag2;
    }

    public bool IsOpenTwostarBWJewelEmbed()
    {
        bool flag2 = PluginMM.func_open.IsFuncOpen(254);
        return flag2;
    }

    /// <summary>
    /// Positions 3 and below always give false here. Position 4 needs only its function check, and
    /// a higher position also needs the previous position in hole_poss. The function id is 212 +
    /// hole_pos - 4, so position 4 checks 212 and position 5 checks 213 once 4 is in hole_poss.
    /// </summary>
    public bool IsEnOpenJewelHideHole(ChItemStrong item_strong, int hole_pos)
    {
        bool isOpen = false;
        bool ret = false;
        bool isNeedCompose = hole_pos > 3;
        if (isNeedCompose)
        {
            List<int> hole_poss = item_strong.hole_poss;
            bool flag = hole_pos == 4 || (hole_poss != null && hole_poss.IndexOf(hole_pos - 1) > -1);
            if (flag)
            {
                isOpen = PluginMM.func_open.IsFuncOpen(212 + hole_pos - 1 - 3);
            }
            else
            {
                isOpen = false;
            }
            ret = isOpen;
        }
        return ret;
    }

    /// <summary>
    /// True only when hole_pos is above 3 and hole_poss contains it. A null hole_poss gives false.
    /// </summary>
    public bool IsOpenedJewelHideHole(ChItemStrong item_strong, int hole_pos)
    {
        bool isOpen = false;
        bool ret = false;
        bool isNeedCompose = hole_pos > 3;
        if (isNeedCompose)
        {
            List<int> hole_poss = item_strong.hole_poss;
            isOpen = ((hole_poss != null) ? (hole_poss.IndexOf(hole_pos) > -1) : false);
            ret = isOpen;
        }
        return ret;
    }
}
