/*
 * Keeps two UI red flags up to date and offers lookups over the pet equip bars held in
 * model.PetEquipDic. OnAppInit subscribes handlers to events from the pet, role, package and
 * func-open models. Each handler calls AddDelDressRedFlag, AddDelJinglianRedFlag or both. Those
 * two walk PetEquipDic through the per-bar and per-item checks, which compare equipped items with
 * package contents, pet data and role silver, then add or remove the flag. The class also creates
 * its selection panels when first needed and reuses them after that. Its query helpers read
 * PetEquipDic without changing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using mygui2;

internal partial class PetEquipControl : MPanelSelTabCtrl
{
    /// <summary>
    /// Holds PetEquipDic, the state shared by nearly every method. Its outer key is a bar id and
    /// its inner key is used as an equip sort id by the checks below.
    /// </summary>
    public PetEquipModel model;
    /// <summary>
    /// Created only by CreateMainPanel and kept for reuse. OnRestart clears its selected pet but
    /// keeps the panel itself.
    /// </summary>
    public PetZhRongMainPanel _main_panel;
    /// <summary>
    /// Created on the first ShowFightHtSelPanel call and reused after that.
    /// </summary>
    public PetFightHtSelPanel fight_ht_sel_panel;
    /// <summary>
    /// Created on the first ShowBWJinglianCLSelPanel call and reused after that.
    /// </summary>
    public BWJinglianCLSelPanel bw_jinglian_cl_sel_panel;

    public PetZhRongMainPanel GetMainPanel()
    {
        return this._main_panel;
    }

    /// <summary>
    /// Wires every flag recompute to the events it depends on, so it must run before any of those
    /// events can fire. Calling it twice would subscribe each handler twice, and each event would
    /// then recompute its flags twice.
    /// </summary>
    public override void OnAppInit()
    {
        model.OnPetEquipBarUpdate += OnPetEquipBarUpdate;
        PluginMM.role.model.RoleLevelUpEvent += RoleLevelUpEvent;
        model.OnPetEquipBarInit += OnPetEquipBarInit;
        PluginMM.pet.model.OnPetXianjiFinish += OnPetXianjiFinish;
        PluginMM.pet.model.OnPetHuanhuaEatPets += OnPetHuanhuaEatPets;

        PluginMM.packageControl.model.OnPackageItemUpdate += OnPackageItemUpdate;
        PluginMM.pet.model.OnPetFightInfoUpdate += OnPetFightInfoUpdate;


        PluginMM.pet.model.OnGetAllPets += OnGetAllPets;

        PluginMM.func_open.model.OpenChangeEvent += OpenChangeEvent;
    }

    public override void OnRestart()
    {
        // With no panel created yet, there is no selection to clear.
        if (_main_panel == null)
        {
            return;
        }
        _main_panel.cur_sel_pet = null;
    }

    public void CreateMainPanel()
    {
        // Safe to call repeatedly: a second call keeps the existing panel and any state it holds.
        if (_main_panel != null)
        {
            return;
        }
        _main_panel = new PetZhRongMainPanel();
    }

    void OnGetAllPets()
    {
        AddDelDressRedFlag();
    }

    void OpenChangeEvent()
    {
        AddDelJinglianRedFlag();
    }

    void OnPetEquipBarInit()
    {
        // Bar data has just been filled, so both flags are recomputed from it.
        AddDelDressRedFlag();
        //下面宝物注灵增加红点
        AddDelJinglianRedFlag();
    }

    void OnPetEquipBarUpdate(int bar_id, int equip_sort_id)
    {
        AddDelDressRedFlag();
    }

    void OnPackageItemUpdate()
    {
        // Runs before the flag recompute. Both flags read package contents through
        // IsOwnEquipByEquipSortId, packageTypeDic and GetItemByEquipid.
        PluginMM.petEquipControl.model.GetPetEquipOrSend();
        AddDelDressRedFlag();
        AddDelJinglianRedFlag();
    }

    void OnPetFightInfoUpdate()
    {
        AddDelDressRedFlag();
    }

    void RoleLevelUpEvent()
    {
        // Level-ups only refresh the dress flag once func 62 is open. Before that the flag is left
        // as it was.
        if (!PluginMM.func_open.IsFuncOpen(62))
        {
            return;
        }
        AddDelDressRedFlag();
    }

    void OnPetXianjiFinish(List<int> a)
    {
        AddDelDressRedFlag();
    }

    void OnPetHuanhuaEatPets(List<int> a, Hashtable _ht)
    {
        AddDelDressRedFlag();
    }


    public int FindBarIdByChEquipID(int ch_equip_id, UInt64 gcid = 0)
    {
        // Stays -1 when the caller's own bars hold no item with this ch_equip_id.
        int fight_bar_id = -1;
        // Bars of other roles are resolved by other_role's model. Only the caller's own bars are
        // scanned here.
        if (!ObjUtils.IsSelfRole(gcid))
        {
            //非自己
            fight_bar_id = PluginMM.other_role.model.GetOtherPetItemBarId(gcid, ch_equip_id);
        }
        else
        {
            // 自己
            foreach (int bar_id in model.PetEquipDic.Keys)
            {
                // Returns the first bar found in the dictionary's enumeration order. Empty slots
                // hold ch_equip_id 0, so passing 0 matches the first empty slot found.
                foreach (int order_by in model.PetEquipDic[bar_id].Keys)
                {
                    entity.PetBaowuItem item = model.PetEquipDic[bar_id][order_by];
                    if (item.ch_equip_id == ch_equip_id)
                    {
                        return bar_id;
                    }
                }
            }
        }

        return fight_bar_id;

    }


    public void AddDelDressRedFlag()
    {
        bool is_add = false;
        PetControl pc = PluginMM.pet;
        FuncOpenControl func = PluginMM.func_open;
        // While func 10 is closed, is_add stays false and the flag is always removed.
        if (PluginMM.func_open.IsFuncOpen(10))
        {
            if (this.model.PetEquipDic.Count <= 0)
            {
                // With no bar data at all, the pet model's own is_en_dress_bw_red_flag decides.
                is_add = PluginMM.pet.model.is_en_dress_bw_red_flag;
            }
            else
            {
                foreach (int bar_id in this.model.PetEquipDic.Keys)
                {
                    // Only bars 0, 1 and 2 take part. Any bar id of 3 or more is ignored.
                    if (bar_id >= 3)
                    {
                        continue;
                    }
                    int cpid = pc.GetCPidByBarId(bar_id);
                    // A bar without a pet can only raise the flag if a pet is available through
                    // IsHasHtFightCPet. Bar 1 also needs func 62, bar 2 needs func 63, and bar 0
                    // needs no func check.
                    if (cpid <= 0)
                    {
                        if (bar_id == 1)
                        {
                            if (func.IsFuncOpen(62) && pc.IsHasHtFightCPet())
                            {
                                is_add = true;
                            }
                        }
                        else if (bar_id == 2)
                        {
                            if (func.IsFuncOpen(63) && pc.IsHasHtFightCPet())
                            {
                                is_add = true;
                            }
                        }
                        else if (bar_id == 0)
                        {
                            //出战中
                            if (pc.IsHasHtFightCPet())
                            {
                                is_add = true;
                            }
                        }
                        // An empty bar never reaches the per-pet checks below.
                        continue;
                    }

                    // For a bar with a pet, the flag comes from a dressable or better item, or
                    // failing that from a better pet in IsBetterEnHtOrFight. The first bar that
                    // qualifies ends the loop.
                    is_add = IsEnDressBWRedFlag(bar_id);
                    if (!is_add)
                    {
                        is_add = IsBetterEnHtOrFight(cpid);
                    }

                    if (is_add)
                    {
                        break;
                    }
                }
            }
        }

        if (!is_add)
        {
            // The flag key is the integer value of UIMenuOpenID.PetEquipBWID written as a string.
            UILogic.RemoveFlag((((int)UIMenuOpenID.PetEquipBWID).ToString()));
        }
        else
        {
            UILogic.AddFlag((((int)UIMenuOpenID.PetEquipBWID).ToString()));
        }
    }

    public bool IsEnDressBWRedFlag(int bar_id)
    {
        // Returns false while func 44 is closed or when the bar has no data.
        if (!PluginMM.func_open.IsFuncOpen(44))
        {
            return false;
        }
        if (!this.model.PetEquipDic.ContainsKey(bar_id))
        {
            return false;
        }

        entity.PetBase cpb = null;
        int cpid = PluginMM.pet.GetCPidByBarId(bar_id);
        // The pet base is only looked up when a pet sits on the bar. With no pet, cpb stays null
        // and only the empty-slot test below can succeed.
        if (cpid > 0)
        {
            entity.ChPet cp = PluginMM.pet.model.PetsDict[cpid];
            cpb = DB.PetBaseMap[cp.pet_id];
        }

        bool is_add = false;

        Dictionary<int, entity.PetBaowuItem> eds = this.model.PetEquipDic[bar_id];
        using (Dictionary<int, entity.PetBaowuItem>.KeyCollection.Enumerator it = eds.Keys.GetEnumerator())
        {
            while (it.MoveNext())
            {
                int order_by = it.Current;
                entity.PetBaowuItem baowu_item = eds[order_by];
                // An empty slot raises the flag as soon as the package holds any equip whose sort
                // matches the slot key.
                if (baowu_item.ch_equip_id == 0 && PluginMM.packageControl.model.IsOwnEquipByEquipSortId(order_by))
                {
                    is_add = true;
                    break;
                }
                // Filled slots are only compared with the package when a pet base exists, because
                // fate checks need it.
                if (baowu_item.ch_equip_id <= 0 || cpb == null)
                {
                    continue;
                }
                if (CheckPackageHasBetterBW(cpb, baowu_item, bar_id))
                {
                    is_add = true;
                    break;
                }
            }
        }

        return is_add;

    }

    public bool IsBetterEnHtOrFight(int ch_pet_id)
    {
        PetModel pm = PluginMM.pet.model;
        // Resolves the pet by id and defers to the ChPet overload.
        entity.ChPet ch_pet = pm.PetsDict[ch_pet_id];
        return IsBetterEnHtOrFight(ch_pet);

    }


    // 判断每一个合体和 出战的宝像 是不是好于身上的
    public bool IsBetterEnHtOrFight(entity.ChPet ch_pet)
    {
        bool flag;
        PetModel pm = PluginMM.pet.model;
        // Pets above level 15, or with any star, are never flagged. For example, level 16 with
        // star 0 returns false, while level 10 with star 0 goes on to the scan.
        if (ch_pet.level > 15 || ch_pet.star > 0)
        {
            return false;
        }

        SafeDictionary<int, entity.PetBase> petbasemap = DB.PetBaseMap;
        entity.PetBase cur_pet_base = petbasemap[ch_pet.pet_id];

        // Looks for another pet of the same sort_id with strictly higher aptitude that is neither
        // fighting nor heti. The pet itself is skipped because its aptitude is equal. For example,
        // current aptitude 3 and a free same-sort pet at 4 gives true.
        foreach (entity.ChPet p in pm.PetsList)
        {
            entity.PetBase pet_base = petbasemap[p.pet_id];
            if (pet_base.sort_id != cur_pet_base.sort_id)
            {
                continue;
            }
            if (pet_base.aptitude <= cur_pet_base.aptitude)
            {
                continue;
            }
            flag = pm.IsFightOrHeti(p.id);
            if (flag)
            {
                continue;
            }
            return true;
        }
        return false;
    }


    //判断是否有开启宝物注灵的条件
    public bool IsOpenBaowuJinglian()
    {
        bool is_open = false;
        // Func 113 being open is enough.
        is_open = PluginMM.func_open.IsFuncOpen(113);

        if (!is_open)
        {
            // Otherwise it is open once at least 4 baowu of quality 7 or above share one equip
            // sort, counting equipped and package items together.
            is_open = IsOwnSameSortBWNumByQuality(7, 4);
        }
        return is_open;
    }

    // 检查 包裹 是否有更好的宝物，
    public bool CheckPackageHasBetterBW(entity.PetBase pet_base, entity.PetBaowuItem pet_baowu_item, int bar_id)
    {
        bool is_add = false;
        SafeDictionary<int, entity.EquipBase> equipbasemap = DB.EquipBaseMap;
        entity.EquipBase cur_ebase = equipbasemap[pet_baowu_item.equip_id];
        bool is_fateing;
        // Fate only counts on bars below 3. On bars 3 and above the comparison is by quality
        // alone.
        if (bar_id < 3)
        {
            is_fateing = PetEquipUtils.hasFate(cur_ebase.id, pet_base);
        }
        else
        {
            is_fateing = false;
        }

        Dictionary<int, List<entity.ChItemPackage>> packages = PluginMM.packageControl.model.packageTypeDic;
        List<entity.ChItemPackage> ps = null;
        // Only package entries in the same package_type list as the equipped item are examined. If
        // no such list exists, the result is false.
        if (packages.ContainsKey(cur_ebase.package_type))
        {
            ps = packages[cur_ebase.package_type];
        }

        if (ps != null)
        {
            using (List<entity.ChItemPackage>.Enumerator it = ps.GetEnumerator())
            {
                while (it.MoveNext())
                {
                    entity.ChItemPackage p = it.Current;
                    // Skips entries with no equip and entries with an empty stack.
                    if (p.equip_id <= 0)
                    {
                        continue;
                    }
                    if (p.stack_num <= 0)
                    {
                        continue;
                    }
                    entity.EquipBase e_base = equipbasemap[p.equip_id];
                    // A candidate must fill the same equip sort as the equipped item.
                    if (e_base.equip_sort_id != cur_ebase.equip_sort_id)
                    {
                        continue;
                    }

                    bool e_fateing;
                    if (bar_id < 3)
                    {
                        e_fateing = PetEquipUtils.hasFate(e_base.id, pet_base);
                    }
                    else
                    {
                        e_fateing = false;
                    }

                    bool is_better;
                    // If the equipped item has no fate, a candidate wins by having fate or higher
                    // quality. If it does have fate, the candidate needs both fate and higher
                    // quality. For example, equipped quality 5 without fate against candidate 4
                    // with fate gives true. Equipped 5 with fate against candidate 6 without fate
                    // gives false.
                    if (!is_fateing)
                    {
                        is_better = e_fateing || cur_ebase.quality < e_base.quality;
                    }
                    else
                    {
                        is_better = e_fateing && cur_ebase.quality < e_base.quality;
                    }

                    // The first better candidate ends the scan.
                    if (is_better)
                    {
                        is_add = true;
                        break;
                    }
                }
            }
        }
        else
        {
            is_add = false;
        }
        return is_add;
    }



    // 宝物注灵红点
    // 有空间 >=紫色品质宝物，材料够，设置红点
    public void AddDelJinglianRedFlag()
    {
        bool is_add = false;
        Dictionary<int, Dictionary<int, entity.PetBaowuItem>> pet_equip_dic = PluginMM.petEquipControl.model.PetEquipDic;
        // While func 113 is closed the flag is removed. Otherwise any bar that qualifies raises
        // it.
        if (PluginMM.func_open.IsFuncOpen(113))
        {
            foreach (int bar_id in pet_equip_dic.Keys)
            {
                if (IsHasJinglianRedFlagByBarId(bar_id))
                {
                    is_add = true;
                    break;
                }
            }
        }

        if (!is_add)
        {
            // The flag key is the integer value of UIMenuOpenID.PetEquipJinglianID written as a
            // string.
            UILogic.RemoveFlag((((int)UIMenuOpenID.PetEquipJinglianID).ToString()));
        }
        else
        {
            UILogic.AddFlag((((int)UIMenuOpenID.PetEquipJinglianID).ToString()));
        }
    }
    public bool IsHasJinglianRedFlagByBarId(int bar_id)
    {
        bool is_add = false;
        SafeDictionary<int, entity.EquipBase> equipbasemap = DB.EquipBaseMap;
        Dictionary<int, Dictionary<int, entity.PetBaowuItem>> pet_equip_dic = PluginMM.petEquipControl.model.PetEquipDic;
        if (pet_equip_dic.ContainsKey(bar_id))
        {
            Dictionary<int, entity.PetBaowuItem> dpb = pet_equip_dic[bar_id];
            entity.PetBaowuItem pb_item = null;
            entity.EquipBase tmp_eb = null;
            // Reads inner keys 1031 through 1036 by indexer, six slots in all. Each of those keys
            // must exist in the bar's dictionary, since a Dictionary indexer throws on a missing
            // key.
            for (int index = 1031; index <= 1036; index++)
            {
                pb_item = dpb[index];
                if (pb_item.equip_id <= 0 || pb_item.ch_equip_id <= 0)
                {
                    // 身上没有，跳过
                    continue;
                }
                tmp_eb = equipbasemap[pb_item.equip_id];
                // Only items of quality 7 or above can raise this flag.
                if (tmp_eb.quality < 7)
                {
                    continue;
                }
                if (IsHasJinglianRedFlagByBaowu(tmp_eb, pb_item))
                {
                    is_add = true;
                    break;
                }
            }
        }
        return is_add;
    }
    // 注灵展示红点, 条件满足，没满就显示红点
    public bool IsHasJinglianRedFlagByBaowu(entity.EquipBase bw_equip_base, entity.PetBaowuItem baowu_item)
    {
        bool retval = false;
        entity.EquipJinglianBase jl_base_next;
        // An item already at the max level for its sort and quality never shows the flag. For
        // example, with max 10, jl_lev 10 gives false and jl_lev 9 checks the materials for level
        // 10.
        if (EquipUtils.GetBWJinglianMaxLev(bw_equip_base.equip_sort_id, bw_equip_base.quality) > baowu_item.jl_lev)
        {
            // The next-level config returned through out is not used here.
            retval = IsJinglianCailiaoEnough(bw_equip_base, baowu_item, out jl_base_next);
        }
        else
        {
            retval = false;
        }

        return retval;
    }

    // 宝物注灵材料是否够
    public bool IsJinglianCailiaoEnough(entity.EquipBase bw_equip_base, entity.PetBaowuItem baowu_item, out entity.EquipJinglianBase next_jinglian_base)
    {
        bool is_enough = false;
        entity.EquipJinglianBase jinglian_base = null;
        entity.ChItemPackage package1 = null;
        // Looks up the config for the level after the current one, by sort and prof. It is handed
        // back through next_jinglian_base whether or not the materials are enough, so callers can
        // show the next requirements.
        jinglian_base = EquipUtils.GetJinglianBase(bw_equip_base.equip_sort_id, bw_equip_base.prof, baowu_item.jl_lev + 1);
        next_jinglian_base = jinglian_base;
        // The main material is counted first. GetItemByEquipid returning null counts as zero.
        package1 = PluginMM.packageControl.model.GetItemByEquipid(jinglian_base.need_equip_id);
        int num1 = 0;
        if (package1 != null)
        {
            num1 = package1.stack_num;
        }
        // Only when the main material is missing are the alternative ids tried in order, stopping
        // at the first with a positive stack. For example, with others [a, b], a at 0 and b at 3,
        // num1 becomes 3.
        if (num1 <= 0 && jinglian_base.need_other_equip_ids != null && jinglian_base.need_other_equip_ids.Length > 0)
        {
            // 看看 额外的 材料
            int[] other_ids = jinglian_base.need_other_equip_ids;
            int index = 0;
            int id = 0;
            while (index < other_ids.Length)
            {
                id = other_ids[index];
                entity.ChItemPackage pk = PluginMM.packageControl.model.GetItemByEquipid(id);
                num1 = 0;
                if (pk != null)
                {
                    num1 = pk.stack_num;
                }
                if (num1 > 0)
                {
                    break;
                }
                index++;
            }
        }
        // One unit of any accepted material is enough here. After that, role silver must be at
        // least the config's silver.
        if (num1 < 1)
        {
            is_enough = false;
        }
        else if (PluginMM.role.model.role.silver < jinglian_base.silver)
        {
            // 没有银币
            is_enough = false;
        }
        else
        {
            is_enough = true;
        }
        return is_enough;
    }

    protected override bool BeforeShowMainPanelCheck()
    {
        bool retval = false;
        // With no pets, a message is shown whose action opens the mall through activityMainCtrl,
        // and the panel is not shown.
        if (PluginMM.pet.model.PetsList.Count == 0)
        {
            CommonMessagePanel.ShowCustom1("",
                Lang.GetString("looklooklooklook"), Lang.GetString("GoReChargeMall"),
                () =>
                {
                    PluginMM.activityMainCtrl.ShowMainPanel(((int)UIMenuOpenID.MallID).ToString(), "");
                }, null);
            return false;
        }
        retval = true;
        return retval;
    }

    public void ShowFightHtSelPanel(int bar_id)
    {
        // Maps the bar to a selection type, then uses the overload below.
        PetFightHtSelPanel.SelType sel_type = this.GetFightHtSelType(bar_id);
        this.ShowFightHtSelPanel(sel_type);

    }

    public void ShowFightHtSelPanel(PetFightHtSelPanel.SelType sel_type)
    {
        if (this.fight_ht_sel_panel == null)
        {
            this.fight_ht_sel_panel = new PetFightHtSelPanel();
        }
        // sel_type is set on every call before Show, so a reused panel shows the latest type.
        this.fight_ht_sel_panel.sel_type = sel_type;
        this.fight_ht_sel_panel.Show();
    }

    public void ShowBWJinglianCLSelPanel(int now_sel_cheid, entity.EquipJinglianBase jinglian_base, Action<entity.EquipItem> OnSelCailiaoEventHandle)
    {
        if (this.bw_jinglian_cl_sel_panel == null)
        {
            this.bw_jinglian_cl_sel_panel = new BWJinglianCLSelPanel();
            // The handler is subscribed only when the panel is first created. A handler passed on
            // later calls is not attached.
            this.bw_jinglian_cl_sel_panel.OnSelCailiaoEvent += OnSelCailiaoEventHandle;
        }
        // The config and the selected material id are refreshed on every call before the panel is
        // shown.
        this.bw_jinglian_cl_sel_panel.next_jinglian_base = jinglian_base;
        this.bw_jinglian_cl_sel_panel.now_sel_cailiao_cheid = now_sel_cheid;

        base.ShowPanel<BWJinglianCLSelPanel>(ref this.bw_jinglian_cl_sel_panel);

    }

    public PetFightHtSelPanel.SelType GetFightHtSelType(int bar_id)
    {
        PetFightHtSelPanel.SelType sel_type;
        switch (bar_id)
        {
            // Bar 0 and any unknown bar map to FIGHT, bar 1 maps to HETI_IN, and bar 2 maps to
            // HETI_OUT.
            case 0:
                sel_type = PetFightHtSelPanel.SelType.FIGHT;
                break;
            case 1:
                sel_type = PetFightHtSelPanel.SelType.HETI_IN;
                break;
            case 2:
                sel_type = PetFightHtSelPanel.SelType.HETI_OUT;
                break;
            default:
                sel_type = PetFightHtSelPanel.SelType.FIGHT;
                break;
        }
        return sel_type;
    }

    public Dictionary<int, entity.PetBaowuItem> GetPetBaowuItemsBySort(int equip_sort_id)
    {
        // Maps bar id to the equipped item of the given sort. Bars whose item of that sort is
        // empty are left out.
        Dictionary<int, entity.PetBaowuItem> retdic = new Dictionary<int, entity.PetBaowuItem>();
        Dictionary<int, Dictionary<int, entity.PetBaowuItem>> dic = this.model.PetEquipDic;
        foreach (int bar_id in dic.Keys)
        {
            Dictionary<int, entity.PetBaowuItem> dictionary = dic[bar_id];
            foreach (int key2 in dictionary.Keys)
            {
                if (key2 == equip_sort_id && dictionary[key2].ch_equip_id > 0)
                {
                    retdic.Add(bar_id, dictionary[key2]);
                    // Inner keys are unique, so each bar adds at most one entry and Add never
                    // meets a duplicate bar id.
                    break;
                }
            }
        }
        return retdic;
    }

    public List<entity.ChItemBar> GetNoEmptyPetBWBarItemsByBarId(int bar_id)
    {
        // Stays empty when the bar is unknown or holds no equipped items.
        List<entity.ChItemBar> ret_bars = new List<entity.ChItemBar>();
        Dictionary<int, Dictionary<int, entity.PetBaowuItem>> dic = this.model.PetEquipDic;
        bool flag = dic.ContainsKey(bar_id);
        if (flag)
        {
            Dictionary<int, entity.PetBaowuItem> dictionary = dic[bar_id];
            using (Dictionary<int, entity.PetBaowuItem>.KeyCollection.Enumerator enumerator = dictionary.Keys.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    int key = enumerator.Current;
                    entity.PetBaowuItem petBaowuItem = dictionary[key];
                    flag = petBaowuItem.ch_equip_id <= 0;
                    if (!flag)
                    {
                        entity.ChItemBar chItemBar = new entity.ChItemBar();
                        // The display position comes from PetEquipUtils using the bar and the sort
                        // key, not from the key itself.
                        chItemBar.order_by = PetEquipUtils.GetOrderByByEquipSort(bar_id, key);
                        chItemBar.equip_id = petBaowuItem.equip_id;
                        chItemBar.ch_equip_id = petBaowuItem.ch_equip_id;
                        ret_bars.Add(chItemBar);
                    }
                }
            }
        }

        // Sorts ascending by order_by. Equal positions compare as 0, so their relative order is
        // not fixed.
        ret_bars.Sort(delegate (entity.ChItemBar a, entity.ChItemBar b)
        {
            int ret;
            if (a.order_by < b.order_by)
            {
                ret = -1;
            }
            else
            {
                if (a.order_by <= b.order_by)
                {
                    ret = 0;
                }
                else
                {
                    ret = 1;
                }
            }

            return ret;
        });
        return ret_bars;
    }

    public entity.ChItemBar GetPetBWBarItemByBarIdOrderBy(int bar_id, int bar_order_by)
    {
        // Returns null when the bar is unknown or no equipped slot maps to the requested position.
        entity.ChItemBar item = null;
        Dictionary<int, Dictionary<int, entity.PetBaowuItem>> dic = this.model.PetEquipDic;
        if (dic.ContainsKey(bar_id))
        {
            Dictionary<int, entity.PetBaowuItem> dictionary = dic[bar_id];
            using (Dictionary<int, entity.PetBaowuItem>.KeyCollection.Enumerator enumerator = dictionary.Keys.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    int key = enumerator.Current;
                    entity.PetBaowuItem petBaowuItem = dictionary[key];
                    int order_by = PetEquipUtils.GetOrderByByEquipSort(bar_id, key);
                    // Only equipped slots can match. The first slot whose computed position equals
                    // bar_order_by is returned as a new ChItemBar.
                    if (petBaowuItem.ch_equip_id > 0)
                    {
                        if (order_by == bar_order_by)
                        {
                            item = new entity.ChItemBar();
                            item.order_by = PetEquipUtils.GetOrderByByEquipSort(bar_id, key);
                            item.equip_id = petBaowuItem.equip_id;
                            item.ch_equip_id = petBaowuItem.ch_equip_id;
                            break;
                        }
                    }
                }
            }
        }
        return item;
    }

    public int GetPetBaowuFCTotal()
    {
        int total = 0;
        EquipModel em = PluginMM.equipControl.model;
        Dictionary<int, Dictionary<int, entity.PetBaowuItem>> pet_baowu_item_dic = this.model.PetEquipDic;
        // Sums fight_capacity from EquipModel for each equipped slot on every bar. Slots missing
        // either id are skipped.
        foreach (int bar_id in pet_baowu_item_dic.Keys)
        {
            Dictionary<int, entity.PetBaowuItem> dictionary = pet_baowu_item_dic[bar_id];
            foreach (int order_by in dictionary.Keys)
            {
                entity.PetBaowuItem baowu_item = dictionary[order_by];
                if (baowu_item.equip_id <= 0 || baowu_item.ch_equip_id <= 0)
                {
                    continue;
                }
                entity.ChEquip equip_info = em.GetEquipInfo(baowu_item.ch_equip_id, baowu_item.equip_id);
                total += equip_info.fight_capacity;
            }
        }
        return total;
    }

    //是否拥有至少几个相同 部位的宝物
    public bool IsOwnSameSortBWNumByQuality(int quality, int need_own_num)
    {
        SafeDictionary<int, entity.EquipBase> equipbasemap = DB.EquipBaseMap;
        // One counter per equip sort is shared by the equipped pass and the package pass, so both
        // add to the same total. For example, with need_own_num 4, three equipped and one package
        // item of one sort returns true on the package item.
        Dictionary<int, int> counter = new Dictionary<int, int>();
        Dictionary<int, Dictionary<int, entity.PetBaowuItem>> pet_baowu_item_dic = this.model.PetEquipDic;
        //装备栏
        foreach (int bar_id in pet_baowu_item_dic.Keys)
        {
            Dictionary<int, entity.PetBaowuItem> dictionary = pet_baowu_item_dic[bar_id];
            foreach (int order_by in dictionary.Keys)
            {
                entity.PetBaowuItem baowu_item = dictionary[order_by];
                // Equipped items are filtered only by id and quality. The IsBaowu check applies
                // only to package entries below.
                if (baowu_item.ch_equip_id <= 0)
                {
                    continue;
                }
                entity.EquipBase equip_base = equipbasemap[baowu_item.equip_id];
                if (equip_base.quality < quality)
                {
                    continue;
                }
                int equip_sort_id = equip_base.equip_sort_id;
                int count = 0;
                if (counter.ContainsKey(equip_sort_id))
                {
                    count = counter[equip_sort_id];
                }
                counter[equip_sort_id] = count + 1;
                if (counter[equip_sort_id] >= need_own_num)
                {
                    return true;
                }
            }
        }

        Dictionary<int, List<entity.ChItemPackage>> packageTypeDic = PluginMM.packageControl.model.packageTypeDic;
        List<entity.ChItemPackage> package_list = null;
        // Only package type 7 is scanned. If that list is missing, the result rests on the
        // equipped pass alone.
        if (packageTypeDic.ContainsKey(7))
        {
            package_list = packageTypeDic[7];
        }
        if (package_list == null)
        {
            return false;
        }
        foreach (entity.ChItemPackage chItemPackage in package_list)
        {
            if (chItemPackage.stack_num <= 0 || chItemPackage.equip_id <= 0)
            {
                continue;
            }
            entity.EquipBase equip_base2 = equipbasemap[chItemPackage.equip_id];
            if (!EquipUtils.IsBaowu(equip_base2) || equip_base2.quality < quality)
            {
                continue;
            }
            int key2 = equip_base2.equip_sort_id;
            int count2 = 0;
            if (counter.ContainsKey(key2))
            {
                count2 = counter[key2];
            }
            // Each package entry counts once, whatever its stack_num.
            counter[key2] = count2 + 1;
            if (counter[key2] >= need_own_num)
            {
                return true;
            }
        }
        return false;
    }

}
