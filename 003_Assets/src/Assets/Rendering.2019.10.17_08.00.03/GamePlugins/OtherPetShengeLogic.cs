/*
 * Implements the pet panel interface by handing pet selection to a pet list logic, and refreshes a
 * shenge logic only after that list has produced a selected pet.
 */
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using entity;

public class OtherPetShengeLogic :  UILogic, IPetMPanel
{
	
	//-------------------------------------------------------------------------
	private PetListUILogic _pet_list_logic;
	private PetShengeLogic _pet_shenge_logic;
	public List<ChPet> others_cpet_list = new List<ChPet>();
	//-------------------------------------------------------------------------
	protected override void OnInit()
	{
		
	}
	
	protected override void OnShow()
	{
		
	}

	protected override void OnTerm()
	{
		
	}

	public ChPet GetSelectedChPet()
	{
		return _pet_list_logic.GetSelectedChPet();
	}

	// 获取选择神兽的index
	public int GetSelectedCPid()
	{
		ChPet selCPet = _pet_list_logic.GetSelectedChPet();
		// Returns 0 when nothing is selected, so callers should treat 0 as "no pet" rather than as
		// an id.
		return selCPet != null ? selCPet.id : 0;
	}

	// 刷新匹配还有缓存
	public void updateView()
	{
		if (!Visible)
			return;

		_pet_list_logic.UpdateUI(false);

		MPanelSelTab selTabLogic = GetRootLogic() as MPanelSelTab;

		// The sub tab is reselected after the list refresh, so the selection read below reflects
		// the root panel's chosen sub tab.
		if (!string.IsNullOrEmpty(selTabLogic.sel_sub_tab_name))
			_pet_list_logic.SelSubTab(selTabLogic);

		ChPet selCPet = _pet_list_logic.GetSelectedChPet();

		// With no selected pet, the shenge view is left as it was.
		if (selCPet == null)
			return;

		_pet_shenge_logic.UpdateUI(true, false);
	}

	// 获取当前选择展示的tabid
	public string GetCurSelTabId()
	{
		// Constant id, whatever the current state.
		return "ShenGeWindowLogic.PetShengeLogic";
	}
};
