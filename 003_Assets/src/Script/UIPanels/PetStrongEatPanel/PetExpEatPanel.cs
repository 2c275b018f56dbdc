/*
 * Lets the player pick up to five equipment items for a pet to eat, and hands that pick to whoever
 * subscribes to OnSelEatEquips. On show, and after a pet eats, UpdateUI rebuilds the equipment
 * list from the strong-control model and carries earlier picks over onto the new item objects.
 * Toggle changes are checked in OnPreChange, then copied from the UI list into
 * _sel_eat_equips_info, which the stats labels, the eat button and the confirm flow all read.
 * OnClickAutoSelEatEquips fills a caller's list up to a target experience without touching the UI
 * list.
 */
using entity;
using mygui2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

class PetExpEatPanel : MyPanel2
{
    private PetStrongControl _pet_strong_ctrl;
    private SafeDictionary<int, EquipBase> _equip_base_map;
    private GameObject _obj_equip_list;
    private ToggleGroup _tgroup_equip_list;
    /// <summary>
    /// Current picks. UpdateUI may swap in a new list object, so a reference taken earlier through
    /// sel_eat_equips_info then no longer follows it.
    /// </summary>
    private List<PetEatEquipItemData> _sel_eat_equips_info;
    public List<PetEatEquipItemData> sel_eat_equips_info { get { return _sel_eat_equips_info; } set { _sel_eat_equips_info = value; } }
    public event Action OnSelEatEquips;
    protected override void OnInit()
    {
        _obj_equip_list = FindChild("equip_list", false, true);
        _tgroup_equip_list = _obj_equip_list.GetComponent<ToggleGroup>();
        _equip_base_map = DB.EquipBaseMap;
        // Both subscriptions are removed in OnTerm. Each handler resets the picks.
        _pet_strong_ctrl.model.OnPetEat += OnPetEat;
        PluginMM.packageControl.model.OnPackageUpdate += OnPackageUpdate;
    }
    protected override void OnTerm()
    {
        _pet_strong_ctrl.model.OnPetEat -= OnPetEat;
        PluginMM.packageControl.model.OnPackageUpdate -= OnPackageUpdate;
    }
    protected override void OnShow()
    {
        UpdateUI();
    }
    protected override void OnHide()
    {
    }
    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "eat_bttn":
                DoEatEquips();
                break;
        }
    }
    protected override void OnPreChange(string id)
    {
        switch (id)
        {
            case "equip_items":
                OnPreSelectItem(_cur_event_data);
                break;
        }
    }
    protected override void OnChange(string id)
    {
        switch (id)
        {
            case "equip_items":
                OnSelectedItem();
                break;
        }
    }
    void OnPreSelectItem(UIEventData event_data)
    {
        int sel_count = 0;
        int total_add_exp = 0;
        GetSimpleSelInfo(ref sel_count, ref total_add_exp);
        // Under five picks every change is allowed. At five or more, the change stands only if the
        // toggle's isOn is true; otherwise the change is cancelled.
        bool is_on = sel_count < 5 ? true : (event_data.item as Toggle).isOn;
        if (is_on)
            return;
        event_data.canceled = true;
    }
    void OnPetEat(object obj)
    {
        // Eaten items are gone, so the picks are dropped before the list is rebuilt.
        _sel_eat_equips_info.Clear();
        UpdateUI();
    }
    void OnPackageUpdate()
    {
        ClearSelEatEquips();
        // Raised with an empty pick, so the subscriber drops its copy too.
        if (OnSelEatEquips != null)
            OnSelEatEquips();
    }
    public void ClearSelEatEquips()
    {
        _sel_eat_equips_info.Clear();
        UpdateUI();
    }
    public void CancelSelEquip(PetEatEquipItemData data)
    {
        _sel_eat_equips_info.Remove(data);
        // While hidden, only the stored pick changes. UpdateUI reselects from it on the next show.
        if (!Visible) return;
        _obj_equip_list.GetComponent<List>().SelectItemByData(data, false, false);
    }

    //自动选择一键进食装备
    public bool OnClickAutoSelEatEquips(int en_eat_exp, ref List<PetEatEquipItemData> sel_eat_equips_info)
    {
        // Rebuilds the model's candidate list and sums the experience already in the caller's
        // list. It then appends unpicked candidates in order until the sum reaches en_eat_exp or
        // five entries exist. Returns true if isEnAutoEatEquip refused any candidate.
        Hashtable equip_items = _pet_strong_ctrl.GetEnEatEquips(false);
        _pet_strong_ctrl.model.initEquipItemData(equip_items);
        List<PetEatEquipItemData> equips_info = _pet_strong_ctrl.model.eat_equip_items_data;
        int total_add_exp = 0;
        foreach (PetEatEquipItemData data in sel_eat_equips_info)
        {
            total_add_exp += data.add_exp;
        }
        bool has_sel = false;
        if (total_add_exp < en_eat_exp)
        {
            for (int i = 0; i < equips_info.Count && sel_eat_equips_info.Count < 5; i++)
            {
                PetEatEquipItemData data = equips_info[i];
                if (sel_eat_equips_info.Contains(data))
                    continue;
                EquipBase equipBase = _equip_base_map[data.equip_id];
                bool a_s_e_e = _pet_strong_ctrl.isEnAutoEatEquip(equipBase);
                if (!a_s_e_e)
                {
                    has_sel = true;
                    continue;
                }
                total_add_exp += data.add_exp;
                sel_eat_equips_info.Add(data);
                if (total_add_exp < en_eat_exp)
                    continue;
                // Trims the last stack to the fewest units that still reach the target. For
                // example, with a target of 100, 40 already picked, and a stack of 3 giving 90 (30
                // each), the total is 130. The excess is 30, which removes one unit, so equip_num
                // becomes 2. Integer division rounds the removal down, so the target is still met.
                // The count never drops below 1.
                if (data.equip_num > 1)
                {
                    int dif_exp = total_add_exp - en_eat_exp;
                    int num = data.equip_num - (dif_exp / (data.add_exp / data.equip_num));
                    data.equip_num = num > 0 ? num : 1;
                }
                break;
            }
        }

        return has_sel;
    }
    void OnSelectedItem()
    {
        GetAllSelInfo();
        UpdateStatsInfoUI();
    }

    void UpdateUI()
    {
        if (!Visible) return;
        List list = _obj_equip_list.GetComponent<List>();
        Hashtable equip_items = _pet_strong_ctrl.GetEnEatEquips(false);
        _pet_strong_ctrl.model.initEquipItemData(equip_items);
        List<PetEatEquipItemData> equips_info = _pet_strong_ctrl.model.eat_equip_items_data;
        list.UpdateItems<PetEatEquipItemData>(equips_info, SetEquipItemData, 0);
        // Earlier picks are matched by Equals against the rebuilt items, because the list now
        // holds new objects. Picks with no match are dropped.
        if (_sel_eat_equips_info.Count > 0)
        {
            List<PetEatEquipItemData> sel_eat_equips_info = new List<PetEatEquipItemData>();
            for (int j = 0; j < _sel_eat_equips_info.Count; j++)
            {
                PetEatEquipItemData sel_data = _sel_eat_equips_info[j];
                for (int i = 0; i < equips_info.Count; i++)
                {
                    PetEatEquipItemData data = equips_info[i];
                    if (data.Equals(sel_data))
                    {
                        sel_eat_equips_info.Add(data);
                        break;
                    }
                }
            }
            for (int i = 0; i < sel_eat_equips_info.Count; i++)
            {
                // Reselects silently, without raising a change, so OnSelectedItem does not run
                // here.
                list.SelectItemByData(sel_eat_equips_info[i], true, false);
            }
            _sel_eat_equips_info = sel_eat_equips_info;
        }
        UpdateStatsInfoUI();
        
    }
    
    void SetEquipItemData(GameObject equip_item, PetEatEquipItemData item_data)
    {
        equip_item.SetData(item_data);
        int equip_id = item_data.equip_id;
        int num = item_data.equip_num;
        EquipBase equip_base = _equip_base_map[equip_id];
        string title = "";
        string intro = "";
        // A missing base falls back to a generic title and logs an error. In that case the quality
        // colouring below is skipped.
        if (equip_base != null)
        {
            title = equip_base.title;
            intro = equip_base.intro;
        }
        else
        {
            title = Lang.GetString("T_EQUIP_UNKNOWN");
            Log.LogError("equip base not found by id[{0}]", equip_id);
        }
        GameObject obj_equip_tip = mygui_ext.FindChild(equip_item, "equip_box", false, true);
        equip_ext.SetEquipBoxUI(obj_equip_tip, equip_id, num, 0, 2, true, false, true, -1);
        ChEquip chEquip = PluginMM.equipControl.model.GetEquipInfo(item_data.ch_equip_id, item_data.equip_id, 0);
        mygui_ext.SetTips(obj_equip_tip, chEquip);
        mygui_ext.SetText(mygui_ext.FindChild(equip_item, "equip_name", false, true), title);
        if (equip_base != null)
            equip_ext.SetEquipTitleByQuality(mygui_ext.FindChild<Text>(equip_item, "equip_name", false, true), equip_base.quality);
        mygui_ext.SetText(mygui_ext.FindChild(equip_item, "txtIntro", false, true), intro);
        mygui_ext.SetText(mygui_ext.FindChild(equip_item, "eat_exp", false, true), item_data.add_exp.ToString());
    }

    void UpdateStatsInfoUI()
    {
        int sel_count = 0;
        int total_add_exp = 0;
        GetSimpleSelInfo(ref sel_count, ref total_add_exp);
        mygui_ext.SetText(FindChild("sel_equip_num", false, true), sel_count.ToString());
        mygui_ext.SetText(FindChild("addEquipExp", false, true), total_add_exp.ToString());
    }

    //获取选中的装备列表
    List<PetEatEquipItemData> GetAllSelInfo()
    {
        _sel_eat_equips_info.Clear();
        List list = _obj_equip_list.GetComponent<List>();
        List<object> sel_equips_items = list.GetSelectedDataList();
        if (sel_equips_items == null) return _sel_eat_equips_info;
        // Keeps only the first five selected items, matching the limit in OnPreSelectItem.
        if (sel_equips_items.Count > 5) sel_equips_items = sel_equips_items.GetRange(0, 5);
        sel_equips_items.ToMyList(_sel_eat_equips_info);
        return _sel_eat_equips_info;
    }

    void GetSimpleSelInfo (ref int sel_item_num, ref int add_exp_total)
    {
        // Reads the stored picks, not the UI list. When called from OnPreSelectItem, this is the
        // count before the pending change.
        for (int i = 0; i < _sel_eat_equips_info.Count; i++)
        {
            PetEatEquipItemData data = _sel_eat_equips_info[i];
            sel_item_num++;
            add_exp_total += data.add_exp;
        }
    }

    void DoEatEquips () { 
        for(int i = 0; i < _sel_eat_equips_info.Count;)
        {
            PetEatEquipItemData data = _sel_eat_equips_info[i];
            EquipBase equipBase = _equip_base_map[data.equip_id];
            // Any pick of quality 7 or more needs a yes/no confirmation before the selection is
            // passed on. The panel stays open until the player answers.
            if(equipBase.quality >= 7)
            {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("T_CONFIRM_EAT_EQUIP"), OnConfirmEat, OnCancelEat, "", 0);
                return;
            }
            i++;
        }
        if (OnSelEatEquips != null)
            OnSelEatEquips();
        PlayHide();
    }

    void OnConfirmEat()
    {
        // Confirmed: the whole pick, high-quality items included, goes to the subscriber and the
        // panel hides.
        if (OnSelEatEquips != null)
            OnSelEatEquips();
        PlayHide();
    }

    void OnCancelEat ()
    {
        // Declined: high-quality items are deselected in the list and removed from the pick, while
        // the rest stay selected. The panel remains open.
        List list = _obj_equip_list.GetComponent<List>();
        List<PetEatEquipItemData> sel_eat_equips_info = new List<PetEatEquipItemData>();
        for (int i = 0; i < _sel_eat_equips_info.Count; i ++)
        {
            EquipBase equipBase = _equip_base_map[_sel_eat_equips_info[i].equip_id];
            if (equipBase.quality >= 7)
            {
                list.SelectItemByData(_sel_eat_equips_info[i], false, false);
                sel_eat_equips_info.Add(_sel_eat_equips_info[i]);
            }
        }
        // Items are removed in a second pass so the first loop's indices stay valid.
        for (int i = 0; i < sel_eat_equips_info.Count; i++)
        {
            _sel_eat_equips_info.Remove(sel_eat_equips_info[i]);
        }
    }
}
