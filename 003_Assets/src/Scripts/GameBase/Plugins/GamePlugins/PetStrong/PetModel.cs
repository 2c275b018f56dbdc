/*
 * Holds the client-side state for pet strengthening and relays the matching server traffic.
 * OnAppInit registers a handler for each server opcode. Most Recv methods pass the packet to
 * subscribers of the matching event; three of them drop the payload, and RecvPetUpQuality also
 * refreshes bar notices. The Send methods fill a request packet and push it through
 * PluginApp.network. The class also keeps lists the UI fills and reads: rows of equipment to feed
 * a pet, the pets and return items used by a huanhua, and the upgrade auto-select values.
 * InitUpgradeAutoSelSet fills the auto-select values from PetConfig, and OnRestart clears all of
 * this state.
 */
using UnityEngine;
using entity;
using System.Collections;
using System;
using System.Collections.Generic;
using JLSGUbWRWlHBPFk832;

class PetStrongModel : Model
{
    public PetStrongControl control;
    /// <summary>
    /// Backing delegate for OnPetEat. The event exposes only add and remove, so outside code can
    /// subscribe, but only RecvPetEat raises it. Each event below follows the same pattern.
    /// </summary>
    Action<object> _pet_eat_callback;
    public event Action<object> OnPetEat
    {
        add
        {
            _pet_eat_callback += value;
        }

        remove
        {
            _pet_eat_callback -= value;
        }
    }

    Action<object> _pet_break_level_callback;
    public event Action<object> OnPetBreakLevel
    {
        add
        {
            _pet_break_level_callback += value;
        }
        remove
        {
            _pet_break_level_callback -= value;
        }
    }

    Action<object> _pet_upgrade_callback;
    public event Action<object> OnPetUpgrade
    {
        add
        {
            _pet_upgrade_callback += value;
        }

        remove
        {
            _pet_upgrade_callback -= value;
        }
    }

    Action<object> _pet_chaos_callback;
    public event Action<object> OnPetChaos
    {
        add
        {
            _pet_chaos_callback += value;
        }

        remove
        {
            _pet_chaos_callback -= value;
        }
    }

    Action<object> _pet_chaos_confirm_callback;
    public event Action<object> OnPetChaosConfirm
    {
        add
        {
            _pet_chaos_confirm_callback += value;
        }

        remove
        {
            _pet_chaos_confirm_callback -= value;
        }
    }

    /// <summary>
    /// This event and the two after it carry no payload, because their Recv handlers discard the
    /// packet.
    /// </summary>
    Action _pet_huanhua_callback;
    public event Action OnPetHuanhua
    {
        add
        {
            _pet_huanhua_callback += value;
        }

        remove
        {
            _pet_huanhua_callback -= value;
        }
    }

    Action _pet_chcheng_callback;
    public event Action OnPetChcheng
    {
        add
        {
            _pet_chcheng_callback += value;
        }

        remove
        {
            _pet_chcheng_callback -= value;
        }
    }

    Action _pet_up_autosel_set_callback;
    public event Action OnUpAutoselSet
    {
        add
        {
            _pet_up_autosel_set_callback += value;
        }

        remove
        {
            _pet_up_autosel_set_callback -= value;
        }
    }

