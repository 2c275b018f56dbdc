/*
 * Runs a tabbed pet panel. The selected tab is read from the toggle group under
 * panel_lq/zhenrong_tab/tab_list_1, and that tab id decides which of three pet list logics is
 * visible and which one answers selection queries. On show, the panel asks several plugin models
 * for data and turns on the current tab's list. Each later tab change goes through OnChangeBase,
 * which switches the lists, shows panel_lq/pet_zhanling only on pet_zhrong, and raises
 * OnChangeMainTab. SelectTab switches the tab from code and forwards a pet id or sub-tab name to
 * the matching logic through the shared sel_sub_tab_name field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;
partial class PetZhRongMainPanel : MPanelSelTab, IPetMPanel
{
    // 阵容页 (PetListZhRongLogic 只在这一页显示)
    public const string PetZhRongListTabId = "pet_zhrong";

    /// <summary>
    /// Shared list for pet_grow, pet_baowu_jinglian, pet_sprite and pet_strong; GetSelectedChPet,
    /// GetSelectedCPid and ShowHidePetListLogic all test this same group of four ids.
    /// </summary>
    private PetListUILogic _pet_list_logic;
    /// <summary>
    /// List used only while the pet_sguard tab is selected.
    /// </summary>
    private PetListUILogic _sguard_pet_list_logic;
    /// <summary>
    /// Its OnSelected event feeds _zhenrong_logic from OnInit until OnTerm.
    /// </summary>
    private PetListZhRongLogic _pet_list_zhrong_logic;
    public BaowuUpgradeLogic baowu_upgrade_logic;
    
    private PetBasicInfoUILogic _zhenrong_logic;
    private qishiUILogic _qishiui;

    private BaowuJinglianLogic _baowu_jinglian_logic;

    /// <summary>
    /// Cleared in OnHide.
    /// </summary>
    public ChPet cur_sel_pet;
    private PetSpriteGuardLogic _sprite_guard_logic;

    private TwostarLogic m_twostar;

    private RuneItemBarLogic _rune_logic;
    private RuneUpgradeLogic _rune_upgrade_logic;

    private MoneyBarLogic _moneybar;


    /// <summary>
    /// Raised last in OnChangeBase, so handlers run after list visibility and pet_zhanling already
    /// match the new tab.
    /// </summary>
    public event Action OnChangeMainTab;

    /// <summary>
    /// Returns the selection of the list tied to the current tab; tabs with no list here, such as
    /// pet_secret or pet_twostar, give null.
    /// </summary>
    public ChPet GetSelectedChPet()
    {
        ChPet chpet = null;
        string tab_id = GetCurSelTabId();

        if (tab_id == "pet_grow" || tab_id == "pet_baowu_jinglian" || tab_id == "pet_sprite" || tab_id == "pet_strong") {
            chpet = _pet_list_logic.GetSelectedChPet();
        } else if (tab_id == "pet_zhrong") {
            chpet = _pet_list_zhrong_logic.GetSelectedChPet();
        } else if (tab_id == "pet_sguard") {
            chpet = _sguard_pet_list_logic.GetSelectedChPet();
        }

        return chpet;
    }

    /// <summary>
    /// Uses the same tab-to-list mapping as GetSelectedChPet and returns 0 when nothing is
    /// selected, for example on pet_twostar.
    /// </summary>
    public int GetSelectedCPid()
    {
        ChPet chpet = null;
        string tab_id = GetCurSelTabId();
        if (tab_id == "pet_grow" || tab_id == "pet_baowu_jinglian" || tab_id == "pet_sprite" || tab_id == "pet_strong") {
            chpet = _pet_list_logic.GetSelectedChPet();
        } else if (tab_id == "pet_zhrong") {
            chpet = _pet_list_zhrong_logic.GetSelectedChPet();
        } else if (tab_id == "pet_sguard") {
            chpet = _sguard_pet_list_logic.GetSelectedChPet();
        }

        return chpet == null ? 0 : chpet.id;
    }


    public override void OnCollectDepends(ResPack pack)
    {
        pack.AddItems("UI/petzhrongmainpanel.assetbundle");
    }

    protected override void OnInit()
    {
        // Each subscription made here is removed in OnTerm with the same handler, keeping the pair
        // balanced across init and term.
        _pet_list_zhrong_logic.OnSelected += _zhenrong_logic.OnSelectedCPet;
        _zhenrong_logic.SetParentPanel(this);
        // Keeps panel_lq/rune_strong in step with IsOpenRuneStrong whenever the rune model reports
        // an item update.
        PluginMM.rune.model.RuneItemUpdateEvent += RuneItemUpdateEvent;
    }

    protected override void OnTerm()
    {
        PluginMM.rune.model.RuneItemUpdateEvent -= RuneItemUpdateEvent;
        _pet_list_zhrong_logic.OnSelected -= _zhenrong_logic.OnSelectedCPet;
    }

    protected override void OnShow()
    {
        PluginMM.pet.model.InitJihuoYuanfenBases();

        PluginMM.petEquipControl.model.GetPetEquipOrSend();

        PluginMM.pet_sprite_guard.model.SendGetSpriteGuardInfo();
        PluginMM.qishi.model.GetPetTroopAssistConf();

        // With is_onshow true only the current tab's list is turned on; lists left visible from
        // before are not hidden here, unlike on a tab change.
        ShowHidePetListLogic(true, "");
        // The same pet_zhanling rule is repeated in OnChangeBase so it holds after both showing
        // and switching.
        FindChild("panel_lq/pet_zhanling", false, true).SetActive(GetCurSelTabId() == "pet_zhrong");
    }

    protected override void OnChange(string id)
    {
        // Only changes reported with the id go_back run the tab-switch work; any other id returns
        // at once.
        if (id != "go_back")
            return;
        OnChangeBase();
    }

    protected override void OnHide()
    {
        this.cur_sel_pet = null;
    }


    protected override void OnClick(string id)
    {
        base.OnClick(id);
    }

    protected override void OnInitComp(string id)
    {
        // The tab toggles live under this path, and their object names are the tab ids
        // GetCurSelTabId returns.
        string prefix = "panel_lq/zhenrong_tab/tab_list_1";
        if (id == "go_back")
        {
            SetFuncOpen(prefix + "/pet_zhrong", (int)Fun_idx.PET_ZhRong);
            SetFuncOpen(prefix + "/pet_grow", (int)Fun_idx.PET_Upgrade);
            SetFuncOpen(prefix + "/pet_secret", (int)Fun_idx.PET_Secret);
            // Unlike the SetFuncOpen tabs, this tab and pet_strong are shown or hidden by plugin
            // checks.
            SetActive(prefix + "/pet_baowu_jinglian", PluginMM.petEquipControl.IsOpenBaowuJinglian());
            SetFuncOpen(prefix + "/pet_sguard", (int)Fun_idx.PET_SGuard);
            SetFuncOpen(prefix + "/pet_twostar", (int)Fun_idx.PET_Twostar);
            SetFuncOpen(prefix + "/pet_sprite", (int)Fun_idx.PET_Sprite);

            SetActive(prefix + "/pet_strong", PluginMM.rune.IsOpenRuneStrong());
        }
        base.OnInitComp(id);
    }

    private void RuneItemUpdateEvent()
    {
        SetActive(@"panel_lq/rune_strong", PluginMM.rune.IsOpenRuneStrong());
    }


    public string GetCurSelTabId()
    {
        // Default used when no toggle is selected, so callers always receive a tab id.
        string tab_id = "pet_zhrong";
        Toggle toggle = FindChild("panel_lq/zhenrong_tab/tab_list_1", false, true).GetComponent<ToggleGroup>().GetFirstSelected();
        if (toggle != null)
            tab_id = toggle.name;
        return tab_id;
    }
    
    /// <summary>
    /// Hides the shared and sguard lists only; the zhrong list keeps its visibility.
    /// </summary>
    public void HidePetListLogic()
    {
        _pet_list_logic.LocalVisible = false;
        _sguard_pet_list_logic.LocalVisible = false;
    }

    //切换卡片
    public void SelectTab(string tab_name, string sub_tab_name = "", int sel_cpid = 0)
    {
        // The toggle is selected before OnChangeBase so list visibility and GetCurSelTabId already
        // reflect tab_name when the sub-tab is forwarded.
        FindChild("panel_lq/zhenrong_tab/tab_list_1", false, true).GetComponent<ToggleGroup>().SelectItemById(tab_name);
        OnChangeBase();
        if (tab_name == "pet_grow") {
            if (sel_cpid > 0) {
                // The pet id reaches the list as text; sel_cpid 1024 becomes "1024" before
                // _pet_list_logic reads it in SelSubTab.
                sel_sub_tab_name = sel_cpid.ToString();
                _pet_list_logic.SelSubTab(this);
            }
            if (!string.IsNullOrEmpty(sub_tab_name)) {
                // Runs after the id step, so sel_sub_tab_name is overwritten only once the list
                // has read the id; baowu_upgrade_logic then reads the sub-tab name.
                sel_sub_tab_name = sub_tab_name;
                baowu_upgrade_logic.SelSubTab(this);
            }
        }
        else if (tab_name == "pet_strong")
        {
            if (sel_cpid > 0) {
                sel_sub_tab_name = sel_cpid.ToString();
                _pet_list_logic.SelSubTab(this);
            }
            if (!string.IsNullOrEmpty(sub_tab_name)) {
                sel_sub_tab_name = sub_tab_name;
                _rune_upgrade_logic.SelSubTab(this);
            }
        }
        else if (tab_name == "pet_sprite") {
            if (sel_cpid > 0) {
                sel_sub_tab_name = sel_cpid.ToString();
                _pet_list_logic.SelSubTab(this);
            }
        }
        else if (tab_name == "pet_baowu_jinglian") {
            if (sel_cpid > 0) {
                sel_sub_tab_name = sel_cpid.ToString();
                _pet_list_logic.SelSubTab(this);
            }
            if (!string.IsNullOrEmpty(sub_tab_name)) {
                sel_sub_tab_name = sub_tab_name;
                _baowu_jinglian_logic.SelSubTab(this);
            }
        }
        else if (tab_name == "pet_sguard") {
            if (sel_cpid > 0) {
                sel_sub_tab_name = sel_cpid.ToString();
                _sguard_pet_list_logic.SelSubTab(this);
            }
            if (!string.IsNullOrEmpty(sub_tab_name)) {
                sel_sub_tab_name = sub_tab_name;
                _sprite_guard_logic.SelSubTab(this);
            }
        }
        else if (tab_name == "pet_twostar")
        {
            if (sel_cpid > 0) {
                sel_sub_tab_name = sel_cpid.ToString();
                // Both branches forward to m_twostar, so passing an id and a sub-tab name calls it
                // twice, first with the id, then with the name.
                m_twostar.SelSubTab(this);
            }
            if (!string.IsNullOrEmpty(sub_tab_name)) {
                sel_sub_tab_name = sub_tab_name;
                m_twostar.SelSubTab(this);
            }
        }
    }

    protected override void ModifyFlags(List<FlagInfo> list)
    {
        string func_iconname = mainui.RightMenu.GetMenuItemGUID(mainui.RightMenuType.ZhenRong) ;
        // Any non-empty flag list puts a red dot on the ZhenRong right-menu item; a null or empty
        // list removes it.
        if (list != null && list.Count > 0)
        {
            UILogic.AddFlag(func_iconname, FlagType.RedDot, null, false, -17, -17);
        }
        else
        {
            UILogic.RemoveFlag(func_iconname);
        }
    }

    //左栏Button上添加加号标识
    public static void AddLeftFlags(object btn_id, bool add)
    {
        // btn_id is cast to string, so a non-string value throws InvalidCastException; ids without
        // a case, and pet_strong, leave btn_gui_id null.
        string btn_gui_id = null;
        switch ((string)btn_id)
        {
            case "pet_zhrong":
                btn_gui_id = PetZhRongUtil.LBT_PET_ZhRong;
                break;
            case "pet_sguard":
                btn_gui_id = PetZhRongUtil.LBT_PET_SGuard;
                break;
            case "pet_train":
                btn_gui_id = PetZhRongUtil.LBT_PET_Train;
                break;
            case "pet_sprite":
                btn_gui_id = PetZhRongUtil.LBT_PET_Sprite;
                break;
            case "pet_grow":
                btn_gui_id = PetZhRongUtil.LBT_PET_Grow;
                break;
            case "pet_twostar":
                btn_gui_id = PetZhRongUtil.LBT_PET_BeiZhanDai;
                break;
            case "pet_strong":
                break;
            case "pet_secret":
                btn_gui_id = PetZhRongUtil.LBT_PET_Spirit;
                break;
            case "pet_baowu_jinglian":
                btn_gui_id = PetZhRongUtil.LBT_JSBW;
                break;
            default:
                break;
        }

        if (!add)
        {
            UILogic.RemoveFlag(btn_gui_id);
            return;
        }
        
        // Offsets -8, -19 place this dot differently from the -17, -17 used for the right-menu
        // dot.
        UILogic.AddFlag(btn_gui_id, FlagType.RedDot, null, false, -8, -19);
    }

    private void ShowHidePetListLogic(bool is_onshow = false, string tab_name_in = "")
    {
        // An empty tab_name_in falls back to the currently selected tab.
        string tab_name = string.IsNullOrEmpty(tab_name_in) ? GetCurSelTabId() : tab_name_in;
        if (tab_name == "pet_grow" || tab_name == "pet_baowu_jinglian" || tab_name == "pet_sprite" || tab_name == "pet_strong")
        {
            // Each list is written only when its visibility actually changes; with is_onshow true
            // the else branches never hide anything.
            if (!_pet_list_logic.LocalVisible)
                _pet_list_logic.LocalVisible = true;
        }
        else if (!is_onshow && _pet_list_logic.LocalVisible)
        {
            _pet_list_logic.LocalVisible = false;
        }

        if (tab_name == "pet_sguard")
        {
            if (!_sguard_pet_list_logic.LocalVisible)
                _sguard_pet_list_logic.LocalVisible = true;
        }
        else if (!is_onshow && _sguard_pet_list_logic.LocalVisible)
        {
            _sguard_pet_list_logic.LocalVisible = false;
        }

        if (tab_name == "pet_zhrong")
        {
            if (!_pet_list_zhrong_logic.LocalVisible)
                _pet_list_zhrong_logic.LocalVisible = true;
        }
        else if (!is_onshow && _pet_list_zhrong_logic.LocalVisible)
        {
            _pet_list_zhrong_logic.LocalVisible = false;
        }
    }

    /// <summary>
    /// Shared by OnChange for go_back and by SelectTab, so both paths update the lists and
    /// pet_zhanling the same way.
    /// </summary>
    private void OnChangeBase()
    {
        ShowHidePetListLogic();
        FindChild("panel_lq/pet_zhanling", false, true).SetActive(GetCurSelTabId() == "pet_zhrong");
        // With no subscribers the method returns without raising the event.
        if (OnChangeMainTab == null)
            return;
        OnChangeMainTab();
    }
}
