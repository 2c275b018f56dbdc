/*
 * Keeps the treasure-growth red dot in step with game state and supplies the material-selection
 * panel with its data. Four model events subscribed at app init each rerun AddDelUpgradeRedFlag.
 * That method checks that the function is open, scans the equipped bar slots, and asks
 * GetEnEatEquips for unstacked treasures in the bag. It then checks whether silver covers their
 * growth experience before adding or removing the flag. The panel is created once at init and
 * holds the chosen-materials list, which ShowBaowuUpEquipSelPanel replaces and OnRestart empties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using UnityEngine;


/// <summary>
/// OnAppInit must run first: it fills every field, and OnClickAutoSelEatEquips and
/// GetSelEatEquipsInfo use the panel without a null check.
/// </summary>
class BaowuUpgradeControl : Control
{
    public BaowuUpgradeModel model;
    //成长选定员工的面板
    private BaowuUpEquipSelPanel _baowu_up_equip_sel_panel;

    /// <summary>
    /// Template lookup by equip_id, taken from DB.EquipBaseMap at init and read by GetEnEatEquips.
    /// </summary>
    SafeDictionary<int, EquipBase> _equip_base_map;
    PackageControl _packate_ctrl;

    public BaowuUpEquipSelPanel BaowuUPEquipSelPanel
    {
        get { return _baowu_up_equip_sel_panel; }
    }

    public override void OnAppInit()
    {
        _packate_ctrl = PluginMM.packageControl;
        _equip_base_map = DB.EquipBaseMap;
        // The panel is created with an empty selection list, so GetSelEatEquipsInfo and OnRestart
        // have a list to work on before the panel is ever shown.
        _baowu_up_equip_sel_panel = new BaowuUpEquipSelPanel();
        _baowu_up_equip_sel_panel.sel_eat_equips_info = new List<BaowuUpEquipItemData>();
        // Each of these four subscriptions only recomputes the red dot, so a bar init, an unlock
        // change, a bag update or a server config update all refresh it.
        PluginMM.petEquipControl.model.OnPetEquipBarInit += OnPetEquipBarInit;
        PluginMM.func_open.model.OpenChangeEvent += OpenChangeEvent;
        PluginMM.packageControl.model.OnPackageItemUpdate += OnPackageItemUpdate;
        PluginMM.system.model.SysConfigUpdateEvent += SysConfigUpdateEvent;
    }

    public override void OnRestart()
    {
        if (_baowu_up_equip_sel_panel == null) return;

        // Only the selection list is reset; the panel object itself survives a restart.
        _baowu_up_equip_sel_panel.sel_eat_equips_info.Clear();	
    }

    void OpenChangeEvent()
    {
        AddDelUpgradeRedFlag();
    }

    void OnPetEquipBarInit()
    {
        AddDelUpgradeRedFlag();
    }

    void OnPackageItemUpdate()
    {
        AddDelUpgradeRedFlag();
    }

    void SysConfigUpdateEvent()
    {
        AddDelUpgradeRedFlag();
    }

    //显示宝物成长-选择材料面板
    public BaowuUpEquipSelPanel ShowBaowuUpEquipSelPanel(List<BaowuUpEquipItemData> sel_eat_equips_info)
    {
        if (_baowu_up_equip_sel_panel == null)
            _baowu_up_equip_sel_panel = new BaowuUpEquipSelPanel();

        // The list is rebuilt from an array copy, so later adds or removes on the caller's list do
        // not change the panel's selection, though the item objects are still shared.
        _baowu_up_equip_sel_panel.sel_eat_equips_info = new List<BaowuUpEquipItemData>(sel_eat_equips_info.ToArray());
        ShowPanel<BaowuUpEquipSelPanel>(ref _baowu_up_equip_sel_panel);
        return _baowu_up_equip_sel_panel;
    }

    public bool OnClickAutoSelEatEquips(ref List<BaowuUpEquipItemData> sel_eat_equips_info)
    {
        // The panel may rewrite the caller's list through the ref parameter.
        return _baowu_up_equip_sel_panel.OnClickAutoSelEatEquips(ref sel_eat_equips_info);
    }

    public Hashtable GetEnEatEquips(bool is_get_one=false)
    {
        // The result maps each template id to the character equipment ids of that template in the
        // bag. With is_get_one the scan stops after the first qualifying item, so the table holds
        // one key with one id, or is empty. Which item comes first follows the bag dictionary's
        // enumeration order.
        Hashtable ht = new Hashtable();
        Dictionary<int, ChItemPackage> bag_dic = PluginMM.packageControl.model.packageDic; 

        //缓存可用宝物，数据结构 Hashtable { 装备模板id:[角色装备id, ...], ... }
        foreach (int package_id in bag_dic.Keys)
        {
            int _id = package_id;
            ChItemPackage ch_equip = bag_dic[_id];
            int equip_id = ch_equip.equip_id;
            EquipBase air_equip_base = _equip_base_map[equip_id];

            // Only treasure templates with stack_num exactly 1 pass; stacked treasures and
            // non-treasures are skipped.
            if (EquipUtils.IsBaowu(air_equip_base))
            {
                if (air_equip_base.stack_num == 1)//只有无叠加的宝物可用
                { }
                else
                { //如果是宝物并且是叠加的那么退出
                    continue;
                }
            }
            else
            {//如果不是宝物，那么退出
                continue;
            }
            
            List<int> ch_ids;
            // Example: two bag entries of template 5 with ids 11 and 12 end as ht[5] = [11, 12].
            if (!ht.ContainsKey(equip_id))
            {
                ch_ids = new List<int>();
            }
            else
            {
                ch_ids = ht[equip_id] as List<int>;
            }

            ch_ids.Add(ch_equip.ch_equip_id);

            // This store matters only for a new list; for an existing one it writes back the same
            // reference.
            ht[equip_id] = ch_ids;

            if (is_get_one)
            { break; }
        }

        return ht;
    }

    public List<BaowuUpEquipItemData> GetSelEatEquipsInfo()
    {
        return _baowu_up_equip_sel_panel.sel_eat_equips_info;
    }

    //计算宝物成长提供的 增加/取消 红点提示
    public void AddDelUpgradeRedFlag()
    {
        // is_can_advanced is set only after is_en_eat becomes true, and it alone decides whether
        // the flag is added or removed.
        bool is_can_advanced = false;//宝物是否可成长
        bool is_all_equipped = true;//所有宝物栏位是否都已装备
        bool is_en_eat = false;//是否有银两足够的可用材料

        if (!PluginMM.system.model.is_recved_serv_sys_config)  //材料配置未收到
        {
            // The flag is left as it is; SysConfigUpdateEvent reruns this method once the config
            // arrives.
            return;
        }

        Dictionary<int, Dictionary<int, PetBaowuItem>> pet_equip_dic = PluginMM.petEquipControl.model.PetEquipDic;

        // When the function is closed, is_can_advanced stays false and the flag is removed below.
        var is_open = PluginMM.func_open.IsFuncOpen(14);

        if (is_open)//如果功能已经开放
        {
            using (var iter = pet_equip_dic.Keys.GetEnumerator())	// 循环所有的 pet
            {
                while (iter.MoveNext())
                {
                    var pet_id = iter.Current;
                    Dictionary<int, PetBaowuItem> baowu_dic = pet_equip_dic[pet_id];

                    //精品宝物是否可见
                    int BAOWU_EQUIP_BAR_JINGPIN_BASE_ID = 1031;
                    // Bars 1031 to 1036 are checked for each pet. Any slot with a null item or a
                    // zero id clears is_all_equipped and ends both loops. An empty pet dictionary
                    // leaves it true here.
                    for (int cur_bar_baowu_id = BAOWU_EQUIP_BAR_JINGPIN_BASE_ID; cur_bar_baowu_id <= 1036; cur_bar_baowu_id++)
                    {
                        PetBaowuItem baowu_item = baowu_dic[cur_bar_baowu_id];

                        if (baowu_item != null && baowu_item.equip_id != 0 && baowu_item.ch_equip_id != 0) { continue; }

                        is_all_equipped = false;
                        break;
                    }

                    if (!is_all_equipped) break;
                }
            }

            // Full equipment also needs exactly three pets from GetHetiAndFightCPet.
            if (PluginMM.pet.model.GetHetiAndFightCPet().Count != 3)
            {
                is_all_equipped = false;
            }

            Hashtable can_hash = GetEnEatEquips();//能吃到的Hash
            if (can_hash.Count > 0)
            {
                var x_bw_exp_2_1silver = PluginMM.petEquipControl.model.x_bw_exp_2_1silver;
                int silver = PluginMM.role.model.role.silver;
                foreach (DictionaryEntry entry in can_hash)
                {
                    int equip_id = Convert.ToInt32(entry.Key);
                    EquipBase equip_base = DB.EquipBaseMap[equip_id];

                    if (!isEnAutoEatEquip(equip_base)) { continue; }
                    // While any slot is still open, only materials whose equip_sort_id is 1030
                    // count.
                    if (!is_all_equipped && equip_base.equip_sort_id != 1030) { continue; }

                    List<int> ch_ids = entry.Value as List<int>;
                    for (int idx = 0; idx < ch_ids.Count; idx++)
                    {
                        int add_exp = model.GetAddExpByEquip(ch_ids[idx], equip_id, 1);
                        // This is the silver cost of feeding one item, rounded up. For example,
                        // 250 exp at a rate of 100 gives 2.5, which becomes 3; the float multiply
                        // keeps the division from truncating.
                        int need_silver = (int)Mathf.Ceil(add_exp * 1f / x_bw_exp_2_1silver);
                        if (silver >= need_silver)
                        {
                            is_en_eat = true;
                            // This leaves only the inner loop; the outer loop keeps running, but
                            // is_en_eat stays true.
                            break;
                        }
                    }
                }
            }

            if (is_en_eat)
            {
                using (var iter1 = pet_equip_dic.Keys.GetEnumerator())
                {
                    while (iter1.MoveNext())
                    {
                        var cp_id = iter1.Current;
                        Dictionary<int, PetBaowuItem> baowu_dic = pet_equip_dic[cp_id];

                        //精品宝物是否可见
                        int BAOWU_EQUIP_BAR_JINGPIN_BASE_ID = 1031;
                        for (int cur_bar_baowu_id = BAOWU_EQUIP_BAR_JINGPIN_BASE_ID; cur_bar_baowu_id <= 1036; cur_bar_baowu_id++)
                        {
                            PetBaowuItem baowu_item = baowu_dic[cur_bar_baowu_id];
                            if (baowu_item == null) { continue; }
                            if (baowu_item.ch_equip_id <= 0) { continue; }//没有装备
                            if (baowu_item.equip_id <= 0) { continue; }

                            var pet_base_id = PluginMM.pet.GetCPidByBarId(cp_id);
                            ChEquip equip_info = PluginMM.equipControl.model.GetEquipInfo(baowu_item.ch_equip_id , baowu_item.equip_id);
                            PetBaowu pet_baowu = equip_info.pet_baowu;
                            // A treasure with no pet_baowu record is treated like a maxed one and
                            // skipped.
                            bool is_reach_pet_level = pet_baowu == null ? true : pet_baowu.level >= 100; //达到100级不可再成长
                            if(is_reach_pet_level)
                            {
                                continue;
                            }

                            is_can_advanced= true;//未满级可以成长
                            break;
                        }

                        if (is_can_advanced) break;//如果可升级，那么退出循环
                    }
                }
            }
        }

        if (is_can_advanced)
        {
            // The same key is used here and in RemoveFlag, so the two branches toggle one flag.
            mygui2.UILogic.AddFlag(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(240452), mygui2.FlagType.RedDot);
        }
        else
        {
            mygui2.UILogic.RemoveFlag(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(240452));
        }
    }
    
    public bool isEnAutoEatEquip(entity.EquipBase equip_base)
    {
        // The model's rule is used by AddDelUpgradeRedFlag to decide which bag materials count.
        return model.IsAutoSelSetEquip(equip_base);
    }
}

//客户端用的
public class BaowuUpEquipItemData
{
    public int order_by = int.MaxValue;//排序优先级
    public int ch_equip_id = 0; //角色装备id
    public int equip_id = 0;    //装备模板id
    public int equip_num = 0;   //装备数量

    public int add_exp = 0;      //这个装备物品提供经验（非基础）  
    public int add_base_exp = 0; //这个装备物品提供经验（基础）  
    
    /// <summary>
    /// Equality and the hash use only ch_equip_id. List Contains, Remove and IndexOf, as well as
    /// hashed collections, therefore treat two entries for the same character equipment as one,
    /// whatever their exp or count fields hold.
    /// </summary>
    public override bool Equals(object other)
    {
        BaowuUpEquipItemData other_item = other as BaowuUpEquipItemData;
        return other_item != null && this.ch_equip_id == other_item.ch_equip_id;
    }

	public override int GetHashCode ()
	{
		return this.ch_equip_id;
	}
}
