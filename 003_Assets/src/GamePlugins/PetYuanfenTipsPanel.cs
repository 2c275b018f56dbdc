/*
 * A tips panel that shows the yuanfen list of the given pets through PetYuanfenLogic, plus a line
 * with how many yuanfen are activated for a gcid. Show hides any open instance and creates a new
 * one. It sets the list and gcid before showing, so OnShow and the logic read them.
 */
using mygui2;
using System.Collections.Generic;
using UnityEngine;

internal class PetYuanfenTipsPanel : MyPanel2, IMPanelGetGcid
{
	private PetEquipControl _pet_equip_ctrl;
	
	public ulong gcid;
	
	private PetYuanfenLogic _pet_yuanfen_logic;
	
	private List<entity.ChPet> _ch_pet_list;
	
	public List<entity.ChPet> ch_pet_list
	{
		get
		{
			return this._ch_pet_list;
		}
		set
		{
			this._ch_pet_list = value;
			// Forwards the same list reference so the panel and its logic share one list.
			this._pet_yuanfen_logic.ch_pet_list = this._ch_pet_list;
		}
	}

	/// <summary>
	/// Exposes gcid for lookups made through this panel as root.
	/// </summary>
	public ulong GetGcid()
	{
		return this.gcid;
	}

	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
		this.UpdateUI();
	}

	protected override void OnHide()
	{
		base.OnHide();
	}

	protected override void OnClick(string id)
	{
	}

	private void UpdateUI()
	{
		mygui_ext.SetText(base.FindChild("tips_right_txt1", false, true), Lang.GetString("pet_yuanfen_context", new object[]
		{
			PluginMM.pet.GetAllPetJihuoYuanfenNum(this.gcid)
		}));
	}
	
	public static void Show(List<entity.ChPet> ch_pets, ulong gcid = 0uL)
	{
		// Closing an existing instance first keeps only one tips panel open.
		mygui2.UIManager.HidePanel("PetYuanfenTipsPanel");
		PetYuanfenTipsPanel petYuanfenTipsPanel = new PetYuanfenTipsPanel();
		petYuanfenTipsPanel.ch_pet_list = ch_pets;
		petYuanfenTipsPanel.gcid = gcid;
		petYuanfenTipsPanel.Show();
	}
}
