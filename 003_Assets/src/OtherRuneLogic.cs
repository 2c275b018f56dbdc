/*
 * Shows a rune bar for the pet selected in a pet list, and handles the selection queries by asking
 * that list. updateView refreshes the list, reapplies the root panel's sub-tab, then shows either
 * the rune bar or a "Back" object, depending on whether a pet is selected.
 */
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using entity;

public class OtherRuneLogic : UILogic, IPetMPanel
{
	private PetListUILogic _pet_list_logic; 
	private RuneItemBarLogic _rune_logic; 

	public List<ChPet> others_cpet_list;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnTerm()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ChPet GetSelectedChPet()
	{
		return _pet_list_logic.GetSelectedChPet();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public int GetSelectedCPid()
	{
		// A result of 0 means nothing is selected; otherwise the result is the selected pet's id.
		var cpet = _pet_list_logic.GetSelectedChPet();
		if(cpet == null)
		{
			return 0;
		}
		else
		{
			return cpet.id;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void updateView()
	{
		// While the panel is hidden, the whole refresh is skipped.
		if(!Visible)
		{
			return;
		}

		// The list is refreshed before the selection is read below, so that the read matches the
		// refreshed list.
		_pet_list_logic.UpdateUI(false); 

		MPanelSelTab sel_tab = GetRootLogic() as MPanelSelTab;
		// The sub-tab is reapplied only when the root panel names one.
		if( ! string.IsNullOrEmpty( sel_tab.sel_sub_tab_name ))
		{
			_pet_list_logic.SelSubTab( sel_tab );
		}

		GameObject back = this.FindChild("Back");

		var cpet = _pet_list_logic.GetSelectedChPet();
		// With no pet, the "Back" object shows and the rune bar hides; with a pet, this is
		// reversed and the rune bar is refreshed.
		if(cpet == null)
		{
			back.SetActive(true);
			_rune_logic.LocalVisible = false;
		}
		else
		{
			back.SetActive(false);
			_rune_logic.LocalVisible = true;
			_rune_logic.UpdateUI(); 
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public string GetCurSelTabId()
	{
		// Returns a fixed tab id string.
		return "符石";
	}
}
