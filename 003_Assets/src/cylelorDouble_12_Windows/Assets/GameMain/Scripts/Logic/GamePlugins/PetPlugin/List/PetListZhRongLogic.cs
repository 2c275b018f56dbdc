/*
 * Drives the pet list in the pet hall panel, where each toggle slot is keyed by a bar id and bound
 * to a ChPet. Model events for the pet list and the pet equip bar, plus each show, call UpdateUI,
 * which fills every slot and picks a selected toggle. UpdatePetInfoTabUI then shows details for
 * that toggle, and the main panel's cur_sel_pet is set to it. Selection changes reach listeners
 * through OnSelected, which is raised from tab changes, refreshes and sub-tab selection.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;
using System.Collections.Generic;
using UnityEngine.EventSystems;

/// <summary>
/// 灵兽堂的宠物列表逻辑
/// </summary>
public partial class PetListZhRongLogic : UiLogicSelTab
{
	/// <summary>
	/// Cached result of GetSelectedChPet, also read by OnChange; cleared on hide so a later show
	/// does not reuse a stale pet.
	/// </summary>
	private ChPet _cur_sel_ch_pet = null;

	/// <summary>
	/// 列表选中宠物时发送
	/// </summary>
	public event Action<ChPet> OnSelected
	{
		add{ fns += value; }
		remove{ fns -= value; }
	}
	/// <summary>
	/// Backing delegate for OnSelected; each raise site checks it for null first.
	/// </summary>
	private Action<ChPet> fns;
	
	/// <summary>
	/// 宠物主界面
	/// </summary>
	private IPetMPanel _pet_main_panel = null;
	/// <summary>
	/// 宠物强化模块
	/// </summary>
	private PetStrongControl _pet_strong_ctrl = null;

	/// <summary>
	/// 宠物控制类
	/// </summary>
	private PetControl _pet_ctrl = null;
	/// <summary>
	/// 宠物装备控制类
	/// </summary>
	private PetEquipControl _pet_equip_ctrl = null;

	/// <summary>
	/// Subscribes to model events; OnTerm must remove exactly these three handlers so the hidden or
	/// destroyed list is not refreshed.
	/// </summary>
	protected override void OnInit()
	{
		PluginMM.pet.model.OnPetsListUpdate += OnPetsListUpdate;
		PluginMM.petEquipControl.model.OnPetEquipBarInit += OnPetEquipBarInit;
		PluginMM.petEquipControl.model.OnPetEquipBarUpdate += OnPetEquipBarUpdate;
	}

	protected override void OnTerm()
	{
		PluginMM.pet.model.OnPetsListUpdate -= OnPetsListUpdate;
		PluginMM.petEquipControl.model.OnPetEquipBarInit -= OnPetEquipBarInit;
		PluginMM.petEquipControl.model.OnPetEquipBarUpdate -= OnPetEquipBarUpdate;
	}

	/// <summary>
	/// When the root is the pet hall main panel but another tab is active, the list hides itself
	/// and skips all refreshing.
	/// </summary>
	protected override void OnShow()
	{
		UILogic root_logic = GetRootLogic();
		if (root_logic is PetZhRongMainPanel
			&& (root_logic as IPetMPanel).GetCurSelTabId() != PetZhRongMainPanel.PetZhRongListTabId){
			gameObject.SetActive(false);
			return;
		}
		// The main panel is taken from the root if it implements IPetMPanel, otherwise from the
		// direct parent.
		if (root_logic is IPetMPanel){
			_pet_main_panel = root_logic as IPetMPanel;
		}else{
			_pet_main_panel = GetParentLogic() as IPetMPanel;
		}
		//每次重新显示时都需要更新界面
		UpdateUI(true);
		// A pending sub-tab name on the root panel is applied after the refresh, so the requested
		// pet overrides the default selection.
		MPanelSelTab mpanel = GetRootLogic() as MPanelSelTab;
		if (string.IsNullOrEmpty(mpanel.sel_sub_tab_name)) {
			return;
		}
		//选中对应的页签
		SelSubTab(mpanel);
	}

	protected override void OnHide(){
		_cur_sel_ch_pet = null;
		base.OnHide();
	}

	/// <summary>
	/// Reacts only to the pet info tab: an empty slot (pet_id 0) opens the fight or merge pick
	/// panel for that bar, while a real pet becomes the main panel's current pet.
	/// </summary>
	protected override void OnChange(string id)
	{
		if (id != "PetInfoTab")
			return;

		GetSelectedChPet();
		if (_cur_sel_ch_pet == null)
			return;
		if (_cur_sel_ch_pet.pet_id == 0)	//选中的是一个空宠物位
		{
			PluginMM.petEquipControl.ShowFightHtSelPanel (_cur_sel_ch_pet.client_in_bar_id);
		}
		else
		{
			(_pet_main_panel as PetZhRongMainPanel).cur_sel_pet = _cur_sel_ch_pet;
		}
		if (fns != null && _cur_sel_ch_pet != null) {
			fns (_cur_sel_ch_pet);
		}
        //刷新宠物信息
		UpdatePetInfoTabUI(PluginMM.pet.model.GetHetiAndFightCPet(0, true));
	}

	protected override void OnClick(string id)
	{
		if (id == "CloseCompareBtn")
		{
			CommonMessagePanel.ShowOk("",Lang.GetString("#w1100184"),null);
			return;
		}

		// IndexOf returning 0 means the id starts with the toggle prefix; any other click is
		// ignored.
		if (id.IndexOf(PetEnum.PetListToggle) != 0)
			return;

		object t = mygui_ext.GetData(_cur_sender);
		if (t == null)
			return;

		ChPet cp = t as ChPet;
		// The parent's FuncMark is switched on by SetPetItemData only for an empty, unlocked slot,
		// so clicking such a slot opens the pick panel for its bar.
		Transform func_mark = _cur_sender.transform.parent.FindChild("FuncMark");
		if (func_mark.IsActive())
		{
			PluginMM.petEquipControl.ShowFightHtSelPanel(cp.client_in_bar_id);
		}
	}

	//更新列表数据
	private void OnPetsListUpdate() {
		UpdateUI(false);
	}

	/// <summary>
	/// 宠物装备栏初始化
	/// </summary>
	private void OnPetEquipBarInit() {
		UpdateUI(false);
	}

	/// <summary>
	/// 宠物装备栏更新
	/// </summary>
	/// <param name="pet_equip_bar_id">Pet equip bar.</param>
	/// <param name="equip_sort_id">Equip sort identifier.</param>
	private void OnPetEquipBarUpdate(int pet_equip_bar_id, int equip_sort_id){
		// Equip bar changes refresh the list only inside the pet hall main panel.
		if (_pet_main_panel is PetZhRongMainPanel){
			UpdateUI(false);
		}
	}

    /// <summary>
    /// 更新显示列表
    /// </summary>
    /// <param name="is_show">是否为界面显示时的刷新</param>
	public void UpdateUI(bool is_show = false)
	{
		// Hidden lists are skipped. An empty pet list closes the whole main panel instead of
		// showing blank slots.
		if (!base.Visible)
			return;

		List<ChPet> list_pets = PluginMM.pet.model.GetHetiAndFightCPet (0, true);
		//没有可显示的宠物时关闭主界面
		if (list_pets.Count == 0) {
			(_pet_main_panel as MyPanel2).PlayHide ();
			return;
		}

		string cur_cur_item_name;		//某一个宠物宠物上的列表项名字
		GameObject go_cur_pet_item;			//某一个宠物宠物上的列表项
		foreach (ChPet cp in list_pets) {
			cur_cur_item_name = PetUtils.GetZhRongPetItemNameByBarId (cp.client_in_bar_id);
			go_cur_pet_item = FindChild (cur_cur_item_name, false, true);
			SetPetItemData (go_cur_pet_item, cp);
		}

		// is_sent records whether OnSelected already fired here, so the show-time raise below does
		// not send it twice.
		bool is_sent = false;
		ToggleGroup group = gameObject.GetComponent<ToggleGroup> ();
		Toggle firstToggle = group.GetFirstSelected ();
		ChPet first_cpet = null;
		if (firstToggle != null && firstToggle.GetData () != null) {
			first_cpet = firstToggle.GetData () as ChPet;
		}
		PetZhRongMainPanel main_panel = _pet_main_panel as PetZhRongMainPanel;

		// Selection priority: first a pet just picked in the pick panel, if it is still fighting
		// or merged; its id is then reset to 0 so it is applied once. If sel_cpid is set but the
		// pet no longer qualifies, the later branches are skipped.
		if (_pet_equip_ctrl.fight_ht_sel_panel != null && _pet_equip_ctrl.fight_ht_sel_panel.sel_cpid > 0) {
			int sel_cpid = _pet_equip_ctrl.fight_ht_sel_panel.sel_cpid;
			//选中参战或合体选择界面中选择的宠物
			if (_pet_ctrl.model.IsFightOrHeti (sel_cpid, 0)) {
				ChPet sel_cpet = _pet_ctrl.model.PetsDict [sel_cpid];
				group.SelectItemById (PetUtils.GetZhRongPetItemNameByBarId (sel_cpet.client_in_bar_id));
				if (fns != null) {
					fns (sel_cpet);
				}
				is_sent = true;
				_pet_equip_ctrl.fight_ht_sel_panel.sel_cpid = 0;
			}
		} else if (main_panel.cur_sel_pet != null
			&& (first_cpet == null || main_panel.cur_sel_pet.id != first_cpet.id)
			&& PluginMM.pet.model.IsFightOrHeti (main_panel.cur_sel_pet.id, 0)) {
			//选中主界面当前选中的宠物
			group.SelectItemById (PetUtils.GetZhRongPetItemNameByBarId (main_panel.cur_sel_pet.client_in_bar_id));
			if (fns != null) {
				fns (main_panel.cur_sel_pet);
			}
			is_sent = true;
		} else if (group.GetFirstSelected () == null) {
			group.SelectItemById (PetUtils.GetZhRongPetItemNameByBarId (0));
		}

		// The player's head image is set from the role's head id, profession and gender.
		Character role = PluginMM.role.model.role;

		mygui_ext.SetRawImage (FindChild ("Head", false, true), 
			PluginMM.role.model.GetHeadPath (role.head_id, role.prof, role.gender));

		//右侧宠物信息
		ChPet select_cpet = UpdatePetInfoTabUI (list_pets);
		// On show, listeners get the selected pet if no earlier branch already sent it; the main
		// panel always stores the final selection.
		if (is_show && !is_sent && fns != null) {
			fns (select_cpet);
		}
		main_panel.cur_sel_pet = select_cpet;
	}

	/// <summary>
	/// 根据宠物设置列表项
	/// </summary>
	/// <param name="go_pet_item">Go pet item.</param>
	/// <param name="cpet">Cpet.</param>
	private void SetPetItemData(GameObject go_pet_item, ChPet cpet){
		// Binds the pet to both the slot and its parent and resets its state and red dot flag
		// before they are set again. The flag key joins the parent and item names with a colon.
		GameObject go_toggle_parent = go_pet_item.transform.parent.gameObject;
		mygui_ext.SetData(go_toggle_parent, cpet);
		go_pet_item.GetComponent<Toggle>().interactable = true;
		mygui_ext.SetData(go_pet_item, cpet);
		go_toggle_parent.FindChild ("FuncMark", false, true).SetActive (false);
		UILogic.RemoveFlag ("PetListZhToggleFlag" + go_toggle_parent.name + ":" + go_pet_item.name);

		bool b = false;
		//设置宠物信息
		if (cpet.id <= 0) {
			PetUIExt.SetPetBoxUI(go_pet_item, 0, 0, cpet.client_in_bar_id, 0, true);
		} else {
			PetUIExt.SetPetBoxUI (go_pet_item, cpet, false, false, 0);
		}

		// An empty bar 1 needs function 62 and bar 2 needs function 63. Until they are open, the
		// slot shows the required level, cannot be toggled and shows a lock. An open empty slot
		// gets a red dot when any pet could fill it.
		if (cpet.pet_id == 0) {
			//合体位功能未开启
			if (cpet.client_in_bar_id == 1 && !IsFuncOpen (62)) {
				mygui_ext.SetTextAndActive (go_pet_item.FindChild ("FuncMark", false, true), 
					"Lv." + PluginMM.func_open.GetLevelLimit(62));
				go_pet_item.GetComponent<Toggle>().interactable = false;
				go_pet_item.FindChild ("LockFlag", false, true).SetActive (true);
			}
			//灵兽堂位功能未开启
			else if (cpet.client_in_bar_id == 2 && !IsFuncOpen (63)) {
				mygui_ext.SetTextAndActive (go_pet_item.FindChild ("FuncMark", false, true), 
					"Lv." + PluginMM.func_open.GetLevelLimit(63));
				go_pet_item.GetComponent<Toggle>().interactable = false;
				go_pet_item.FindChild ("LockFlag", false, true).SetActive (true);
			} else {
				go_toggle_parent.FindChild ("FuncMark", false, true).SetActive (true);
				b = _pet_ctrl.IsHasHtFightCPet ();
			}
		}

		// bar_id is -1 for empty slots, so equip red dots and better-candidate checks apply only
		// to real pets.
		int bar_id = cpet.id > 0 ? PluginMM.pet.GetBarId (cpet.id, 0) : -1;
		if (!b && bar_id > -1) {
			b = PluginMM.petEquipControl.IsEnDressBWRedFlag (bar_id);
			if (!b) {
				//是否为适合上灵兽堂的宠物
				b = PluginMM.petEquipControl.IsBetterEnHtOrFight(cpet);
			}
		}

		go_pet_item.FindChild ("RedFlag", false, true).SetActive (false);
		if (b) {
			UILogic.AddFlag ("PetListZhToggleFlag" + go_toggle_parent.name + ":" + go_pet_item.name, FlagType.RedDot, null, false, -17f, -17f);
		} else {
			UILogic.RemoveFlag ("PetListZhToggleFlag" + go_toggle_parent.name + ":" + go_pet_item.name);
		}

		go_toggle_parent.FindChild ("RightInfo", false, true).SetActive (false);
		RectTransform petbox_trf = go_toggle_parent.GetComponent<RectTransform> ();
		//根据宠物的位置设置初始大小为正常状态
		petbox_trf.localScale = GetPetItemScaleV3 (cpet);
	}

	/// <summary>
	/// 获取宠物栏宠物的缩放值
	/// </summary>
	/// <returns>The pet item scale V3.</returns>
	/// <param name="cpet">Cpet.</param>
	private UnityEngine.Vector3 GetPetItemScaleV3(ChPet cpet){
		// Slot scale by bar: bar 0 gives 0.82, bar 1 gives 0.9, and bar 2 or any other bar gives
		// 1.
		UnityEngine.Vector3 v3;
		switch (cpet.client_in_bar_id) {
		case 0:
			v3 = new UnityEngine.Vector3(0.82f, 0.82f, 1);
			break;
		case 1:
			v3 = new UnityEngine.Vector3(0.9f, 0.9f, 1);
			break;
		case 2:
			v3 = new UnityEngine.Vector3(1f, 1f, 1f);
			break;
		default:
			v3 = new UnityEngine.Vector3(1f, 1f, 1f);
			break;
		}
		return v3;
	}

	/// <summary>
	/// 更新宠物详细信息
	/// </summary>
	/// <returns>The pet info tab UI.</returns>
	/// <param name="cpets">参战宠物和灵兽堂宠物</param>
	private ChPet UpdatePetInfoTabUI(List<ChPet> cpets)
	{
		// First hides the detail panel of every listed slot, then reads the selected toggle's pet.
		// It relies on a toggle being selected, which UpdateUI arranges beforehand.
		GameObject go_right_info;
		ChPet cpet;
		ToggleGroup group = gameObject.GetComponent<ToggleGroup>();
		foreach (ChPet chpet in cpets) {
			string cur_cur_item_name = PetUtils.GetZhRongPetItemNameByBarId (chpet.client_in_bar_id);
			GameObject	go_cur_pet_item = FindChild (cur_cur_item_name, false, true).transform.parent.gameObject;
			go_cur_pet_item.FindChild ("RightInfo", false, true).SetActive (false);
		}
		cpet = group.GetFirstSelected ().GetData () as ChPet;
		// Details appear only for a real pet; for an empty slot all panels stay hidden, yet that
		// slot's ChPet is still returned.
		if (cpet.pet_id > 0) {
			string cur_cur_item_name = PetUtils.GetZhRongPetItemNameByBarId (cpet.client_in_bar_id);
			GameObject go_cur_pet_item = FindChild (cur_cur_item_name, false, true).transform.parent.gameObject;
			go_right_info = go_cur_pet_item.FindChild ("RightInfo", false, true);
			go_right_info.SetActive (true);					//显示详细信息
			PetUIExt.SetPetNick (go_right_info.FindChild ("M_NameTxt", false, true), cpet.pet_id, 0, "",                //名称
				cpet.jieshu, cpet.shenge_id_hm);					//宠物信息
			// Sort name and aptitude come from the static pet table keyed by pet_id.
			PetBase pet_base = DB.PetBaseMap [cpet.pet_id];
			GameObject goSortApt = go_right_info.FindChild("SortAndAptitude", false, true);
			mygui_ext.SetText(goSortApt,
				PetUtils.GetPetSortName(pet_base.sort_id) + " " +
				Lang.GetString("#w508") + " " + pet_base.aptitude);
        }

		return cpet;
	}

    /// <summary>
    /// 根据列表选中情况获取选中的宠物，取不到时为NULL
    /// </summary>
	public ChPet GetSelectedChPet()
	{
		if (!base.Visible)
			return null;

		// The cache is reset on every call, so a toggle with no ChPet data yields null.
		_cur_sel_ch_pet = null;
		Toggle curToggle = gameObject.GetComponent<ToggleGroup>().GetFirstSelected();
		if (curToggle != null && curToggle.GetData() != null)
		{
			_cur_sel_ch_pet = curToggle.GetData() as ChPet;
			// A pet with a positive id is dropped if the model no longer has it for the root's
			// gcid. Empty slots with id 0 or below pass through unchecked.
			if (_cur_sel_ch_pet != null && _cur_sel_ch_pet.id > 0
				&& PluginMM.pet.model.GetPet(_cur_sel_ch_pet.id, ObjUtils.GetGcid(GetRootLogic()), false, false) == null)
			{
				_cur_sel_ch_pet = null;
			}
		}
		return _cur_sel_ch_pet;
	}

	/// <summary>
	/// Sels the sub tab.
	/// </summary>
	/// <param name="sel_sub_id">Sel sub identifier.</param>
	public override void OnSelSubTab(string sel_sub_id)
	{
		int cpid;
		List<ChPet> list_pets;
		ToggleGroup group;
		if (!Visible)
			return;
		if (string.IsNullOrEmpty(sel_sub_id))
			return;
		// The sub-tab id is parsed as a pet id; Convert.ToInt32 throws FormatException on
		// non-numeric text, and values of 0 or below are ignored.
		cpid = System.Convert.ToInt32 (sel_sub_id);
		if (cpid <= 0)
			return;
		list_pets = _pet_ctrl.model.GetHetiAndFightCPet(ObjUtils.GetGcid(GetRootLogic()), false);
		if (list_pets.Count <= 0)
			return;
		group = gameObject.GetComponent<ToggleGroup> ();
		// On a match, its bar's slot is selected, the detail panel is refreshed and listeners are
		// told; unmatched ids change nothing.
		foreach (ChPet cp in list_pets) {
			if (cp.id == cpid) {
				group.SelectItemById (PetUtils.GetZhRongPetItemNameByBarId (cp.client_in_bar_id));
				UpdatePetInfoTabUI (PluginMM.pet.model.GetHetiAndFightCPet (0, true));
				if (fns != null) {
					fns (cp);
				}
				return;
			}
		}
	}
}
