/*
 * Shows a bar of six pet equipment slots for the pet selected in the hosting panel. It reads slot
 * data from PluginMM.petEquipControl by the pet's bar position and the root role's gcid. SetParent
 * has to run before the bar is shown, because OnShow and UpdateUI depend on the stored panel,
 * which UpdateUI casts to IPetMPanel to get the selected pet. OnShow and the package, bar-update
 * and bar-init handlers all go through UpdateUI, which decides visibility and then calls
 * ShowEquipIcon once per slot to bind data, draw the icon and set a red dot. OnClick reads the
 * bound item back to open either equipment tips or the dressing panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using entity;

public class PetEquipBarLogic : mygui2.UILogic
{
    /// <summary>
    /// The hosting panel. Its concrete type (SingePetInfoPanel, PetMainPanel or qishiUILogic)
    /// changes the visibility rules, and it is cast to IPetMPanel to read the selected pet.
    /// </summary>
    object _pet_main_panel;
    /// <summary>
    /// When set, UpdateUI follows this logic's visibility instead of the bar's own.
    /// </summary>
    PetBasicInfoUILogic _pet_basic_info_logic;
    PetEquipControl _pet_equip_ctrl = PluginMM.petEquipControl;

    /// <summary>
    /// Without this call the parent stays null, and OnShow hides the bar and logs an error.
    /// </summary>
    public void SetParent(object parent, PetBasicInfoUILogic pet_basic_info_logic)
    {
        _pet_main_panel = parent;
        _pet_basic_info_logic = pet_basic_info_logic;
    }

    protected override void OnShow()
    {
        // Only a SingePetInfoPanel can veto here, which it does when its selected id is negative.
        // A null or any other parent passes this check.
        bool isEnableShow = _pet_main_panel == null || !(_pet_main_panel is SingePetInfoPanel) || (_pet_main_panel as SingePetInfoPanel).GetSelectedCPid() >= 0;

        if (!isEnableShow)
        {
            base.gameObject.SetActive(false);
            return;
        }
        // A null parent or a PetMainPanel hides the bar. Any other parent goes on to UpdateUI,
        // which can still hide it.
        if (_pet_main_panel == null || _pet_main_panel is PetMainPanel)
        {
            Log.LogError("PetEquipBarLogic _pet_main_panel 为空");
            base.gameObject.SetActive(false);
        }
        else
        {
            UpdateUI();
        }

        mygui2.UILogic parent;
        parent = base.GetParentLogic();

        // Visible is read after UpdateUI, so the scroll mask is only resized when the bar actually
        // stayed shown.
        if (Visible && parent is PetBasicInfoUILogic)
        {
            (parent as PetBasicInfoUILogic).SetScrollMaskHeight(310.58f, 180);
        }
    }

    /// <summary>
    /// 包裹内物品发生更新，将会刷新装备栏界面
    /// </summary>
    void OnPackageItemUpdate()
    {
        if (!Visible)
        {
            return;
        }
        
        UpdateUI();
    }

    /// <summary>
    /// 数据更新：外部调用此方法来刷新页面
    /// </summary>
    public void UpdateUI()
    {
        // With no info logic, a hidden bar skips the refresh. With one, a hidden info logic skips
        // it.
        if (_pet_basic_info_logic == null && !Visible)
        {
            return;
        }
        if (base.gameObject == null)
        {
            return;
        }
        if (_pet_basic_info_logic != null && _pet_basic_info_logic.Visible == false)
        {
            return;
        }

        ulong gcid;
        gcid = ObjUtils.GetGcid(base.GetRootLogic());

        // The selected pet's position, or -1 when no pet is selected; -1 hides the bar further
        // down.
        entity.ChPet selected_ch_pet = (_pet_main_panel as IPetMPanel).GetSelectedChPet();
        int client_in_bar_id;
        if (selected_ch_pet == null )
        {
            client_in_bar_id = -1;
        }
        else
        {
            client_in_bar_id = selected_ch_pet.client_in_bar_id;
        }

        // Hide checks run in order: feature gates first, then the player's own pet at position 3
        // or above inside a SingePetInfoPanel, then no selection.
        if (_pet_main_panel is qishiUILogic && !base.IsFuncOpen(153))
        {
            base.gameObject.SetActive(false);
            return;
        }

        if (!base.IsFuncOpen(44))
        {
            base.gameObject.SetActive(false);
            return;
        }

        if (_pet_main_panel is SingePetInfoPanel && client_in_bar_id >= 3 && ObjUtils.IsSelfRole(gcid))
        {
            base.gameObject.SetActive(false);
            return;
        }

        if (client_in_bar_id < 0)
        {
            base.gameObject.SetActive(false);
            return;
        }

        base.gameObject.SetActive(true);

        // Slots are keyed by equip_sort_id. A null map means no data for this position and role,
        // so the slot widgets keep their previous state.
        Dictionary<int, entity.PetBaowuItem> map = PluginMM.petEquipControl.model.FindPetEquipBar(client_in_bar_id, gcid);

        // 自身数据异常
        if (map == null)
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(467946), client_in_bar_id, gcid, PluginMM.role.model.role.gcid);
            return;
        }

        int max_index = 5;
        // Covers ids 1031 to 1036. A slot missing from the map gets a new PetBaowuItem with only
        // equip_sort_id set, so all six widgets are refreshed.
        for (int index = 0; index <= max_index; index++)
        {
            int equip_bar_id = 1031 + index;
            entity.PetBaowuItem item;
            if (map.ContainsKey(equip_bar_id))
            {
                item = map[equip_bar_id];
            }
            else
            {
                item = new entity.PetBaowuItem();
                item.equip_sort_id = equip_bar_id;
            }
            ShowEquipIcon(item, gcid);
        }
    }

    /// <summary>
    /// 显示单个装备图标
    /// </summary>
    /// <param name="item"></param>
    /// <param name="gcid"></param>
    void ShowEquipIcon(entity.PetBaowuItem item,ulong gcid)
    {
        // The widget suffix is the 1-based slot number: equip_sort_id 1031 gives 1 and 1036 gives
        // 6.
        string id = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(242924) + (item.equip_sort_id - 1031 + 1);
        GameObject target = base.FindChild(id, false, true);

        if (!target)
        {
            Log.LogError(id + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(468064));
            return;
        }

        // Binding the item to the widget is what lets OnClick read it back through _cur_sender.
        mygui_ext.SetData(target, item);

        // A slot counts as equipped only when both the base equip id and the owned equip instance
        // id are nonzero.
        if (item.equip_id != 0 && item.ch_equip_id != 0)
        {
            //显示装备
            entity.ChEquip cep = PluginMM.equipControl.model.GetEquipInfo(item.ch_equip_id, item.equip_id, gcid);
            entity.ChPet selected_ch_pet = (_pet_main_panel as IPetMPanel).GetSelectedChPet();
            entity.EquipBase equip_base = DB.EquipBaseMap[item.equip_id];
            if (selected_ch_pet == null)
            {
                return;
            }

            entity.PetBaowu pbw = cep == null ? null : cep.pet_baowu;
            bool hasFate = PetEquipUtils.hasFate(item.equip_id, selected_ch_pet.pet_id);
            equip_ext.SetEquipBoxGcid(target, gcid);

            entity.PetBaowuItem pet_baowu_data = PluginMM.petEquipControl.model.GetBaowuItemByChEIdBarId(item.ch_equip_id, equip_base, selected_ch_pet.client_in_bar_id, gcid);
            // Refine level and jl_lev fall back to 0 when no equip instance or bar record is
            // found.
            equip_ext.SetEquipBaowuBoxUI (target, item.equip_id, pbw != null ? pbw.level : 0, hasFate, true, pet_baowu_data != null ? pet_baowu_data.jl_lev : 0);

            //只计算自己的
            if (!ObjUtils.IsSelfRole(gcid) || selected_ch_pet.id <= 0)
            {
                return;
            }

            string flag_id = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(468086) + id;
            qishiInfo qifInfo = PluginMM.qishi.model.GetQishiByCPid(selected_ch_pet.id);
            // No qishi entry counts as open. Otherwise the entry is open only if its qishiid is
            // not above opened_assist_troop_id: for example, qishiid 3 against opened id 2 is
            // closed and the red dot is removed.
            bool qifsIdOpen = qifInfo == null || qifInfo.qishiid <= PluginMM.qishi.model.opened_assist_troop_id;
            if (!qifsIdOpen)
            {
                RemoveFlag(flag_id);
                return;
            }

            entity.PetBase pet_base = DB.PetBaseMap[selected_ch_pet.pet_id];
            if (pet_base == null)
            {
                Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(468124), selected_ch_pet.pet_id);
            }

            //判断是否有更好的装备
            bool has_better_eq = _pet_equip_ctrl.CheckPackageHasBetterBW(pet_base, item, selected_ch_pet.client_in_bar_id);
            // The red dot marks that the package holds a better item for this slot.
            if (!has_better_eq)
            {
                RemoveFlag(flag_id);
            }
            else
            {
                AddFlag(flag_id, mygui2.FlagType.RedDot, null, false, -15, -15);
            }
        }
        else
        {
            //未装备
            equip_ext.SetEquipBaowuBoxUI(target, 0, 0, false, true, 0);

            entity.ChPet selected_ch_pet = (_pet_main_panel as IPetMPanel).GetSelectedChPet();

            // An empty slot is dressable only for the player's own role, a real pet, and an owned
            // equip of this sort; the qishi check below can still veto it.
            bool can_dress = selected_ch_pet.pet_id > 0 && ObjUtils.IsSelfRole(gcid) && PluginMM.packageControl.model.IsOwnEquipByEquipSortId(item.equip_sort_id);

            qishiInfo qifInfo = PluginMM.qishi.model.GetQishiByCPid(selected_ch_pet.id);
            bool qifsIdOpen = qifInfo == null || qifInfo.qishiid <= PluginMM.qishi.model.opened_assist_troop_id;
            if (!qifsIdOpen)
            {
                can_dress = false;
            }

            // The two child objects are toggled opposite to each other, so exactly one of them
            // shows.
            mygui_ext.SetActive(target, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222014), can_dress, false);
            mygui_ext.SetActive(target, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(276060), !can_dress, false);

            string flag_id = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(468086) + id;
            if (!can_dress)
            {
                RemoveFlag(flag_id);
            }
            else
            {
                AddFlag(flag_id, mygui2.FlagType.RedDot, null, false, -15, -15);
            }
        }
    }

    /// <summary>
    /// 宠物装备栏数据更新时，将会触发此方法
    /// </summary>
    /// <param name="equip_bar_id"></param>
    /// <param name="equip_sort_id"></param>
    void OnPetEquipBarUpdate(int equip_bar_id, int equip_sort_id)
    {
        // Events that arrive while the bar is hidden are dropped; OnShow refreshes the bar when it
        // appears again.
        if (!Visible)
            return;
        UpdateUI();

    }

    /// <summary>
    /// 宠物装备栏初始化时，将会触发此方法
    /// </summary>
    void OnPetEquipBarInit()
    {
        if (!Visible)
            return;
        UpdateUI();
    }


    protected override void OnClick(string id)
    {
        // Clicks on widgets without a bound PetBaowuItem are ignored.
        if (!(mygui_ext.GetData(_cur_sender) is PetBaowuItem))
        {
            return;
        }

        ulong gcid;
        gcid = ObjUtils.GetGcid(base.GetRootLogic());

        PetBaowuItem item = mygui_ext.GetData(_cur_sender) as PetBaowuItem;
        int equip_bar_id = item.equip_sort_id; 

        // Occupied slots and other roles' bars never open dressing. Only a positive ch_equip_id
        // opens tips, so another role's empty slot does nothing.
        if (item.ch_equip_id != 0 || !ObjUtils.IsSelfRole(gcid))
        {
            if (item.ch_equip_id > 0)
            {
                PetEquipTipsPanel.Show(item, gcid, true);
            }
            return;
        }

        entity.ChPet selected_ch_pet = (_pet_main_panel as IPetMPanel).GetSelectedChPet();
        if (selected_ch_pet.pet_id <= 0)
        {
            return;
        }

        // 兼容阵法
        qishiInfo qifInfo = PluginMM.qishi.model.GetQishiByCPid(selected_ch_pet.id);
        bool qifsIdOpen = qifInfo == null || qifInfo.qishiid <= PluginMM.qishi.model.opened_assist_troop_id;
        // Uses the same qishi rule as ShowEquipIcon: an open slot opens the dressing panel for
        // this bar position, and a closed one shows a tip.
        if(qifsIdOpen)
        {
            //进入穿戴界面
            BaowuDressPanel.ShowPanel(selected_ch_pet.id,selected_ch_pet.client_in_bar_id,equip_bar_id, null);
        }else{
            BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(468270)), false, false);
        }
    }
}
