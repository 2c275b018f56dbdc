/*
 * Hosts a tabbed pet panel that shares one pet list among several sub-logics, each updated
 * whenever the list's selection changes. OnInit subscribes six OnSelected handlers and links most
 * sub-logics back to this panel, and OnTerm removes exactly those six. On showing, or on switching
 * to the tab_shenge tab, the panel decides whether the list stays visible from the currently
 * selected left toggle. Red-dot flags are added or removed on a right-menu item and on left
 * buttons.
 */
using UnityEngine;
using System;
using entity;


internal class PetMainPanel : MPanelSelTab, IPetMPanel
{
    PetListUILogic _pet_list_logic;
    PetBasicInfoUILogic _pet_basic_logic;
    public PetUpgradeLogic pet_upgrade_logic;
    PetChaosLogic _pet_chaos_logic;
    PetHuanhuaLogic _pet_huanhua_logic;
    MoneyBarLogic _moneybar;
    PetChipLogic _pet_chip_logic;
    PetUpQualityLogic _pet_up_quality_logic;
    PetShengeLogic _pet_shenge_logic;
    PetenvLogic m_petenvlogic;

    public event Action OnChangeMainTab;

    public ChPet GetSelectedChPet()
    {
        return _pet_list_logic.GetSelectedChPet();
    }

    public int GetSelectedCPid()
    {
        // Yields 0 when no pet is selected, so callers can't tell that apart from a pet whose id
        // is 0.
        ChPet pet = _pet_list_logic.GetSelectedChPet();
        if(pet !=null)
            return pet.id;
        return 0;
    }

    public override void OnCollectDepends(ResPack pack)
    {
        pack.AddItems("xml2.petmainpanel");
    }

    protected override void OnInit()
    {
        // Handlers run in subscription order, so the basic-info logic sees a new selection first
        // and the up-quality logic last.
        _pet_list_logic.OnSelected += _pet_basic_logic.OnSelectedCPet;
        _pet_list_logic.OnSelected += m_petenvlogic.OnSelectedCPet;
        m_petenvlogic.SetParentPanel(this);
        _pet_basic_logic.SetParentPanel(this);
        pet_upgrade_logic.SetParentPanel(this);
        _pet_list_logic.OnSelected += pet_upgrade_logic.OnSelectedCPet;
        _pet_huanhua_logic.SetParentPanel(this);
        _pet_list_logic.OnSelected += _pet_huanhua_logic.OnSelectedCPet;
        _pet_chaos_logic.SetParentPanel(this);
        _pet_list_logic.OnSelected += _pet_chaos_logic.OnSelectedCPet;
        _pet_list_logic.OnSelected += _pet_up_quality_logic.OnSelectedCPet;
    }

    protected override void OnTerm()
    {
        // Mirrors the six subscriptions in OnInit; a handler added there without a removal here
        // stays attached to the list.
        _pet_list_logic.OnSelected -= _pet_basic_logic.OnSelectedCPet;
        _pet_list_logic.OnSelected -= m_petenvlogic.OnSelectedCPet;
        _pet_list_logic.OnSelected -= pet_upgrade_logic.OnSelectedCPet;
        _pet_list_logic.OnSelected -= _pet_huanhua_logic.OnSelectedCPet;
        _pet_list_logic.OnSelected -= _pet_chaos_logic.OnSelectedCPet;
        _pet_list_logic.OnSelected -= _pet_up_quality_logic.OnSelectedCPet;
    }

    protected override void OnShow()
    {
        ShowHidePetListLogic(true);
    }

    protected override void OnChange(string id)
    {
        // Only the tab_shenge id triggers the list visibility check and the OnChangeMainTab event;
        // any other id does nothing.
        if (id != "tab_shenge")
            return;

        ShowHidePetListLogic(false);

        if(this.OnChangeMainTab != null)
            this.OnChangeMainTab();
    }

    protected override void OnHide()
    {

    }

    protected override void OnClick(string id)
    {
        base.OnClick(id);
    }

    protected override void OnInitComp(string id) 
    {
        //宠物
        string tab_path = "left_up_tab/left_up_menu";
        // Each left tab's visibility is set through SetFuncOpen with its own numeric id, and the
        // quality and shenge tabs follow the controller's checks.
        if (id == "tab_shenge")
        {
            SetFuncOpen(tab_path + "/tab_pet.break", 12);           // 化形
            SetFuncOpen(tab_path + "/tab_pet_huanhua", 13);         // 精灵
            SetFuncOpen(tab_path + "/tab_pet_chip", 16);            // 转生
            SetFuncOpen(tab_path + "/tab_pet_evolution", 71);       // 进阶
            SetFuncOpen(tab_path + "/tab_pet_twin_strong", 274);    // 双魂烙印

            base.SetActive(tab_path + "/tab_pet_quality", PluginMM.pet_strong_ctrl.IsOpenPetUpQuality());
            base.SetActive(tab_path +"/tab_pet_shenge", PluginMM.pet_strong_ctrl.IsOpenPetShenge());
        }

        base.OnInitComp(id);
    }    

    public string GetCurSelTabId()
    {
        string tab_send_id = "pet_1_1"; // 进阶
        // A group with no toggle selected leaves the default pet_1_1, which is not
        // tab_pet_evolution, so ShowHidePetListLogic then keeps the list visible.
        UnityEngine.UI.Toggle left_toggle = base.FindChild("left_up_tab/left_up_menu", false).GetComponent<UnityEngine.UI.ToggleGroup>().GetFirstSelected();
        if(left_toggle != null)
            tab_send_id = left_toggle.name;

        return tab_send_id;
    }

    public void SelectTab(string tab_name)
    {
        this.FindChild("left_up_tab/left_up_menu", false).GetComponent<UnityEngine.UI.ToggleGroup>().SelectItemById(tab_name);
    }

    protected override void ModifyFlags(System.Collections.Generic.List<mygui2.FlagInfo> list)
    {
        string action_guid = mainui.RightMenu.GetMenuItemGUID(mainui.RightMenuType.HuanShou);
        // A null or empty list clears the HuanShou menu red dot, and any entry adds it at offset
        // (-17, -17).
        if (list == null || list.Count <= 0)
            mygui2.UILogic.RemoveFlag(action_guid);
        else
            mygui2.UILogic.AddFlag(action_guid, mygui2.FlagType.RedDot, null, false, -17, -17);
    }

    void ShowHidePetListLogic(bool is_show = false)
    {
        string tab_name = GetCurSelTabId();
        // On any other tab the list is forced visible. On tab_pet_evolution, is_show true leaves
        // it unchanged and false hides it, which is the path OnChange takes.
        if (tab_name != "tab_pet_evolution") //进阶
        {
            if (_pet_list_logic.LocalVisible == false)
                _pet_list_logic.LocalVisible = true;
            return;
        }
        if (is_show == false && _pet_list_logic.LocalVisible == true)
            _pet_list_logic.LocalVisible = false;
    }

    // 按钮上加显示问号
    public static void AddLeftFlags(object btn_id, bool add)
    {
        // btn_id must hold a string or null; a boxed value of another type throws on this cast.
        string guid = "mainui_left_btn_" + (string)btn_id;
        if(!add)
            mygui2.UILogic.RemoveFlag(guid);
        else
            mygui2.UILogic.AddFlag(guid, mygui2.FlagType.RedDot, null, false, -8, -19);
    }
}