    /// <summary>
    /// Built by initEquipItemData with one row per stack or per single non-stackable item, then
    /// sorted by EatEquipItemCmp.
    /// </summary>
    public List<PetEatEquipItemData> eat_equip_items_data = new List<PetEatEquipItemData>();
    /// <summary>
    /// Becomes true when SetUpgradeAutoSelSet runs or the server acknowledges the set.
    /// InitUpgradeAutoSelSet and OnRestart reset it to false.
    /// </summary>
    private bool _is_seted_up_auto_sel = false;
    public bool IsSetedUpAutoSel
    {
        get
        {
            return _is_seted_up_auto_sel;
        }
    }
    /// <summary>
    /// Set by OnPetHuanhuaEatPets, which stores the caller's list object rather than a copy.
    /// </summary>
    public List<int> eated_ch_pet_ids = new List<int>();
    public List<PetHuanhuaFHEquipItemData> eated_fanhuan_equips = new List<PetHuanhuaFHEquipItemData>();
    /// <summary>
    /// Holds one value per entry in PetConfig.auto_sel_set_items. IsAutoSelSetEquip treats a value
    /// of 1 as enabled.
    /// </summary>
    public List<int> upgrade_auto_sel_set = new List<int>();
    /// <summary>
    /// Defaults are built before any handler is registered, so the list exists before packets
    /// arrive. Each AddCallback pairs an opcode with its handler and a packet type.
    /// </summary>
    public override void OnAppInit()
    {
        InitUpgradeAutoSelSet();
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_EAT, RecvPetEat, typeof(PackChPet.M2C_CH_PET_EAT));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_BREAK_LEVEL, RecvPetBreakLevel, typeof(PackChPet.M2C_CH_PET_BREAK_LEVEL));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_UPGRADE, RecvPetUpgrade, typeof(PackChPet.M2C_CH_PET_UPGRADE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_CHAOS, RecvPetChaos, typeof(PackChPet.M2C_CH_PET_CHAOS));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_CHAOS_CONFIRM, RecvPetChaosConfirm, typeof(PackChPet.M2C_CH_PET_CHAOS_CONFIRM));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_HUANHUA, RecvPetHuanhua, typeof(PackChPet.M2C_CH_PET_HUANHUA));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_CHUANCHENG, RecvPetChcheng, typeof(PackChPet.M2C_CH_PET_CHUANCHENG));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_UP_AUTOSEL_SET, RecvPetUpAutoSelSet, typeof(PackChPet.M2C_CH_PET_UP_AUTOSEL_SET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_UP_QUALITY, RecvPetUpQuality, typeof(PackChPet.M2C_CH_PET_UP_QUALITY));
    }
    public override void OnRestart()
    {
        eat_equip_items_data.Clear();
        eated_ch_pet_ids.Clear();
        eated_fanhuan_equips.Clear();
        upgrade_auto_sel_set.Clear();
        _is_seted_up_auto_sel = false;
    }
    public void InitUpgradeAutoSelSet()
    {
        // role may be null, and the condition below treats a null role as keeping the configured
        // value.
        entity.Character role = PluginMM.role.model.role;
        upgrade_auto_sel_set.Clear();
        Hashtable _item;
        int _itemid;
        bool _condition;
        // A Hashtable does not enumerate in insertion order, so positions in the list follow
        // whatever order the config table yields.
        foreach (DictionaryEntry sd_pair in PetConfig.auto_sel_set_items)
        {
            _item = sd_pair.Value as Hashtable;
            _itemid = System.Convert.ToInt32(_item[sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13832)]);
            // A nonzero configured value is kept. A zero value also stays 0 when there is no role,
            // no requirement key, or the requirement exceeds role.vip. It becomes 1 only when the
            // role meets the requirement. Example: configured 0 with requirement 3 gives 1 for vip
            // 5 and 0 for vip 2.
            _condition = (_itemid != 0) 
                || role == null
                || !_item.ContainsKey(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14076))
                || HashtableUtils.GetInt(_item, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14076)) > role.vip;
            if (_condition)
            {
                upgrade_auto_sel_set.Add(_itemid);
            }
            else
            {
                upgrade_auto_sel_set.Add(1);
            }
        }
        // Freshly built defaults count as not yet set.
        _is_seted_up_auto_sel = false;
    }

    public void SetUpgradeAutoSelSet(List<int> up_auto_sel_set)
    {
        // Keeps the caller's list itself, so later edits by the caller also change what
        // SendPetUpradeAutoSelSet sends.
        upgrade_auto_sel_set = up_auto_sel_set;
        _is_seted_up_auto_sel = true;
    }

    void RecvPetEat(object obj)
    {
        // When nobody has subscribed, the packet is ignored.
        if (_pet_eat_callback == null)
            return;
        _pet_eat_callback(obj);
    }

    void RecvPetBreakLevel(object obj)
    {
        if (_pet_break_level_callback == null)
            return;
        _pet_break_level_callback(obj);
    }

    void RecvPetUpgrade(object obj)
    {
        if (_pet_upgrade_callback == null)
            return;
        _pet_upgrade_callback(obj);
    }

    void RecvPetChaos(object obj)
    {
        if (_pet_chaos_callback == null)
            return;
        _pet_chaos_callback(obj);
    }

    void RecvPetChaosConfirm(object obj)
    {
        if (_pet_chaos_confirm_callback == null)
            return;
        _pet_chaos_confirm_callback(obj);
    }

    void RecvPetHuanhua(object obj)
    {
        if (_pet_huanhua_callback == null)
            return;
        _pet_huanhua_callback();
    }

    void RecvPetChcheng(object obj)
    {
        if (_pet_chcheng_callback == null)
            return;
        _pet_chcheng_callback();
    }

    void RecvPetUpAutoSelSet(object obj)
    {
        // The server acknowledgement marks the set as applied and shows the tip, even if no one
        // has subscribed.
        _is_seted_up_auto_sel = true;
        BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(484842)), false, false);
        if (_pet_up_autosel_set_callback == null)
            return;
        _pet_up_autosel_set_callback();
    }

    Action<int> _pet_up_quality_callback;
    public event Action<int> OnPetUpQualityEvent
    {
        add
        {
            _pet_up_quality_callback += value;
        }

        remove
        {
            _pet_up_quality_callback -= value;
        }
    }
    void RecvPetUpQuality(object obj)
    {
        // Subscribers get only pet_id, while cpid is used below to locate the bar.
        PackChPet.M2C_CH_PET_UP_QUALITY _resp = obj as PackChPet.M2C_CH_PET_UP_QUALITY;
        int _bar_id;
        List<int> _bar_ids;
        if (_pet_up_quality_callback != null)
        {
            _pet_up_quality_callback(_resp.pet_id);
        }
        _bar_id = PluginMM.pet.GetBarId(_resp.cpid, 0ul);
        // A negative bar id ends the method here, after subscribers have already been notified.
        if (_bar_id < 0)
            return;
        // Builds the bar order 2, 1, 0, moves the pet's own bar to the end, and appends it if it
        // is 3 or higher. Example: bar 1 gives 2, 0, 1, and bar 5 gives 2, 1, 0, 5.
        _bar_ids = new List<int>();
        _bar_ids.Add(2);
        _bar_ids.Add(1);
        _bar_ids.Add(0);
        if (_bar_id < 3)
            _bar_ids.Remove(_bar_id);
        _bar_ids.Add(_bar_id);
        foreach (int bar_id in _bar_ids)
        {
            // The second argument is true for every bar except the pet's own bar, which is always
            // handled last.
            PluginMM.pet.model.NoticeYuanfenJihuo(bar_id, _bar_id != bar_id);
        }
    }
    public void SendEatEquips(int ch_pet_id, List<int> ch_equip_ids, 
        Hashtable exp_equip_id2num)
    {
        // exp_equip_id2num and ch_equip_ids are passed through to the packet unchanged.
        PackChPet.C2M_CH_PET_EAT data = new PackChPet.C2M_CH_PET_EAT();
        data.ch_pet_id = ch_pet_id;
        data.exp_equip_id2num = exp_equip_id2num;
        data.ch_equip_ids = ch_equip_ids;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_EAT, data);
    }

    public void SendBreakLevel(int ch_pet_id)
    {
        PackChPet.C2M_CH_PET_BREAK_LEVEL data = new PackChPet.C2M_CH_PET_BREAK_LEVEL();
        data.ch_pet_id = ch_pet_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_BREAK_LEVEL, data);
    }

    public void SendPetUpgrade(int ch_pet_id)
    {
        PackChPet.C2M_CH_PET_UPGRADE data = new PackChPet.C2M_CH_PET_UPGRADE();
        data.ch_pet_id = ch_pet_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_UPGRADE, data);
    }

    public void SendPetChaos(int ch_pet_id, int chaos_num)
    {
        PackChPet.C2M_CH_PET_CHAOS data = new PackChPet.C2M_CH_PET_CHAOS();
        data.ch_pet_id = ch_pet_id;
        // The count is narrowed to a byte, so only values from 0 to 255 arrive as given.
        data.chaos_num = (byte)chaos_num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_CHAOS, data);
    }

    public void SendPetChaosReplace(int ch_pet_id, bool is_replace)
    {
        PackChPet.C2M_CH_PET_CHAOS_CONFIRM data = new PackChPet.C2M_CH_PET_CHAOS_CONFIRM();
        data.ch_pet_id = ch_pet_id;
        // The bool is sent as the byte 1 or 0.
        data.is_replace = (byte)(is_replace ? 1 : 0);
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_CHAOS_CONFIRM, data);
    }

    public void SendPetHuanhua(int ch_pet_id, int huanhua_type, int cl_ch_pet_id = 0)
    {
        PackChPet.C2M_CH_PET_HUANHUA data = new PackChPet.C2M_CH_PET_HUANHUA();
        data.ch_pet_id = ch_pet_id;
        data.huanhua_type = (byte)huanhua_type;
        // cl_ch_pet_id is 0 when the caller omits it.
        data.cl_ch_pet_id = cl_ch_pet_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_HUANHUA, data);
    }

    /// <summary>
    /// Replaces the consumed-pet list with the caller's list object. It rebuilds the return rows
    /// from an id-to-count table, and a null table leaves the rows empty.
    /// </summary>
    public void OnPetHuanhuaEatPets(List<int> arr_ch_pet_id, Hashtable fanhuan_equips)
    {
        eated_ch_pet_ids = arr_ch_pet_id;
        eated_fanhuan_equips.Clear();
        if (fanhuan_equips != null)
        {
            foreach (DictionaryEntry _equip in fanhuan_equips)
            {
                PetHuanhuaFHEquipItemData _equip_item_data = new PetHuanhuaFHEquipItemData();
                _equip_item_data.equip_id = System.Convert.ToInt32(_equip.Key);
                _equip_item_data.equip_num = System.Convert.ToInt32(_equip.Value);
                eated_fanhuan_equips.Add(_equip_item_data);
            }
        }
    }
    public void SendPetChcheng(int chcheng_cpid, int jicheng_cpid)
    {
        PackChPet.C2M_CH_PET_CHUANCHENG data = new PackChPet.C2M_CH_PET_CHUANCHENG();
        data.chcheng_cpid = chcheng_cpid;
        data.jicheng_cpid = jicheng_cpid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_CHUANCHENG, data);
    }

    public void SendPetUpradeAutoSelSet()
    {
        PackChPet.C2M_CH_PET_UP_AUTOSEL_SET data = new PackChPet.C2M_CH_PET_UP_AUTOSEL_SET();
        // Sends the current list object, which may be the one passed to SetUpgradeAutoSelSet.
        data.up_autosel_set = upgrade_auto_sel_set;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_UP_AUTOSEL_SET, data);
    }

    public void SendPetUpQuality(ChPet cpet)
    {
        PackChPet.C2M_CH_PET_UP_QUALITY data = new PackChPet.C2M_CH_PET_UP_QUALITY();
        data.cpid = cpet.id;
        data.pet_id = cpet.pet_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_UP_QUALITY, data);
    }

    /// <summary>
    /// Keys are equip ids. For stackable equips the value is a count; for non-stackable ones it is
    /// a List&lt;int&gt; of individual item ids. order_by counts rows from 1. Example: id A with
    /// count 5 followed by id B with list [11, 12] gives rows 1 (A×5), 2 (item 11) and 3 (item 12).
    /// </summary>
    public void initEquipItemData(Hashtable ht_en_eat_equips)
    {
        eat_equip_items_data.Clear();
        int _idx = 1;
        foreach (DictionaryEntry dic_pair in ht_en_eat_equips)
        {
            int _equip_id = System.Convert.ToInt32(dic_pair.Key);
            EquipBase _equip_base = DB.EquipBaseMap[_equip_id];
            List<int> _para;
            PetEatEquipItemData _data;
            int add_exp;
            int _num;
            
            // Any stack_num other than 1 means the value is a count and yields a single row with
            // ch_equip_id 0.
            if (_equip_base.stack_num != 1)
            {   //stackable equip
                _num = System.Convert.ToInt32(dic_pair.Value);
                _data = new PetEatEquipItemData();
                _data.order_by = _idx;
                _data.ch_equip_id = 0;
                _data.equip_id = _equip_id;
                _data.equip_num = _num;
                _data.add_exp = GetAddExpByEquip(_equip_id, _num);
                _data.quality = _equip_base.quality;
                _data.is_en_stack = true;
                eat_equip_items_data.Add(_data);
                _idx += 1;
                continue;
            }
            // Every item of a non-stackable equip gives the same experience, so it is computed
            // once for all of its rows.
            _para = dic_pair.Value as List<int>;
            int _ch_equip_idx = 0;
            add_exp = GetAddExpByEquip(_equip_id, 1);  //not stackable equip, num always = 1
            while (_ch_equip_idx < _para.Count)
            {
                _data = new PetEatEquipItemData();
                _data.order_by = _idx;
                _data.ch_equip_id = _para[_ch_equip_idx];
                _data.equip_id = _equip_id;
                _data.equip_num = 1;
                _data.add_exp = add_exp;
                _data.quality = _equip_base.quality;
                _data.is_en_stack = false;
                eat_equip_items_data.Add(_data);
                _idx += 1;
                _ch_equip_idx += 1;
            }
        }
        // Sorting changes the list order, but each row keeps the order_by it was given above.
        eat_equip_items_data.Sort(EatEquipItemCmp);
    }

    /// <summary>
    /// Checks only the config entries whose slot in upgrade_auto_sel_set holds 1. It stops at the
    /// first entry that lists this equip id, or, for IsZhBei equips, lists the equip's quality.
    /// </summary>
    public bool IsAutoSelSetEquip(EquipBase equip_base)
    {
        int _equip_id = equip_base.id;
        bool _is_auto_sel = false;
        foreach(DictionaryEntry _set_pair in PetConfig.auto_sel_set_items)
        {
            Hashtable _auto_sel_item = _set_pair.Value as Hashtable;
            // The slot is read from the entry itself and shifted down by one to make it
            // zero-based.
            int _i = System.Convert.ToInt32(_auto_sel_item[sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122)]) - 1;
            if (upgrade_auto_sel_set[_i] != 1)
            {
                continue;
            }
            if (_auto_sel_item.ContainsKey(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13810))
                && (_auto_sel_item[sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13810)] as Hashtable).ContainsValue(_equip_id))
            {
                _is_auto_sel = true;
                break;
            }
            if (EquipUtils.IsZhBei(equip_base)
                && _auto_sel_item.ContainsKey(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13968))
                && (_auto_sel_item[sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13968)] as Hashtable).ContainsValue(equip_base.quality))
            {
                _is_auto_sel = true;
                break;
            }
        }
        return _is_auto_sel;
    }

    /// <summary>
    /// A pet counts as strengthened when it has any star, chaos or experience, or a level above 15.
    /// Otherwise the result depends only on its base aptitude being 11 or more.
    /// </summary>
    public bool IsHasStrong(ChPet ch_pet)
    {
        if (ch_pet.star > 0 || ch_pet.chaos_num > 0 || ch_pet.exp > 0 || ch_pet.level > 15)
            return true;
        PetBase _pet_base = DB.PetBaseMap[ch_pet.pet_id];
        return _pet_base.aptitude >= 11;
    }

    /// <summary>
    /// Items of quality 7 or higher sort after lower ones, and within each group rows go by
    /// ascending add_exp. Example: (quality 3, 50 exp), (quality 8, 10 exp) and (quality 3, 20 exp)
    /// sort as 20, 50, 10.
    /// </summary>
    private static int EatEquipItemCmp(System.Object a, System.Object b)
    {
        bool _a_high = ((PetEatEquipItemData)a).quality >= 7;
        bool _b_high = ((PetEatEquipItemData)b).quality >= 7;
        if (!_a_high && _b_high)
            return -1;
        if (_a_high && !_b_high)
            return 1;
        if (((PetEatEquipItemData)a).add_exp < ((PetEatEquipItemData)b).add_exp)
            return -1;
        if (((PetEatEquipItemData)a).add_exp != ((PetEatEquipItemData)b).add_exp)
            return 1;
        return 0;
    }

    /// <summary>
    /// 依炼妖丹数量计算 equip_id 的增加经验
    /// </summary>
    public int GetAddExpByEquip(int equip_id, int equip_num)
    {
        EquipBase equip = DB.EquipBaseMap[equip_id];
        const int SHENGSHI_FUNC_TYPE = 7;
        int _equip_sort_id = equip.equip_sort_id;
        int res = 0;
        // Sort id 1014, ids 1001 to 1010, and the horse and TStar ZhBei sorts all count as pet
        // experience items.
        bool is_pet_exp_equip = _equip_sort_id == 1014
            || EquipUtils.IsHorseZhBei(_equip_sort_id)
            || EquipUtils.IsPetTStarZhBei(_equip_sort_id)
            || (_equip_sort_id >= 1001 && _equip_sort_id <= 1010);

        if (is_pet_exp_equip)
        {
            // Experience scales linearly with the count, so add_pet_exp 100 with equip_num 3 gives
            // 300.
            res += equip.add_pet_exp * equip_num;
        }
        else if (equip.function_type == SHENGSHI_FUNC_TYPE)
        {
            // Items whose function type is 7 use function_value1 per unit instead.
            res += equip.function_value1 * equip_num;
        }
        else
        {
            // Any other equip is logged with its id and adds 0 experience.
            Log.LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(484872), equip_id);
        }
        return res;
    }
}
